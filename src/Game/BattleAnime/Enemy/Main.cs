/*
 * Attached to the enemy wrestler's sprite object. It plays that enemy's motions, sounds and face
 * changes. Start caches this object's Animator and the Manager found by name, and records this
 * object as EnemyObj, so the public methods only work after Start has run. Each public method
 * plays sounds through the Manager's sound manager and writes codes into the Animator's integer
 * parameters. motionPlay also hands face changes to the character face component, which it
 * resolves again on every call through checkCharacterId.
 */
using UnityEngine;

namespace Game.BattleAnime.Enemy
{
	public class Main : Base
	{
		private Animator enemyAnimeObject;
		
		public void Start()
		{
			// コンポーネントの取得
			enemyAnimeObject = transform.gameObject.transform.GetComponent<Animator>();
			// If no object has this name, Find returns null and the member access throws.
			BattleAnimeManager = GameObject.Find(Const.BATTLE_ANIME_MANAGER_NAME).gameObject;
			AnimeManagerClass = BattleAnimeManager.GetComponent<Manager>();
			EnemyObj = gameObject;
		}
		
		private void _init()
		{
		}
		
		//プレイヤーの攻撃時モーション
		public void damagePlay()
		{
			AnimeManagerClass.getSoundManager().playerAttackSound();
			// The voice number comes from the enemy's character, for example 3 when the enemy is
			// Kuma.
			AnimeManagerClass.getSoundManager().CharacterVoice(getCharaVoiceId(EnemyObj), 1);
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_DAMAGE_MOTION);
		}
		
