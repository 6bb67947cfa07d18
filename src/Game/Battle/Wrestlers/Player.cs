/*
 * Drives the player wrestler's jump, speed tiers and collisions. In battle and when not paused,
 * FixedUpdate measures horizontal speed as a ratio between the character's configured minimum and
 * maximum. It moves Speed between Slow, Normal, Fast and Fever with matching effects, then clamps
 * the rigidbody velocity; Fever ends only through its own timer. Jumping runs two value tweens
 * into MoveVertical and schedules JumpEnd. Attack power, jump time and max HP add avatar bonuses
 * to the character values.
 */
using System;
using UnityEngine;
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Players;
using Game.Battle.Wrestlers.Motion.Players.Action;
using Game.UI.HowToPlay;
using Game.Battle.Wrestlers.Speeds;
using Game.Battle.Avatar;

namespace Game.Battle.Wrestlers
{
	public class Player : Wrestler
	{
		/// <summary>
		/// -1 marks attack power as not yet computed; settingAttackPower fills it once and then
		/// returns the cached value.
		/// </summary>
		private int _attackPower = -1;
		public GameObject notification;

		protected Game.Sound.Manager soundManager;
		protected bool IsJumping = false;
		/// <summary>
		/// Stays false until the first ChangeSpeedSlow, so the first UpdateSpeedState always
		/// chooses Slow.
		/// </summary>
		protected bool InitializesSpeed = false;

		/// <summary>
		/// Effect indexes passed to Animation.speedUp and stopSpeedEffect, one per speed tier.
		/// </summary>
		private const int STOP_EFFECT_SLOW = 0;
		private const int STOP_EFFECT_NORMAL = 1;
		private const int STOP_EFFECT_FAST = 2;
		private const int STOP_EFFECT_FEVER = 3;

		/// <summary>
		/// Seconds spent in Fever so far; it advances only while the battle timer is enabled.
		/// </summary>
		private float PassedFeverTime = 0f;
		private float LastBounced { get; set; }

		/// <summary>
		/// magnitude and ratio hold the last UpdateSpeedState result, which PlaySpeedUpSE reads on
		/// a rope bounce.
		/// </summary>
		private float magnitude;
		private float ratio;
		private Vector3 touchPosition;

		/// <summary>
		/// Captured in Start: MoveVertical and JumpEnd measure height from this y, and InputJump
		/// restores this scale.
		/// </summary>
		private Vector3 defaultPosition;
		private Vector3 defaultScale;

		public Speed Speed { get; private set; }

		private float jumpHeight 
		{
			get
			{
				var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
				return player.Jump.JumpHeight;
			}
		}

		private float jumpGlide
		{
			get
			{
				var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
				return player.Jump.JumpGlide;
			}
		}

		/// <summary>
		/// The jump's rise fraction with any avatar jump bonus added.
		/// </summary>
		private float jumpUp 
		{
			get
			{
				return settingJumpTimer();
			}
		}

		private float _SpeedMaximum {
			get {
				var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
				return player.Speed.Maximum;
			}
		}

		private float _SpeedMinimum {
			get {
				var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
				return player.Speed.Minimum;
			}
		}

		protected int AttackPower {
			get {
				return settingAttackPower();
			}
		}

		public override void Awake ()
		{
			base.Awake();

			Speed = new Slow();
			LastBounced = 0f;
			PassedFeverTime = 0f;

			// サウンド用Managerを追加
			soundManager = base.gameObject.AddComponent<Game.Sound.Manager>();
		}
		
		public override void Start()
		{
			base.Start();

			defaultPosition = transform.position;
			defaultScale = transform.localScale;
		}

