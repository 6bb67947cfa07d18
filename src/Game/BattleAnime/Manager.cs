using UnityEngine;

namespace Game.BattleAnime {
	/// <summary>
	/// This is the hub for battle effects. It keeps the last player, enemy and hit position passed
	/// in, so other scripts can read them through the getters.
	/// </summary>
	public class Manager : MonoBehaviour {
		///<summary>
		///バトル演出のスクリプト全体を管理するスクリプト
		///<summary>
		GameObject battleObject;
		Main BattleAnimeClass;

		GameObject playerObj;
		GameObject enemyObj;
		Vector3 collisionPosition;


		Game.Sound.Manager SoundManager;

		/// <summary>
		/// スタート
		/// </summary>
		void Awake() {
			// This must run after an object named "Battle" with a Main component exists, because
			// Find returns null otherwise.
			battleObject = GameObject.Find("Battle").gameObject;

			//クラスで参照しやすいように格納
			BattleAnimeClass = battleObject.GetComponent<Main>();

			//効果音、BGM再生準備
			SoundManager = gameObject.AddComponent<Game.Sound.Manager>();
		}

		/// <summary>
		/// プレイヤーと敵登録の初期化
		/// </summary>
		/// <param name="enemyObj">Enemy Object</param>
		/// <param name="playerObj">Player Object </param>
		void _init(GameObject enemyObj, GameObject playerObj) {
			this.enemyObj = enemyObj;
			this.playerObj = playerObj;
		}

		/// <summary>
		/// プレイヤーと敵と衝突位置の場所登録
		/// </summary>
		void _init(GameObject enemyObj, GameObject playerObj, Vector3 collisionPosition) {
			this.collisionPosition = collisionPosition;

			_init(enemyObj, playerObj);
		}

		////イベント関数////
		//バトル開始
		public void startPlay() {

			//バトル開始演出クラスのStartPlayメソッドを呼ぶ
			BattleAnimeClass.GetComponent<Main>().StartPlay();

			if (Game.Battle.State.Instance.IsInMultiBattle) {

				// When MasterSync is absent, the start check is skipped and the battle continues.
				if (GameObject.Find("NetworkManager/MasterSync")) {
					var Sync = GameObject.Find("NetworkManager/MasterSync").gameObject.GetComponent<Game.MultiPlayer.MasterSync>();

					if (Sync.GameStartCheck() == false) {
						//エラー発生
						BattleErrorEnd();
						return;
					}
				}
			}

		}


		////バトルでエラーが発生時イベント関数////
		public void BattleErrorEnd() {

			//テスト用
			if (Debug.isDebugBuild) {
				Debug.Log("Battle Error End");
			}

			//バトル終了
			Destroy(GameObject.Find("NetworkManager").gameObject);
			Destroy(GameObject.Find("BattleObject/Animation").gameObject);
			GameObject battleObj = GameObject.Find("BattleObject/Battle");
			if (battleObj) {

				//バトルコントローラー
				Game.Battle.Main battleController;
				// The choice between multi and single controller uses GlobalState.PlayMode here,
				// while startPlay uses State.IsInMultiBattle. Both must agree for the right
				// controller to be found.
				if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
					battleController = battleObj.transform.FindChild("BattleController").GetComponent<Game.Battle.MainMulti>();
				} else {
					battleController = battleObj.transform.FindChild("BattleController").GetComponent<Game.Battle.MainSingle>();
				}

				battleController.EndBattle();
				battleObj.SetActive(false);
			}

			var camera = GameObject.Find("Main Camera");
			var soundBgm = camera.GetComponent<AudioSource>();
			soundBgm.clip = (AudioClip)Resources.Load("Sound/bgm/animal_menuBGM");
			// Stopping first makes the newly assigned menu clip start from the beginning.
			soundBgm.Stop();
			soundBgm.Play();

			/*エラー表示*/
			var UIObject = GameObject.FindWithTag("UIRoot");
			UIObject.GetComponent<Game.UI.UIObject>().SetErrorNotification(Config.ErrorCode.Error);

			/*ホーム画面へ移動*/
			SingletonMonoBehaviour<Game.UI.UIObject>.Instance.MoveToHome();

			/*初始化操作*/
			if (Battle.State.Instance != null) {
				Battle.State.Instance.Init();
			}

		}

