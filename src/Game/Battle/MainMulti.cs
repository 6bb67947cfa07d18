/*
 * Runs a networked battle on top of Main. Update works only in multi-play mode. When State's whole
 * remaining seconds reach zero, it tells MasterSync to apply time-up HP once and starts TimeUp.
 * InitializeGame resets the timer and builds the rope, the players and the crowd. StartBattle
 * resets the camera, lets the master client start the player forces, moves objects owned by other
 * clients to the OtherPlayer layer, and marks State as in battle.
 */
using UnityEngine;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Skills.Action;
using Game.MultiPlayer;
using Game.Systems;
using Wrestlers = Game.Battle.Wrestlers.Characters;

using Game.Battle.Wrestlers.Skills;

namespace Game.Battle
{
	/**
	 * バトル全体のコントローラ
	 * 各オブジェクトの初期化とかゲームの勝利敗北判定とかする
	 */
	public class MainMulti : Main
	{
		/// <summary>
		/// Latches time-up handling so it runs once per game; InitializeGame clears it.
		/// </summary>
		private bool isTimeUp = false;

		public MainMulti() : base()
		{
		}


		/**
		 * フレーム遅延
		 */
		public override void Update ()
		{
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				base.Update ();
				// 残り時間を取得し 0 以下だったら TimeUpに遷移する
				if (State.Instance.RemainedSeconds() <= 0 && isTimeUp == false) {
					MasterSync masterSync = GameObject.FindWithTag ("NetworkManager").transform.FindChild ("MasterSync").GetComponent<MasterSync> ();
					masterSync.SetTimeUpPlayersHp ();
					isTimeUp = true;
					TimeUp ();
				}
			}
		}


		/**
		 * ゲームの初期化
		 * (対戦相手ごとに勝敗ロジックなどが変わる場合はオーバーライドして使ってね)
		 */
		public override void InitializeGame()
		{
			isTimeUp = false;

			// timer ここから追加
			State.Instance.ResetTimer ();
			// timer ここまで追加
			InitializeRope ();
			InitializePlayer();
			InitializeCrowd ();
		}
		public override void StartBattle ()
		{	
			Camera.main.gameObject.GetComponent<GameCamera> ().Reset();

			// Only the master client calls StartAddFource, so the start forces come from one
			// client.
			if (PhotonNetwork.isMasterClient) {
				PlayerMulti[] pms = UnityEngine.Object.FindObjectsOfType<PlayerMulti> ();
				foreach (PlayerMulti pm in pms) {
					pm.StartAddFource ();
				}
			}

			PhotonView[] pvs = UnityEngine.Object.FindObjectsOfType<PhotonView> ();
			foreach (PhotonView pv in pvs) {
				if (!pv.isMine) {
					pv.gameObject.layer = LayerMask.NameToLayer ("OtherPlayer");
				}
			}

			State.Instance.StartBattle ();
		}


		/**
		 * プレイヤー生成
		 */
		protected override void InitializePlayer ()
		{
			if (PhotonNetwork.isMasterClient) {

				// キャラと位置はIDから取ってくる
				UnityEngine.Object.FindObjectOfType<Game.MultiPlayer.InstantiateMultiPlayer> ().Create();
			}
		}


		/**
		 * 時間切れ
		 * 残りHPが最も少ないプレイヤーから順に倒していく
		 */
		private void TimeUp()
		{
			if (Debug.isDebugBuild) {
				Debug.Log ("**** timeup");
			}

			if (PhotonNetwork.isMasterClient) {
				PlayerMulti tmpHpMinPlayer = null;
				int standingPlayerCount = 0;
				PlayerMulti[] tmpPlayers = UnityEngine.Object.FindObjectsOfType<PlayerMulti> ();
				foreach (PlayerMulti tmpPlayer in tmpPlayers) {
					// On a tie for lowest HP, the first one found wins the tie.
					if (tmpPlayer.GetHp () > 0) {
						standingPlayerCount++;
						if (tmpHpMinPlayer == null) {
							tmpHpMinPlayer = tmpPlayer;
						} else {
							if (tmpPlayer.GetHp () < tmpHpMinPlayer.GetHp ()) {
								tmpHpMinPlayer = tmpPlayer;
							}
						}
					}
				}
				// Each call knocks out the lowest-HP standing player by damaging its full HP, then
				// reschedules itself 0.5 s later while more than one player stood. With HP 30, 10
				// and 50, the first call removes the 10 and the next the 30. The third call finds
				// one player standing and stops.
				if (standingPlayerCount > 1) {
					tmpHpMinPlayer.Damage (tmpHpMinPlayer.GetHp());
					Invoke ("TimeUp", 0.5f);
				}
			}
		}
	}
}
