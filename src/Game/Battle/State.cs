/*
 * Keeps the battle-wide state in a singleton that the battle controllers use. CoundDown lowers
 * Timer while in battle, and in a non-multi battle a timer at zero makes the player lose to any
 * enemy still standing. A win comes from DownEnemy emptying the enemy registry or from the
 * four-argument WinBattle. Wins and losses both pause physics, stop the timer, set HasWon and call
 * EndBattle, which records single-play or endless results and schedules the cut-in. Pause and
 * Resume save and restore rigidbody motion, while GamePause and GameResume freeze time and sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Game.Systems;
using Game.SaveData;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Characters;
using Game.Battle.Wrestlers.Skills.Action;


using Game.MultiPlayer;
using UnityEngine.UI;

namespace Game.Battle
{
	/**
	 * バトルの状態を管理する
	 */
	public class State : MonoBehaviour
	{
		/// <summary>
		/// Motion shown for the player; StartBattle resets viewPlayerMotion to None.
		/// </summary>
		public enum PlayerMotion : int {
			None   = 0,
			Catch = 1,
			Throw = 2,
		}

		public PlayerMotion viewPlayerMotion;

		#region シングルトン
		/// <summary>
		/// Set by the first State whose Init runs; later instances leave it alone, and Instance is
		/// null until then.
		/// </summary>
		static State _Instance = null;
		public static State Instance
		{
			get
			{
				return _Instance;
			}
		}

		public bool IsInBattle
		{
			get;
			private set;
		}

		/// <summary>
		/// Chooses MPTimer in ResetTimer. Init, GiveUpBattle and EndBattle clear it, so it must be
		/// set before ResetTimer to get the multi-player length.
		/// </summary>
		public bool IsInMultiBattle
		{
			get;
			set;
		}

		public bool HasWon
		{
			get;
			private set;
		}

		public bool Pauses
		{
			get;
			private set;
		}

		/// <summary>
		/// Tracks the Time.timeScale freeze from GamePause, separate from Pauses, which tracks the
		/// physics snapshot.
		/// </summary>
		public bool GamePauses
		{
			get;
			private set;
		}

		public bool IsInFinishAnimation
		{
			get;
			private set;
		}

		public bool IsInPlayerSkillAnimation
		{
			get;
			private set;
		}

		public bool IsInShareButtonKey
		{
			get;
			private set;
		}

		public bool EnabledTimer
		{
			get;
			set;
		}

		public Dictionary<string, Status> MultiJoinPlayerStatus
		{
			get;
			set;
		}
		#endregion

		public GameObject Player;           // プレイヤー
		/// <summary>
		/// Keyed by the names SpawnEnemy gives: Enemy1, Enemy2 and so on.
		/// </summary>
		Dictionary<string, GameObject> Enemies; // 指輪のリング上にいる敵
		GameObject[] Items;						// リング上のアイテム

		GameObject[] Obstacles;				// 障害物

		public float Timer
		{
			get;
			private set;
		}
		public float ResultTime
		{
			get;
			private set;
		}

		/**
		 * バトル終了時に取得したデータ
		 */
		Wrestler Wrestler; // 勝敗を分けた相手

		/// <summary>
		/// Set only by the four-argument WinBattle and passed to the multi-play cut-in.
		/// </summary>
		Status winPlayer;
		Status losePlayer;
		Status winSubPlayer;

		// ポーズ
		int EnemyCount;
		Vector3 PlayerVelocity;						// プレイヤーの移動量
		Vector3 PlayerAngularVelocity;				// プレイヤーの角移動量
		/// <summary>
		/// Pause fills these and Resume reads them by the same index as PauseEnemies, Items and
		/// Obstacles.
		/// </summary>
		List<GameObject> PauseEnemies;				// ポーズ時点の対戦者
		List<Vector3> EnemyVelocities;
		List<Vector3> EnemyAngularVelocities;

		List<Vector3> ItemVelocities;
		List<Vector3> ItemAngularVelocities;

		List<Vector3> ObstacleVelocities;
		List<Vector3> ObstacleAngularVelocities;

		 Game.BattleAnime.Manager AnimeManger;

		private GameObject cut;

		public void Awake()
		{

			Init ();
		}

		/**
		 * 初期化
		 */
		public void Init()
		{
			if (_Instance == null) _Instance = this;

			Timer = 0f;
			IsInBattle = false;
			IsInMultiBattle = false;
			HasWon = false;
			Pauses = false;

			EnabledTimer = true;
			// Init clears IsInMultiBattle just above, so this always loads the single-play Config
			// timer.
			ResetTimer();

			IsInFinishAnimation = false;

			cut = GameObject.Find ("UIObject").transform.FindChild ("BattleCutsceneCanvas").gameObject;
		}

		public void ResetTimer()
		{			
			if (IsInMultiBattle == true) {
				Timer = Config.Instance.Game.MPTimer;
			} else {
				Timer = Config.Instance.Game.Timer;
			}
		}

		/**
		 * 時間を進める
		 */
		public void CoundDown()
		{
			// Nothing counts down outside a battle, nor in single play before the tutorial is
			// complete.
			if (!IsInBattle) return;

			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY && !Progress.CompletesTutorial){
				return;
			}

			// 残り時間減らす
			Timer -= Time.deltaTime;

			// 0未満にはしない
			if (Timer <= 0f) {
				Timer = 0f;
			}

			// ゲーム時間の残りを確認
			if (Timer > 0f) {
			} else if (IsInMultiBattle == true) {
			} else {
				// Time ran out outside multi-play, so each enemy still standing calls LoseBattle.
				// The first call ends the battle. Later ones find IsInBattle false, so EndBattle
				// returns early, though each still overwrites Wrestler.
				foreach (GameObject enemyObject in GameObject.FindGameObjectsWithTag("Enemy")) {
					Enemy enemy = enemyObject.GetComponent<Enemy>();
					if (!enemy.IsDown()) {
						LoseBattle(enemy);
					}
				}
			}
		}

		/**
		 * 残り時間を切り捨てて整数で取得
		 */
		public int RemainedSeconds ()
		{
			// Floors toward zero: 2.9 s gives 2, so a check for zero or less, as MainMulti makes,
			// is met once under one second remains.
			return (int)Mathf.Floor (Timer);
		}

		/**
		 * バトル
		 */
		public void StartBattle ()
		{
			IsInBattle = true;
			HasWon = false;
			Pauses = false;
			EnabledTimer = true;
			IsInFinishAnimation = false;
			IsInPlayerSkillAnimation = false;

			GlobalState.Instance.viewPageStatus = GlobalState.PageStatus.Battle;

			Instance.viewPlayerMotion = PlayerMotion.None;
		}

		public void GiveUpBattle()
		{
			IsInBattle = false;
			IsInMultiBattle = false;
			IsInPlayerSkillAnimation = false;
		}

		// FinishAnimation再生状態フラグを更新
		public void FinishAnimation(bool flag) {
			IsInFinishAnimation = flag;
		}

		// PlayerSkillAnimation再生状態フラグを更新
		public void PlayerSkillAnimation(bool flag) {
			IsInPlayerSkillAnimation = flag;
		}

		/**
		 * バトル終了
		 */
		void EndBattle()
		{
			// These two steps run before the IsInBattle guard, so a repeated call still stops the
			// zoom and hides the canvas.
			iTween.StopByName(Camera.main.gameObject, "ZoomInMajarSkill");

			GameObject.Find ("UIObject").transform.FindChild ("BattleCanvas").gameObject.SetActive(false);

			if (!IsInBattle) return;

			IsInBattle = false;
			IsInMultiBattle = false;

			GlobalState.Instance.viewPageStatus = GlobalState.PageStatus.PlayerSelect;

			// シングルモード用の処理
			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {
				// Elapsed time: with a configured 60 s and 42.5 s left, ResultTime is 17.5.
				ResultTime = Config.Instance.Game.Timer - Timer;
				string selectStageID = GlobalState.Instance.SelectedStageID;
				Hashtable ht = new Hashtable ();

				if (HasWon) {
					float bestTime;
					float time = ResultTime;
					// The stored record becomes the smaller of the old record and this time; with
					// no record, this time is used.
					if (Progress.HasRecord (selectStageID)) {
						bestTime = Progress.GetRecord (selectStageID);
					} else {
						bestTime = time;
					}
					bestTime = Mathf.Min (bestTime, time);

					Progress.RecordBattle (selectStageID, bestTime);

					// トーナメント勝利セット
					_setWinTounament (selectStageID);

					int star = _GetStarScore();
					_setWinScore (selectStageID, star);
					ht.Add("Star", star.ToString());
					FlurryManager.logEvent("Stage" + selectStageID, ht);

					FlurryManager.logEvent(
						FlurryManager.EventId.Win.ToString() + selectStageID
					);
				} else {
					_setLoseScoreCnt ();

					ht.Add("Star", "0");
					FlurryManager.logEvent("Stage" + selectStageID, ht);

					FlurryManager.logEvent(
						FlurryManager.EventId.Lose.ToString() + selectStageID
					);
				}

			} else if(GlobalState.Instance.PlayMode == GlobalState.ENDLESS_PLAY){
				if(HasWon){
					// Endless mode records the remaining Timer on a win and the full EndlessTimer
					// on a loss, along with the defeated count.
					Progress.endlessEnemyDefeatedScore (Timer, Progress.EndlessEnemyDefeatedCnt);
				}else{
					Progress.endlessEnemyDefeatedScore (Config.Instance.Game.EndlessTimer, Progress.EndlessEnemyDefeatedCnt);
				}
			}

			PlayBattleEndingAnimation (Wrestler);
		}

		int _GetStarScore(){
			// Floors ResultTime and checks StarConfigs[2], then [1], so it needs at least three
			// entries. For example, with times 30 and 60, 45.7 s floors to 45 and earns
			// StarConfigs[1].Star, while 61 s falls to StarConfigs[0].
			float tmpTime = Mathf.Floor(ResultTime);

			if(tmpTime <= Config.Instance.StarConfigs[2].Time){
				return Config.Instance.StarConfigs[2].Star;
			} else if(tmpTime <= Config.Instance.StarConfigs[1].Time && tmpTime > Config.Instance.StarConfigs[2].Time){
				return Config.Instance.StarConfigs[1].Star;
			} else {
				return Config.Instance.StarConfigs[0].Star;
			}
		}

		void _setWinTounament(string stageID){
			// Stages 6, 12, 18 and 24 map to Bronze, Silver, Gold and Platinum. The tier is stored
			// only if not yet cleared, but progress is reported on every win of these stages.
			// Stage 24 also reports a leaderboard score.
			switch(stageID){
			case "6":
				if(!Progress.HasClearStage (GlobalState.PlayerWinTournament.Bronze)){
					Progress.ClearPlayerWinTounament = GlobalState.PlayerWinTournament.Bronze;
				}
				GameCenter.Instance.reportProgress(5);
				break;
			case "12":
				if(!Progress.HasClearStage(GlobalState.PlayerWinTournament.Silver)){
					Progress.ClearPlayerWinTounament = GlobalState.PlayerWinTournament.Silver;
				}
				GameCenter.Instance.reportProgress(6);
				break;
			case "18":
				if(!Progress.HasClearStage(GlobalState.PlayerWinTournament.Gold)){
					Progress.ClearPlayerWinTounament = GlobalState.PlayerWinTournament.Gold;
				}
				GameCenter.Instance.reportProgress(7);
				break;
			case "24":
				if(!Progress.HasClearStage(GlobalState.PlayerWinTournament.Platinum)){
					Progress.ClearPlayerWinTounament = GlobalState.PlayerWinTournament.Platinum;
				}
				GameCenter.Instance.reportProgress(8);
				GameCenter.Instance.reportScore(Game.Systems.GameCenter.leaderboardsData.BesttimeBlackmask);

				break;
			default:
				break;
			}
		}

		void _setWinScore(string stageID, int star){
			Progress.RecordScore (stageID,star);
		}

		void _setLoseScoreCnt(){
			// Assigns 1 on each single-play loss.
			Progress.loseBattleCnt = 1;
		}

		/**
		 * ステートを破棄
		 */
		public void CleanUpWrestlers ()
		{

			// Hands the ending over to the multi or single controller on BattleController, chosen
			// by IsInMultiBattle.
			if (IsInMultiBattle) {
				GameObject.Find("BattleController").gameObject.GetComponent<MainMulti> ().EndBattle();
			} else {
				GameObject.Find("BattleController").gameObject.GetComponent<MainSingle> ().EndBattle();
			}

		}

		// 自動寸劇タイム開始
		public void Pause ()
		{
			// Repeat calls return here, so the saved velocities are not overwritten with the zeros
			// set below.
			if (Pauses) return;

			Vector3 zero = new Vector3(0f, 0f, 0f);

			// The player is looked up again by tag; its velocities are saved and zeroed, but its
			// gravity is left on.
			Player = GameObject.FindGameObjectWithTag("PlayerTag");
			Rigidbody playerRigid = Player.GetComponent<Rigidbody> ();
			PlayerVelocity = playerRigid.velocity;
			PlayerAngularVelocity = playerRigid.angularVelocity;
			playerRigid.velocity = zero;
			playerRigid.angularVelocity = zero;

			// Saved lists line up with PauseEnemies: a body without a Rigidbody keeps its place
			// with zero velocities, which Resume skips.
			PauseEnemies = new List<GameObject>(GameObject.FindGameObjectsWithTag("Enemy"));
			EnemyVelocities = new List<Vector3>();
			EnemyAngularVelocities = new List<Vector3>();
			if (PauseEnemies.Count > 0) {
				for (int i = 0; i < PauseEnemies.Count; ++i) {
					GameObject tEnemy = PauseEnemies [i];
					if (!tEnemy) continue;

					Rigidbody tRigidBody = tEnemy.gameObject.GetComponent<Rigidbody> ();
					if (!tRigidBody) { EnemyVelocities.Add (zero); EnemyAngularVelocities.Add (zero); continue; }

					tRigidBody.useGravity = false;
					EnemyVelocities.Add (tRigidBody.velocity);
					EnemyAngularVelocities.Add (tRigidBody.angularVelocity);
					// Kinematic enemies and obstacles keep their velocities; items are zeroed
					// whether kinematic or not.
					if( !tRigidBody.isKinematic ){
						tRigidBody.velocity = zero;
						tRigidBody.angularVelocity = zero;
					}
				}
			}

			Items = GameObject.FindGameObjectsWithTag("Item");
			ItemVelocities = new List<Vector3>();
			ItemAngularVelocities = new List<Vector3>();
			if (Items.Length > 0) {
				for (int i = 0; i < Items.Length; ++i) {
					GameObject tObj = Items [i];
					if (!tObj) continue;

					Rigidbody tRigidBody = tObj.gameObject.GetComponent<Rigidbody> ();
					if (!tRigidBody) { ItemVelocities.Add (zero); ItemAngularVelocities.Add (zero); continue; }

					tRigidBody.useGravity = false;
					ItemVelocities.Add (tRigidBody.velocity);
					ItemAngularVelocities.Add (tRigidBody.angularVelocity);
					tRigidBody.velocity = zero;
					tRigidBody.angularVelocity = zero;
				}
			}

			Obstacles = GameObject.FindGameObjectsWithTag ("Obstacle");
			ObstacleVelocities = new List<Vector3>();
			ObstacleAngularVelocities = new List<Vector3>();
			if (Obstacles.Length > 0) {
				for (int i = 0; i < Obstacles.Length; ++i) {
					GameObject tObj = Obstacles [i].gameObject;
					if (!tObj) continue;

					Rigidbody tRigidBody = tObj.GetComponent<Rigidbody>();
					if (!tRigidBody) { ObstacleVelocities.Add (zero); ObstacleAngularVelocities.Add (zero); continue; }

					tRigidBody.useGravity = false;
					ObstacleVelocities.Add (tRigidBody.velocity);
					ObstacleAngularVelocities.Add (tRigidBody.angularVelocity);
					if( !tRigidBody.isKinematic ){
						tRigidBody.velocity = zero;
						tRigidBody.angularVelocity = zero;
					}
				}
			}

			Pauses = true;
		}

		public void GamePause()
		{
			// With timeScale 0, Time.deltaTime is 0, so CoundDown stops and Invoke delays wait
			// too.
			Time.timeScale = 0f;

			GlobalState.Instance.SoundPlay(false);

			GamePauses = true;
		}

		public void GameResume()
		{
			Time.timeScale = 1f;
			GlobalState.Instance.SoundPlay(true);

			GamePauses = false;
		}

		/**
		 * 自動寸劇タイム終了
		 */
		public void Resume ()
		{
			// Gravity is switched on for every restored body, whatever it was before Pause.
			Player = GameObject.FindGameObjectWithTag("PlayerTag");
			Rigidbody playerRigid = Player.GetComponent<Rigidbody>();
			playerRigid.velocity = PlayerVelocity;
			playerRigid.angularVelocity = PlayerAngularVelocity;
			
			for(int i=0; i<PauseEnemies.Count; ++i){
				GameObject tEnemy = PauseEnemies[i];
				if( !tEnemy) continue;
				Rigidbody tRigidBody = tEnemy.gameObject.GetComponent<Rigidbody>();
				if( !tRigidBody) continue;
				tRigidBody.useGravity = true;
				tRigidBody.velocity = EnemyVelocities[i];
				tRigidBody.angularVelocity = EnemyAngularVelocities[i];
			}

			for(int i=0; i<Items.Length; ++i){
				GameObject tItem = Items [i];
				if (!tItem) continue;
				Rigidbody tRigidBody = tItem.gameObject.GetComponent<Rigidbody>();
				if (!tRigidBody) continue;
				tRigidBody.useGravity = true;
				tRigidBody.velocity = ItemVelocities[i];
				tRigidBody.angularVelocity = ItemAngularVelocities [i];
			}

			for(int i=0; i < Obstacles.Length; ++i ){
				GameObject tObj = Obstacles[i];
				if( !tObj ) continue;

				Rigidbody tRigidBody = tObj.GetComponent<Rigidbody>();
				if( !tRigidBody ) continue;

				tRigidBody.useGravity = true;
				tRigidBody.velocity = ObstacleVelocities[i];
				tRigidBody.angularVelocity = ObstacleAngularVelocities[i];
			}
			Pauses = false;
		}

		/**
		 * エネミー生成
		 */
		public void InitEnemies()
		{
			// Resets the registry and the name counter. SpawnEnemy and DownEnemy need this called
			// first, since Enemies starts out null.
			Enemies = new Dictionary<string, GameObject>();
			EnemyCount = 0;
		}

		/**
		 * エネミー生誕
		 */
		public void SpawnEnemy(GameObject enemy)
		{
			// Names stay unique until the next InitEnemies because the counter only grows;
			// Dictionary.Add would throw on a repeated name.
			EnemyCount += 1;
			enemy.name = "Enemy" + EnemyCount;
			Enemies.Add(enemy.name, enemy);
		}

		/**
		 * ダウン
		 */
		public void DownEnemy(Enemy enemy)
		{
			// With three spawned, the third DownEnemy leaves the registry empty and wins the
			// battle with that enemy. Removing a name that is not present does nothing.
			Enemies.Remove(enemy.name);
			if (Enemies.Count <= 0) {
				WinBattle(enemy);
			}
		}

		/**
		 * プレイヤー死亡
		 */
		public void DownPlayer(Wrestler wrestler)
		{
			LoseBattle(wrestler);
		}

		/**
		 * 勝利
		 */
		public void WinBattle (Wrestler wrestler)
		{
			// HasWon must be set before EndBattle, which reads it to record the result.
			Wrestler = wrestler;
			Instance.Pause ();
			Instance.EnabledTimer = false;
			HasWon = true;
			EndBattle ();
		}

		public void WinBattle(Status winPlayer, Status losePlayer, Status winSubPlayer, Wrestler wrestler){
			this.winPlayer = winPlayer;
			this.winSubPlayer = winSubPlayer;
			this.losePlayer = losePlayer;
			Wrestler = wrestler;
			Instance.Pause ();
			Instance.EnabledTimer = false;
			HasWon = true;
			EndBattle ();
		}

		void LoseBattle (Wrestler wrestler)
		{
			Wrestler = wrestler;
			Instance.Pause ();
			Instance.EnabledTimer = false;
			HasWon = false;
			EndBattle ();
		}

		string FormatTime(float time)
		{
			// Whole seconds padded to two digits with one decimal: 7.46 gives "0:07.5", and 75
			// gives "0:75.0".
			return "0:" + time.ToString ("00.0");
		}

		public void PlayBattleEndingAnimation (Wrestler wrestler)
		{
			// finish_cut開始
			// finish_cutが有効になった瞬間に再生処理を走らせる

			Camera.main.GetComponent<GameCamera> ().Reset ();

			// Scheduled only while the cut canvas is inactive: a win starts it after 0.1 s, a loss
			// after a random 0.8 to 1.8 s.
			if (!cut.activeSelf) {
                if(HasWon){
                    Invoke("_StartAnimation", 0.1f);
                }else{
    				float cutWaitTime = Random.Range(0.8f,1.8f);
				    Invoke("_StartAnimation", cutWaitTime);
                }
			}
		}

		private void _StartAnimation(){
			string type = HasWon ? "win" : "lose";
			cut.SetActive (true);

			// Multi play shows the winner, sub-winner and loser statuses; other modes show the
			// Wrestler that decided the battle.
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				cut.GetComponent<Game.UI.Cutin.Play> ().PlayCutIn (type, winPlayer, winSubPlayer, losePlayer);
			} else {
				cut.GetComponent<Game.UI.Cutin.Play> ().PlayCutIn (type, Wrestler);
			}
		}
		public void OnApplicationPause(bool status)
		{
			// Going to the background in single play freezes time and shows PauseCanvas. On
			// return, the game resumes by itself only after shareButtonKey, whose flag is cleared
			// here, or during the finish animation; otherwise it stays paused.
			if (status) {

				if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {

					Instance.GamePause ();
					GameObject.Find ("UIObject").transform.Find ("PauseCanvas").gameObject.SetActive (true);
				}
			} else {

				if (IsInShareButtonKey == true) {
					Instance.GameResume();
					GameObject.Find ("UIObject").transform.Find ("PauseCanvas").gameObject.SetActive (false);
					IsInShareButtonKey = false;
				} else {
					if (Instance.IsInFinishAnimation == true) {
						Instance.GameResume();
						GameObject.Find ("UIObject").transform.Find ("PauseCanvas").gameObject.SetActive (false);
					}
				}
			}
		}


		public void shareButtonKey(){
			// Lets the next return from the background resume the game; OnApplicationPause clears
			// it.
			IsInShareButtonKey = true;
		}
	}
}