		////バトル画面アイコン表示時イベント関数////
		/// <summary>
		/// 衝突アニメーション
		/// </summary>
		/// <param name="motionflag">0 = Enemy 1 = Player</param>
		/// <param name="enemyObj">Enemy Object</param>
		/// <param name="playerObj">Player Object</param>
		/// <param name="collisionPosition">Hit Position</param>
		public void damage(int motionflag, GameObject enemyObj, GameObject playerObj, Vector3 collisionPosition) {

			_init(enemyObj, playerObj, collisionPosition);

			// The flag is 0 for the enemy and 1 for the player, the reverse of lose, win and
			// attackChangeMotion, where 0 is the player.
			switch (motionflag) {
				case 0:

					//Enemyの方にメッセージを送る
					this.enemyObj.SendMessage("damagePlay");

					break;
				case 1:

					//Playerの方にメッセージを送る
					this.playerObj.SendMessage("damagePlay");

					break;
				default:
					break;

			}

		}

		/// <summary>
		/// プレイヤーアイテム演出
		/// </summary>
		/// <param name="itemtype">Item Type</param>
		/// <param name="playerObj">Player Object</param>
		public void item(int itemtype, GameObject playerObj) {
			this.playerObj = playerObj;
			this.playerObj.GetComponent<Player.Main>().itemPlay(itemtype);
		}
		/// <summary>
		/// Enemyロックオンアニメーション
		/// </summary>
		/// <param name="enemyObj">Enemy Object</param>
		public void charge(GameObject enemyObj) {
			this.enemyObj = enemyObj; //こいつは相手のゲームオブジェクト
			this.enemyObj.GetComponent<Enemy.Main>().chargePlay();
		}

		/// <summary>
		/// Enemyロックオンを止めるアニメーション
		/// </summary>
		/// <param name="enemyObj">Enemy Object</param>
		public void chargeStop(GameObject enemyObj) {
			this.enemyObj = enemyObj;　//こいつは相手のゲームオブジェクト
			this.enemyObj.GetComponent<Enemy.Main>().chargeStop();
		}

		/// <summary>
		/// プレイヤー特別場面
		/// </summary>
		/// <param name="speedMotionFlag">Speed Motion Flag </param>
		/// <param name="playerObj">Player Object</param>
		public void speedUp(int speedMotionFlag, GameObject playerObj) {
			this.playerObj = playerObj;
			this.playerObj.GetComponent<Player.Main>().speedChangePlay(speedMotionFlag);
		}

		//Player速度Up停止の特別場面
		public void stopSpeedEffect(int speedMotionFlag, GameObject playerObj) {
			this.playerObj = playerObj;
			this.playerObj.GetComponent<Player.Main>().speedEffectStop(speedMotionFlag);
		}

		/// <summary>
		/// 表情変化
		/// </summary>
		/// <param name="motionflag">どういう顔か</param>
		/// <param name="go">Player | Enemy オブジェクト</param>
		public void faceChange(int motionflag, GameObject go) {

			// The player is recognised by the exact object name "Player". Anything else only
			// reacts if it is tagged "Enemy".
			switch (go.gameObject.name) {

				//プレイヤー時
				case "Player":

					playerObj = go;

					//Player側の表情変化
					playerObj.GetComponent<Player.Main>().motionPlay(motionflag);

					break;
				default: //それ以外は適当にエネミーにしておく

					//Enemyタグ持ちかどうか調べる
					if (_isEnemyTag(go)) {

						enemyObj = go;

						//Enemy側の顔変化
						enemyObj.GetComponent<Enemy.Main>().motionPlay(motionflag);

					}
					break;
			}

		}

		/// <summary>
		/// 各キャラ別の特別な場面演出
		/// </summary>
		/// <param name="specialMotionflag">The Special Motion Flag</param>
		/// <param name="enemyObj">Enemy Object</param>
		/// <param name="playerObj">Player Object</param>
		public void special(int specialMotionflag, GameObject enemyObj, GameObject playerObj) {

			_init(enemyObj, playerObj);

			switch (specialMotionflag) {

				//報酬画面
				case Const.SPECIAL_TAIATARI_MOTION:

					//Enemyの方にメッセージを送る
					this.enemyObj.SendMessage("speicalPlay", specialMotionflag);

					break;

				//特別攻撃
				case Const.SPECIAL_ENEMY_TAIATARI_MOTION:

					//Playerの方にメッセージを送る
					this.playerObj.SendMessage("speicalPlay", specialMotionflag);

					break;
				default:
					break;
			}

		}

