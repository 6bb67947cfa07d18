using UnityEngine;

namespace Game.BattleAnime.Player {
	public class Main : Base {
		///<summary>
		///プレイヤー演出スクリプト
		///<summary>
		Animator playerAnimeObject;
		Animator TechAnimeObject;

		public Main() {
		}

		/// <summary>
		/// アニメーター関連の初期化
		/// </summary>
		public void Awake() {
			playerAnimeObject = base.gameObject.transform.GetComponent<Animator>();
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				// In online play the Animator stays off until MultiPlayStart, once the character
				// is known.
				playerAnimeObject.enabled = false;
			}
			// This requires a child named "Tech" with an Animator.
			TechAnimeObject = base.gameObject.transform.FindChild("Tech").GetComponent<Animator>();

			PlayerObj = base.gameObject;

			//キャラアニメ関連クラス
			GameObject animation = Battle.BattleObject.Instance.gameObject.transform.FindChild("Animation").gameObject;
			BattleAnimeManager = animation.transform.FindChild("BattleAnimeManager").gameObject;
			AnimeManagerClass = BattleAnimeManager.GetComponent<Manager>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Start() {
			// In single play the setup happens here; in online play it is deferred to
			// MultiPlayStart.
			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {
				checkCharacterId(gameObject);
				_faceNormal();
			}
		}
		public void MultiPlayStart() {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				checkCharacterId(gameObject);
				playerAnimeObject.enabled = true;
				_faceNormal();
			}
		}

		void _init() {
		}

		////演出再生////

		/// <summary>
		/// 攻撃された時の演出
		/// </summary>
		public void damagePlay() {

			//効果音
			AnimeManagerClass.getSoundManager().enemyAttackSound();
			//攻撃された時の声
			charaVoice();

			playerAnimeObject.SetInteger("MotionFlag", 5);
			// After 0.3 s the flag returns to 100, so the damage motion can be triggered again.
			Invoke("_clear", 0.3f);
		}

		/// <summary>
		/// スピードアップ演出
		/// </summary>
		/// <param name="flag">シーケンス再生フラグ</param>
		public void speedChangePlay(int flag) {
			// Flag 3 shows the attack face; every other flag resets the face to normal.
			if (flag == 3) {
				_faceAttack();
			} else {
				_faceNormal();
			}

			TechAnimeObject.SetInteger("SpeedMotionFlag", flag);
		}

		/// <summary>
		/// スピードアップ停止演出
		/// </summary>
		/// <param name="flag">シーケンス再生フラグ</param>
		public void speedEffectStop(int flag) {
		}

		/// <summary>
		/// 顔変化を別メソッドに送信
		/// </summary>
		/// <param name="flag">シーケンス再生フラグ</param>
		public void motionPlay(int flag) {

			// Unknown flags leave the face unchanged.
			switch (flag) {

				//通常時
				case 1:
					_faceNormal();
					break;

				//敵を挑発している時
				case 5:
					_faceCharge();
					break;

				//ダメージ受けてる時
				case 2:
					_faceDamage();
					break;

				//勝った時
				case 3:
					_faceWin();
					break;

				//負けた時
				case 4:
					_faceLose();
					break;

				//攻撃してる時
				case 6:
					_faceAttack();
					break;


			}
		}



		////イベント関数////
		/// <summary>
		/// アイテムゲット時演出再生
		/// </summary>
		/// <param name="itemtype">アイテムタイプ</param>
		public void itemPlay(int itemtype) {
			switch (itemtype) {
				case 10:

					//HPアップ時の声
					AnimeManagerClass.getSoundManager().playerHpUpSound (1);
					playerAnimeObject.SetInteger("MotionFlag", 10);
					break;

				case 11:

					//嬉しい時の声
					AnimeManagerClass.getSoundManager().playerItemGetSound (3);
					playerAnimeObject.SetInteger("MotionFlag", 11);
					break;

				case 12:

					//あたりだ！
					AnimeManagerClass.getSoundManager().playerItemGetSound (1);
					playerAnimeObject.SetInteger("MotionFlag", 12);
					break;

				// A coin pickup only plays a sound and sets no motion.
				case 13:

					//あたりだ！
					AnimeManagerClass.getSoundManager().coinSound (1);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// 特別演出起動関数
		/// </summary>
		public void speedPlay() {
			playerAnimeObject.SetInteger("MotionFlag", 2);
		}

		#region new

		/// <summary>
		/// ジャンプ演出
		/// </summary>
		public void jumpPlay() {

			_initParticle();

			playerAnimeObject.SetInteger("MotionFlag", 25);
		}

		#endregion

		/// <summary>
		/// 必殺技演出
		/// </summary>
		/// <param name="flag">フラグ</param>
		public void speicalPlay(int flag) {
			
			switch (flag) {
				case 50:

					playerAnimeObject.SetInteger("SpecialFlag", flag);

					break;

				default:
					break;
			}
		}

		#region クリア　処理
		/// <summary>
		/// アニメのないON,OFFする際の処理
		/// </summary>
		void _clear() {
			playerAnimeObject.SetInteger("MotionFlag", 100);
		}

		void _clearSpecial() {
			playerAnimeObject.SetInteger("SpecialFlag", 100);
		}

		void _clearSpeedMotion() {
			playerAnimeObject.SetInteger("SpeedMotionFlag", 100);
		}
		#endregion

		#region 表情変化


		/// <summary>
		/// 通常時の表情
		/// </summary>
		void _faceNormal() {
			// This passes gameObject while the other faces pass PlayerObj. Both are the same
			// object once Awake has run.
			FaceClass.normal(gameObject);
		}

		/// <summary>
		/// ダメージを受けた時の顔変化
		/// </summary>
		void _faceDamage() {
			FaceClass.damage(PlayerObj);
		}

		/// <summary>
		/// 攻撃時の顔変化
		/// </summary>
		void _faceAttack() {
			FaceClass.attack(PlayerObj);
		}

		/// <summary>
		/// 挑発する際の顔
		/// </summary>
		void _faceCharge() {
			FaceClass.charge(PlayerObj);
		}

		/// <summary>
		/// 勝った時の顔変化
		/// </summary>
		void _faceWin() {
			FaceClass.win(PlayerObj);
		}

		/// <summary>
		/// 負けた時の顔変化
		/// </summary>
		void _faceLose() {
			FaceClass.lose(PlayerObj);
		}
		#endregion

		#region 声

		/// <summary>
		/// キャラの声反応
		/// </summary>
		void charaVoice() {
			BattleAnimeManager.GetComponent<Manager>().getSoundManager().CharacterVoice(1, 1);

		}

		#endregion

		#region パーティクル
		/// <summary>
		/// プレイヤー
		/// </summary>
		void _playerDamageParticle() {
			viewParticle(PlayerObj, "PlayerDamagePS", true);
		}

		void _playerSpecialDamageParticle() {
			viewParticle(PlayerObj, "PlayerSpecialDamagePS", true);
		}
		#endregion

		#region old?
		public void faceAttack () {
			_faceAttack ();
		}

		public void faceNormal () {
			_faceNormal ();
		}
		#endregion
	}
}