		protected void InputJump()
		{
			// While giant, input is ignored and the scale is left as it is, because the reset at
			// the end is skipped too.
			if (this.transform.FindChild ("PlayerActionObject").GetComponent<Giant> ().IsGiant) {
				return;
			}

			if (!IsJumping) {
				if (Input.GetMouseButtonDown (0)) {
					touchPosition = Input.mousePosition;
				}


				// A press counts as held only while the pointer stays within 15% of the screen
				// width of where it went down. Otherwise, or while jumping, the scale returns to
				// defaultScale.
				if (Input.GetMouseButton (0) && Vector3.Distance (touchPosition, Input.mousePosition) < Screen.width * 0.15f) {
					Vector3 scale = transform.localScale;
					// Squashes step by step until the height falls to 90%. From y 1 the height
					// goes 0.95, 0.9025 and 0.857, then stops, while x grows 5% each step.
					if (scale.y > defaultScale.y * 0.9f) {
						scale.x *= 1.05f;
						scale.y *= 0.95f;
						transform.localScale = scale;
					}

					return;
				}
			}
			transform.localScale = defaultScale;
		}

		protected void FixedUpdate()
		{
            // 抜ける条件 : 戦闘中かどうか
            if (!State.Instance.IsInBattle)
                return;
			
            // 抜ける条件 : ポーズボタンが押されているかどうか
            if (State.Instance.GamePauses)
                return;

            // ロープで跳ね返ってからの経過時間
            LastBounced += Time.fixedDeltaTime;

			// In Fever no tier is recomputed, so Fever lasts until CountDownFeverTime ends it,
			// whatever the speed does.
			if (Speed.IsFever ()) {
				if (State.Instance.EnabledTimer) {
					CountDownFeverTime (UnityEngine.Time.fixedDeltaTime);
				}
			} else {
				UpdateSpeedState ();
			}
			
			LimitSpeed();
		}

		private void OnEnable()
		{
			IsJumping = false;
		}

		private void LimitSpeed()
		{
			if (State.Instance.Pauses) {
				return;
			}

			Rigidbody rigidbody = GetComponent<Rigidbody>();
			Vector3 verocity = rigidbody.velocity;

			// In Fever the velocity is always rescaled to the maximum. Otherwise it is pushed back
			// only when it leaves the min-max band, measured on the full 3D velocity.
			if (Speed.IsFever ()) {
				SpeedUpMaximumSpeed ();
			} else if(verocity.magnitude < _SpeedMinimum) {
				SpeedDownMinimumSpeed ();
			} else if(verocity.magnitude > _SpeedMaximum) {
				SpeedUpMaximumSpeed ();
			} 
		}

		private void PlaySpeedUpSE(Collision collision)
		{
			// Plays the sound only when ratio already lies in a band above the current tier.
			if(Speed.IsSlow() && ratio > Config.Instance.Speed.SlowThreshold && ratio <= Config.Instance.Speed.NormalThreshold){
				//プレイヤーのスピードが上がるSE
				SoundManager.playerSpeedUpSound();
			} else if((Speed.IsSlow() || Speed.IsNormal()) && ratio > Config.Instance.Speed.NormalThreshold && ratio <= Config.Instance.Speed.FastThreshold) {
				//プレイヤーのスピードが上がるSE
				SoundManager.playerSpeedUpSound();
			} else if ((Speed.IsSlow() || Speed.IsNormal() || Speed.IsFast()) && ratio > Config.Instance.Speed.FastThreshold) {
				//プレイヤーのスピードが上がるSE
				SoundManager.playerSpeedUpSound();
			}
		}

