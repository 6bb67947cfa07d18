/*
 * Drives the player's battle presentation. A body Animator on this object plays motions, a child
 * Tech Animator plays speed effects, face changes go through FaceClass, and sounds go through the
 * Manager's sound manager. Awake caches these references. In multiplayer it also disables the body
 * Animator until MultiPlayStart turns it back on and sets the normal face; single play does that
 * work in Start instead. Several motions are set as Animator integers, and the damage motion is
 * reset to the init value after a delay.
 */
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
				// The Animator stays off in multiplayer until MultiPlayStart runs.
				playerAnimeObject.enabled = false;
			}
			// A child named Tech must exist, or this line throws.
			TechAnimeObject = base.gameObject.transform.FindChild("Tech").GetComponent<Animator>();

			// The face methods below pass PlayerObj, so it has to be set here before any of them
			// run.
			PlayerObj = base.gameObject;

			//キャラアニメ関連クラス
			GameObject animation = Battle.BattleObject.Instance.gameObject.transform.FindChild("Animation").gameObject;
			// The Manager is found under BattleObject's Animation child, not by a global search.
			BattleAnimeManager = animation.transform.FindChild("BattleAnimeManager").gameObject;
			AnimeManagerClass = BattleAnimeManager.GetComponent<Manager>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Start() {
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

			// The motion is reset through _clear 0.3 seconds later, so the damage state does not
			// stick. _clear is found by its string name, so renaming it breaks this.
			playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_DAMAGE_MOTION);
			Invoke("_clear", 0.3f);
		}

		/// <summary>
		/// スピードアップ演出
		/// </summary>
		/// <param name="flag">シーケンス再生フラグ</param>
		public void speedChangePlay(int flag) {
			// The fever flag shows the attack face and any other flag shows the normal face.
			// Either way the flag is then passed unchanged to the Tech Animator.
			if (flag == Const.PLAYER_SPEED_FEVER_MOTION) {
				_faceAttack();
			} else {
				_faceNormal();
			}

			TechAnimeObject.SetInteger(Const.PLAYER_SPEED_MOTION_NAME, flag);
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

			// A flag that matches no case leaves the face unchanged.
			switch (flag) {

				//通常時
				case Const.CHARACTER_FACE_NORMAL_MOTION:
					_faceNormal();
					break;

				//敵を挑発している時
				case Const.CHARACTER_FACE_CHARGE_MOTION:
					_faceCharge();
					break;

				//ダメージ受けてる時
				case Const.CHARACTER_FACE_DAMAGE_MOTION:
					_faceDamage();
					break;

				//勝った時
				case Const.CHARACTER_FACE_WIN_MOTION:
					_faceWin();
					break;

				//負けた時
				case Const.CHARACTER_FACE_LOSE_MOTION:
					_faceLose();
					break;

				//攻撃してる時
				case Const.CHARACTER_FACE_ATTACK_MOTION:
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
				case Const.PLAYER_ITEM_LIFEUP_MOTION:

					//HPアップ時の声
					AnimeManagerClass.getSoundManager().playerHpUpSound (1);
					playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_ITEM_LIFEUP_MOTION);
					break;

				case Const.PLAYER_ITEM_SPEEDUP_MOTION:

					//嬉しい時の声
					AnimeManagerClass.getSoundManager().playerItemGetSound (3);
					playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_ITEM_SPEEDUP_MOTION);
					break;

				case Const.PLAYER_ITEM_GIANT_MOTION:

					//あたりだ！
					AnimeManagerClass.getSoundManager().playerItemGetSound (1);
					playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_ITEM_GIANT_MOTION);
					break;

				// A coin plays only a sound and does not change the body Animator.
				case Const.PLAYER_ITEM_COIN_MOTION:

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
			playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_SPEED_UP_MOTION);
		}

		#region new

		/// <summary>
		/// ジャンプ演出
		/// </summary>
		public void jumpPlay() {

			// Particle state is reset before the jump motion is set.
			_initParticle();

			playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.JUMP_MOTION);
		}

		#endregion

		/// <summary>
		/// 必殺技演出
		/// </summary>
		/// <param name="flag">フラグ</param>
		public void speicalPlay(int flag) {
			
			// Manager.special sends SPECIAL_ENEMY_TAIATARI_MOTION here by SendMessage, and only
			// that flag sets the special parameter.
			switch (flag) {
				case Const.SPECIAL_ENEMY_TAIATARI_MOTION:

					playerAnimeObject.SetInteger(Const.SPECIAL_MOTION_FLAG, flag);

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
			playerAnimeObject.SetInteger(Const.MOTION_FLAG, Const.PLAYER_INIT_MOTION);
		}

		void _clearSpecial() {
			playerAnimeObject.SetInteger(Const.SPECIAL_MOTION_FLAG, Const.PLAYER_INIT_MOTION);
		}

		void _clearSpeedMotion() {
			playerAnimeObject.SetInteger(Const.PLAYER_SPEED_MOTION_NAME, Const.PLAYER_INIT_MOTION);
		}
		#endregion

		#region 表情変化


		/// <summary>
		/// 通常時の表情
		/// </summary>
		void _faceNormal() {
			// gameObject is used here, while the other faces use PlayerObj. Awake made these the
			// same object.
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
			viewParticle(PlayerObj, Const.PLAYER_DAMAGE_PARTICLE_NAME, true);
		}

		void _playerSpecialDamageParticle() {
			viewParticle(PlayerObj, Const.PLAYER_SPECIAL_DAMAGE_PARTICLE_NAME, true);
		}
		#endregion

		#region old?
		/// <summary>
		/// These public wrappers let Tech reach the private face methods on this component.
		/// </summary>
		public void faceAttack () {
			_faceAttack ();
		}

		public void faceNormal () {
			_faceNormal ();
		}
		#endregion
	}
}