		//チャージ度MAX時モーション
		public void chargePlay()
		{
			// While MotionFlag still holds the charge code, repeat calls return early, so the
			// charge sound does not restart. After chargeStop writes 21, the next call plays it
			// again.
			if(enemyAnimeObject.GetInteger(Const.MOTION_FLAG) == Const.ENEMY_CHARGE_MOTION)
			{
				return;
			}
			
			AnimeManagerClass.getSoundManager().enemyChargeSound(1);
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_CHARGE_MOTION);
		}
		
		//チャージストップモーション
		public void chargeStop()
		{
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_CHARGE_STOP_MOTION);
		}
		
		//跳ね上がりモーション
		public void jumpPlay()
		{
			// The particle is spawned before _destroyPS schedules it for removal, so the removal
			// applies to this jump's instance.
			jumpParticle();
			BattleAnimeManager.GetComponent<Manager>().getSoundManager().jumpSound(2);
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.JUMP_MOTION);
			_destroyPS();
		}
		
		//ダメージマット獲得モーション
		public void getDownPlay()
		{
			getDownParticle();
			BattleAnimeManager.GetComponent<Manager>().getSoundManager().jumpSound(1);
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.GET_DOWN_MOTION);
			_destroyPS();
		}
		
		public void speicalPlay(int flag)
		{
			// Any flag other than SPECIAL_TAIATARI_MOTION does nothing.
			switch(flag)
			{
				case Const.SPECIAL_TAIATARI_MOTION:
				AnimeManagerClass.getSoundManager().specialAttackSound();
				AnimeManagerClass.getSoundManager().CharacterVoice(getCharaVoiceId(EnemyObj), 1);
				// MotionFlag is set to the idle value before SpecialFlag is set, so the regular
				// motion is cleared when the special one starts.
				enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_INIT_MOTION);
				enemyAnimeObject.SetInteger(Const.SPECIAL_MOTION_FLAG, Const.SPECIAL_TAIATARI_MOTION);
				AnimeManagerClass.getSoundManager().specialCheersSound(2);
				break;
			}
		}
		
		//顔アニメーション
		public void motionPlay(int flag)
		{
			// Values outside 1 to 6 fall through with no effect.
			switch(flag)
			{
				case Const.CHARACTER_FACE_NORMAL_MOTION:
				// _clear resets all three parameters to 100 before the normal face is shown.
				_clear();
				_faceNormal();
				break;
				
				case Const.CHARACTER_FACE_DAMAGE_MOTION:
				_faceDamage();
				break;
				
				case Const.CHARACTER_FACE_WIN_MOTION:
				_faceWin();
				break;
				
				case Const.CHARACTER_FACE_LOSE_MOTION:
				// Once FaceFlag holds the lose code, further lose calls return before the sprite
				// swap. Only the normal case (through _clear) or the attack case writes FaceFlag
				// again, because damage, win and charge change only the sprite.
				if(enemyAnimeObject.GetInteger(Const.FACE_FLAG) == Const.CHARACTER_FACE_LOSE_MOTION)
				{
					return;
				}
				
				enemyAnimeObject.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_LOSE_MOTION);
				enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_INIT_MOTION);
				_faceLose();
				break;
				
				case Const.CHARACTER_FACE_CHARGE_MOTION:
				_faceCharge();
				break;
				
				case Const.CHARACTER_FACE_ATTACK_MOTION:
				// Attack is the only face case besides lose that records its code in FaceFlag, and
				// it also idles MotionFlag.
				enemyAnimeObject.SetInteger(Const.FACE_FLAG, Const.CHARACTER_FACE_ATTACK_MOTION);
				enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_INIT_MOTION);
				_faceAttack();
				break;
			}
		}
		
		private void enemyMotionSpecial()
		{
			EnemyObj.transform.FindChild(Const.PARTICLE_OBJECT_NAME).transform.FindChild(Const.ENEMY_SPECIAL_DAMAGE_PARTICLE_NAME).gameObject.SetActive(true);
		}
		
		// アニメーションリセット
		private void _clear()
		{
			enemyAnimeObject.SetInteger(Const.MOTION_FLAG, Const.ENEMY_INIT_MOTION);
			enemyAnimeObject.SetInteger(Const.FACE_FLAG, Const.ENEMY_INIT_MOTION);
			enemyAnimeObject.SetInteger(Const.SPECIAL_MOTION_FLAG, Const.ENEMY_INIT_MOTION);
			_faceNormal();
		}
		
		// キャラ顔アニメーション（待機）
		private void _faceNormal()
		{
			// The face component is looked up again on every call, so it follows the enemy's
			// current character id.
			checkCharacterId(EnemyObj);
			FaceClass.normal(EnemyObj);
		}
		
		// キャラ顔アニメーション（ダメージ）
		private void _faceDamage()
		{
			checkCharacterId(EnemyObj);
			FaceClass.damage(EnemyObj);
		}
		
		// キャラ顔アニメーション（プレイヤーにダメージ）
		private void _faceAttack()
		{
			checkCharacterId(EnemyObj);
			FaceClass.attack(EnemyObj);
		}
		
		// キャラ顔アニメーション（チャージ）
		private void _faceCharge()
		{
			checkCharacterId(EnemyObj);
			FaceClass.charge(EnemyObj);
		}
		
		// キャラ顔アニメーション（勝利）
		private void _faceWin()
		{
			checkCharacterId(EnemyObj);
			FaceClass.win(EnemyObj);
		}

		// キャラ顔アニメーション（敗北）
		private void _faceLose()
		{
			checkCharacterId(EnemyObj);
			FaceClass.lose(EnemyObj);
		}
		
		//スピード技発動中、吹き出しボイス呼び出し
		private void charaVoice()
		{
			// The voice plays only while the player's speed is fast or fever; other speeds stay
			// silent.
			var player = BattleAnimeManager.GetComponent<Manager>().getPlayerObject();
			var speed = player.GetComponent<Game.Battle.Wrestlers.Player>().Speed;
			
			if(speed.IsFever() || speed.IsFast())
			{
				AnimeManagerClass.getSoundManager().CharacterVoice(getCharaVoiceId(EnemyObj), 1);
			}
		}
		
		// スピーカーを出す
		private void _enemyDamageParticle()
		{
			viewParticle(EnemyObj, Const.ENEMY_DAMAGE_PARTICLE_NAME, true);
		}
	}
}