		private void UpdateSpeedState()
		{
			// Only x and z count, so vertical motion is left out of the tier.
			float velocityX = Mathf.Abs(GetComponent<Rigidbody>().velocity.x);
			float velocityZ = Mathf.Abs(GetComponent<Rigidbody>().velocity.z);
			float magnitude = Mathf.Sqrt(Mathf.Pow(velocityX, 2) + Mathf.Pow(velocityZ, 2));

			this.magnitude = magnitude - _SpeedMinimum;
			// Example: with minimum 2, maximum 10 and horizontal speed 6, magnitude is 4 and ratio
			// 4/8 = 0.5, which is then matched against the Slow, Normal and Fast thresholds.
			ratio = this.magnitude / (_SpeedMaximum - _SpeedMinimum);

			// Each branch requires the tier to differ, so effects restart only on a real tier
			// change.
			if (!InitializesSpeed || (!Speed.IsSlow () && ratio <= Config.Instance.Speed.SlowThreshold)) {
				ChangeSpeedSlow ();

			} else if (!Speed.IsNormal () && ratio > Config.Instance.Speed.SlowThreshold
					&& ratio <= Config.Instance.Speed.NormalThreshold) {
				ChangeSpeedNormal ();

			} else if (!Speed.IsFast () && ratio > Config.Instance.Speed.NormalThreshold
					&& ratio <= Config.Instance.Speed.FastThreshold) {
				ChangeSpeedFast ();

			} else if (!Speed.IsFever () && ratio > Config.Instance.Speed.FastThreshold) {
				ChangeSpeedFever ();
			}
		}

		protected virtual void NormalAttack(Wrestler wrestler)
		{
		}
		
		private void CountDownFeverTime (float delta)
		{
			PassedFeverTime += delta;

			float feverDuration = Config.Instance.Game.FeverTimeSeconds;
			// The avatar Fever parameter lengthens the configured duration: 10 s plus 2 gives 12 s
			// of counted fixed steps.
			feverDuration += this.gameObject.GetComponent<Game.Battle.Avatar.Main>().getParam(Game.Battle.Avatar.Main.AvatarParamClass.Fever);

			if (PassedFeverTime > feverDuration) {
				// Fever ends by dropping the velocity to the minimum and setting Slow directly,
				// not through ChangeSpeedSlow.
				SpeedDownMinimumSpeed ();
				Speed = Speed.Slow ();
				PassedFeverTime = 0f;

                Animation.stopSpeedEffect(STOP_EFFECT_FEVER, gameObject);
                Animation.speedUp(STOP_EFFECT_SLOW, gameObject);
				GameObject.Find("Battle").transform.FindChild ("PyroTech").gameObject.SetActive(false);
			}
		}
	
		private void SpeedUpMaximumSpeed()
		{
			// Not applied while jumping. Rescales the velocity to the maximum magnitude: (3, 0, 4)
			// has magnitude 5, so with a maximum of 10 it doubles to (6, 0, 8). A zero velocity is
			// skipped to avoid dividing by zero.
			if (!IsJumping) {
				Rigidbody rigidbody = GetComponent<Rigidbody> ();
				if (rigidbody.velocity.magnitude != 0f) {
					rigidbody.velocity *= _SpeedMaximum / rigidbody.velocity.magnitude;
				}
			}
		}

		private void SpeedDownMinimumSpeed()
		{
			Rigidbody rigidbody = GetComponent<Rigidbody>();
			// The same rescale toward the minimum, applied during jumps as well.
			if (rigidbody.velocity.magnitude != 0f) {
				rigidbody.velocity *= _SpeedMinimum / rigidbody.velocity.magnitude;
			}
		}

		private void _collisionExitPlayer(Collision col)
		{
			// プレイヤー ジグザグ移動
			Player player = base.gameObject.GetComponent<Player>();
			// Shakes on leaving contact in Slow and Normal, in Fast only when the other wrestler's
			// skill is invoked, and never in Fever.
			if(player.Speed.IsNormal()) {
				iTween.ShakeRotation(base.gameObject, iTween.Hash(
					"z", 30,
					"time", 0.3f)
				);
			} else if(player.Speed.IsFast()) {
				if(col.gameObject.GetComponent<Wrestler>().Character.IsSkillInvoked){
					iTween.ShakeRotation(base.gameObject, iTween.Hash(
						"z", 30,
						"time", 0.3f)
					);
				}
			} else if(player.Speed.IsFever()) {
				// なにもしない
			} else {
				iTween.ShakeRotation(base.gameObject, iTween.Hash(
					"z", 30,
					"time", 0.3f)
				);
			}
		}