		/// <summary>
		/// 負けた時の演出
		/// </summary>
		/// <param name="motionflag">どっちが負けたか 0 = Player 1 = Enemy</param>
		/// <param name="go">The GameObject</param>
		public void lose(int motionflag, GameObject go) {

			switch (motionflag) {

				//プレイヤーが負けた時
				case 0:
					playerObj = go;
					//Player側の表情変化
					playerObj.GetComponent<Player.Main>().motionPlay(Const.CHARACTER_FACE_LOSE_MOTION);

					break;

				//エネミーが負けた時
				case 1:
					enemyObj = go;
					//Enemy側の顔変化
					enemyObj.GetComponent<Enemy.Main>().motionPlay(Const.CHARACTER_FACE_LOSE_MOTION);

					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 勝った時の演出
		/// </summary>
		/// <param name="motionflag">どっちが勝ったか 0 = Player 1 = Enemy</param>
		/// <param name="go">The GameObject</param>
		public void win(int motionflag, GameObject go) {
			switch (motionflag) {
				//プレイヤーが勝った時
				case 0:

					playerObj = go;
					//Player側の表情変化
					playerObj.GetComponent<Player.Main>().motionPlay(Const.CHARACTER_FACE_WIN_MOTION);

					break;

				//エネミーが勝った時
				case 1:
					enemyObj = go;
					//Enemy側の顔変化
					enemyObj.GetComponent<Enemy.Main>().motionPlay(Const.CHARACTER_FACE_WIN_MOTION);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// 攻撃モーション時の顔変化
		/// </summary>
		/// <param name="motionflag">Motion Flag 0 = Player 1 = Enemy</param>
		/// <param name="go">The GameObject</param>
		public void attackChangeMotion(int motionflag, GameObject go) {

			switch (motionflag) {

				//プレイヤーが攻撃している時
				case 0:
					// The player branch only records the object and changes no face.
					playerObj = go;
					break;

				//エネミーが攻撃している時
				case 1:
					enemyObj = go;
					//Enemy側の顔変化
					enemyObj.GetComponent<Enemy.Main>().motionPlay(Const.CHARACTER_FACE_ATTACK_MOTION);

					break;
				default:
					break;
			}

		}

		/// <summary>
		/// 吹っ飛び演出
		/// </summary>
		/// <param name="go">The GameObject</param>
		/// <param name="position">The Position</param>
		public void jump(GameObject go, Vector3 position) {
			collisionPosition = position;

			switch (go.gameObject.name) {

				case "Player":
					playerObj = go;
					//Player側のジャンプ
					playerObj.GetComponent<Player.Main>().jumpPlay();
					break;
				default: //それ以外は適当にエネミーにしておく

					//Enemyタグ持ちかどうか調べる
					if (_isEnemyTag(go)) {
						enemyObj = go;

						//Enemy側のジャンプ
						enemyObj.GetComponent<Enemy.Main>().jumpPlay();
					}
					break;
			}

		}

		/// <summary>
		/// 着地演出
		/// </summary>
		/// <param name="go">The GameObject</param>
		/// <param name="position">The Position</param>
		public void getDown(GameObject go, Vector3 position) {

			collisionPosition = position;

			switch (go.gameObject.name) {

				// A player landing has no effect; only tagged enemies play getDownPlay.
				case "Player":
					break;
				default: //それ以外は適当にエネミーにしておく

					//Enemyタグ持ちかどうか調べる
					if (_isEnemyTag(go)) {
						enemyObj = go;

						//Enemy側の着地
						enemyObj.GetComponent<Enemy.Main>().getDownPlay();
					}
					break;
			}
		}

		/// <summary>
		/// 壊れる演出
		/// </summary>
		/// <param name="go">The GameObject</param>
		/// <param name="position">The Hit Position</param>
		public void Broken(GameObject go, Vector3 position) {

			collisionPosition = position;

			// Obstacles are matched by the exact names "Chair" and "Weight". Any other name is
			// ignored.
			switch (go.gameObject.name) {

				//椅子
				case "Chair":
					go.GetComponent<Obstacle.Chair>().brokenPlay();
					break;

				//重り
				case "Weight":
					go.GetComponent<Obstacle.Weight>().brokenPlay();
					break;
				default:
					break;
			}
		}


		/// <summary>
		/// プレイヤーのオブジェクトを見るメソッド
		/// </summary>
		/// <returns>The Player Object</returns>
		public GameObject getPlayerObject() {
			return playerObj;
		}

		/// <summary>
		/// エネミーのオブジェクトを見るメソッド
		/// </summary>
		/// <returns>The Enemy Object</returns>
		public GameObject getEnemyObject() {
			return enemyObj;
		}

		/// <summary>
		/// 衝突した位置を見るメソッド
		/// </summary>
		/// <returns>The Collision Position</returns>
		public Vector3 getCollisionPosition() {
			return collisionPosition;
		}

		/// <summary>
		/// サウンドの管理クラスを見る
		/// </summary>
		/// <returns>The Sound Manager Class Object</returns>
		public Game.Sound.Manager getSoundManager() {
			return SoundManager;
		}

		////Enemy管理////
		/// <summary>
		/// Enemyかどうか調べる
		/// </summary>
		/// <param name="go">The GameObject</param>
		/// <returns>Is the Enemy?</returns>
		bool _isEnemyTag(GameObject go) {
			return go.gameObject.CompareTag("Enemy");
		}
	} //class Manager

} //namespace Game.BattleAnime