		private int settingAttackPower() {
			//すでに設定されているなら抜ける
			if (_attackPower >= 0) {
				return _attackPower;
			}

			int attack_power = Character.AttackPower;

			float avatar_param = this.gameObject.GetComponent<Game.Battle.Avatar.Main>().getParam(Game.Battle.Avatar.Main.AvatarParamClass.Attack);

			if(avatar_param > 0.0f) {
				float boostedPower = attack_power + avatar_param;
				// The bonus is added and then truncated: 10 plus 2.7 gives 12.
				_attackPower = (int)boostedPower;
			} else {
				_attackPower = attack_power;
			}

			return _attackPower;
		}

		private float settingJumpTimer () {
			float jump_time, jump_bonus;

			var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);

			//デフォルトのジャンプ時間
			jump_time = player.Jump.JumpUp;

			//標準外のアップ値
			jump_bonus = this.gameObject.GetComponent<Game.Battle.Avatar.Main>().getParam(Game.Battle.Avatar.Main.AvatarParamClass.Jump);

			// The base rise fraction plus the avatar bonus, for example 0.4 plus 0.1 gives 0.5; a
			// bonus of zero or less is ignored.
			if(jump_bonus > 0.0f) {
				//ボーナス値があるならば計算して返す
				return jump_time + jump_bonus;
			} else {
				//初期値を返す
				return jump_time;
			}
		}

		private void MoveVertical(float f)
		{
			if(IsJumping)
			{
				Vector3 position = transform.position;
				// Height is a parabola in f: f 0 puts the player jumpHeight above the start, f 1
				// back on it, and f 0.5 at three quarters of the height.
				position.y = defaultPosition.y + jumpHeight - jumpHeight * f * f;
				transform.position = position;
			}
		}

		private void JumpEnd()
		{
			IsJumping = false;
			Vector3 position = transform.position;
			position.y = defaultPosition.y;
			transform.position = position;

			// はじめかたのジャンプ終了したよ
			if(GameObject.FindWithTag("UIRoot").transform.FindChild("HowToPlayCanvas").gameObject.activeSelf) {
				HowToPlayCanvas hc = GameObject.FindWithTag("UIRoot").transform.FindChild("HowToPlayCanvas").GetComponent<HowToPlayCanvas>();
				hc.SuccessTrigger("Jump");
			}
		}

		protected override void BouncedOffRope(Collision collision)
		{
			// Base bounce handling runs first, then the speed-up sound uses the ratio from the
			// last fixed step.
			base.BouncedOffRope(collision);
			PlaySpeedUpSE(collision);
		}
		
		protected virtual void ChangeSpeedSlow()
		{
			// Marks the first tier as set, which stops UpdateSpeedState from forcing Slow on every
			// step.
			InitializesSpeed = true;
			Speed = Speed.Slow ();
            Animation.stopSpeedEffect(STOP_EFFECT_NORMAL, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FAST, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FEVER, gameObject);
            Animation.speedUp(STOP_EFFECT_SLOW, gameObject);
		}
		
		protected virtual void ChangeSpeedNormal()
		{
			Speed = Speed.Normal ();
            Animation.stopSpeedEffect(STOP_EFFECT_SLOW, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FAST, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FEVER, gameObject);
            Animation.speedUp(STOP_EFFECT_NORMAL, gameObject);
		}
		
		protected virtual void ChangeSpeedFast()
		{
			Speed = Speed.Fast ();
            Animation.stopSpeedEffect(STOP_EFFECT_SLOW, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_NORMAL, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FEVER, gameObject);
            Animation.speedUp(STOP_EFFECT_FAST, gameObject);
		}
		
		protected virtual void ChangeSpeedFever()
		{
			Speed = Speed.Fever ();
            Animation.stopSpeedEffect(STOP_EFFECT_SLOW, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_NORMAL, gameObject);
            Animation.stopSpeedEffect(STOP_EFFECT_FAST, gameObject);
            Animation.speedUp(STOP_EFFECT_FEVER, gameObject);
			SoundManager.specialCheersSound (1);
		}

		public void ResetFeverTime ()
		{
			PassedFeverTime = 0f;
		}

		/**
		 * プレイヤーのスピード調整
		 */
		public void playerSpeedAdjustment()
		{
			// Outside Fever, drops the velocity to the minimum and sets Slow with its effect;
			// unlike ChangeSpeedSlow, it does not stop the other tier effects.
			try {
				// 戦闘中ではない場合は、何もしない
				if(!State.Instance.IsInBattle) {
					return;
				}
			
				// フィーバー中かチェック
				Player player = base.gameObject.GetComponent<Player>();
				if (player.Speed.IsFever()){
					return;
				}

                SpeedDownMinimumSpeed ();
                Speed = Speed.Slow ();
                Animation.speedUp(STOP_EFFECT_SLOW, gameObject);

			} catch(Exception e) {
				Debug.LogError(e);
			}
		}

		public override void settingMaxHp()
		{
			//最大HP
			base.settingMaxHp();

			//後付けの衣装などの追加HPを加算
			int hp = Character.MaxHp;
			float avatar_param = this.gameObject.GetComponent<Game.Battle.Avatar.Main>().getParam(Game.Battle.Avatar.Main.AvatarParamClass.Hp);
			if(avatar_param > 0.0f) {
				// The bonus is a fraction of character HP: 100 with 0.25 gives 125. Without a
				// positive bonus, the base result stays.
				float bonusHp = hp * avatar_param;
				_MaxHp = hp + (int)bonusHp;
			}
		}

        public virtual void Jump()
        {
        }

		public void Jumping()
		{
			IsJumping = true;

			float jumpTime;
			var player = Game.Config.Instance.playerConfigAt((Config.Character)Game.SaveData.Progress.SelectedCharacterID);
			// The rise uses the plain config JumpUp, while the fall below uses jumpUp, which
			// includes the avatar bonus.
			jumpTime = player.Jump.JumpUp;

			// Both tweens feed MoveVertical by method name: the first takes f from 1 to 0, ground
			// to peak, and the second from 0 to 1 after a delay. With jumpGlide 1 and JumpUp 0.4
			// the player rises from 0 to 0.4 s and falls from 0.4 to 1 s. A 0.1 bonus moves the
			// fall start to 0.5 s, so the player holds the peak for 0.1 s.
			iTween.ValueTo(gameObject, iTween.Hash(
				"from", 1f, 
				"to", 0,
				"time", jumpGlide * jumpTime,
				"delay", 0,
				"onupdate", "MoveVertical")
				);

			iTween.ValueTo(gameObject, iTween.Hash(
				"from", 0, 
				"to", 1f, 
				"time", jumpGlide * (1 - jumpUp), 
				"delay", jumpGlide * jumpUp,
				"onupdate", "MoveVertical")
				);

			// JumpEnd is also called by name, and it lands the player at jumpGlide seconds
			// whatever the tweens reached.
			Invoke("JumpEnd", jumpGlide);
		}

		public void OnCollisionEnter(Collision collision)
		{
			if (IsDown()) {
				return;
			}

			if (collision.gameObject.CompareTag( "Enemy") || collision.gameObject.CompareTag( "PlayerTag")) {
				// When Set refuses this pair of object names, the contact is dropped before any
				// attack.
				if(!timeDeleteQueue.Set (new TimeDeleteQueue.TwoHitObjectName (base.gameObject.name, collision.gameObject.name))) {
					return;
				}
				
				Wrestler wrestler = collision.gameObject.GetComponent<Wrestler>();
				if(wrestler.IsDown()) {
					return;
				}
				
				NormalAttack(wrestler);
			} else if (collision.gameObject.name == "BoundCube") {
				BouncedOffRope(collision);
			}
		}

		public void OnCollisionExit(Collision collision)
		{
			if (collision.gameObject.CompareTag("Enemy") || collision.gameObject.CompareTag("PlayerTag")) {
				Wrestler wrestler = collision.gameObject.GetComponent<Wrestler>();
				if(wrestler.IsDown()) {
					return;
				}

				_collisionExitPlayer(collision);
			}
		}
	}
}
