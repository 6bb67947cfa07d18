/*
 * Drives an enemy wrestler. It routes physics collisions and physics steps to its Character,
 * applies damage and handles the enemy going down. The collided object's name picks the path:
 * Player leads to Hit, BoundCube to a rope bounce and Ceiling to a downward push. TheRingBox
 * either ends a launch or clears a jump before delegating. A major skill runs ShootUpEnemy, which
 * sets HasStruckMajarSkill; StruckCeiling then pushes the enemy down, and LandingMat clears the
 * flag and resumes the shared State. Skill charging moves ChargingState from Rest to Charging, and
 * InvokeSkill sends it straight back to Rest through Recharge.
 */
using UnityEngine;


namespace Game.Battle.Wrestlers
{
	public class Enemy : Wrestler
	{
		[SerializeField]
		private GameObject Player;
		/// <summary>
		/// Seconds counted toward Character.SkillTimer by Charge. Recharge sets it back to zero.
		/// </summary>
		private float PassedTime;
		private ChargeState ChargingState;
		/// <summary>
		/// Set by ShootUpEnemy and cleared by LandingMat. While it is set, touching TheRingBox
		/// counts as the landing, and ReplaceObstacle resumes the State.
		/// </summary>
		private bool HasStruckMajarSkill;
		
		public enum ChargeState
		{
			Rest, Charging, Invoking
		}

		public Enemy(){}
		
		public override void Awake()
		{
			base.Awake();
			
			PassedTime = 0.0f;
			ChargingState = ChargeState.Rest;
		}
		
		public override void InitializeWithCharacter(Characters.Character character)
		{
			base.InitializeWithCharacter(character);
		}
		
		public void OnCollisionEnter(Collision collision)
		{
			// Hit runs only when timeDeleteQueue.Set accepts this enemy/player name pair;
			// otherwise the collision is dropped.
			if(collision.gameObject.name == "Player")
			{
				// 衝突し合う同士を引数にすると
				// スキルの衝突演出を一度だけに抑えることが可能
				if(!timeDeleteQueue.Set(new TimeDeleteQueue.TwoHitObjectName(gameObject.name, collision.gameObject.name))) { return; }
				
				Hit(collision);
				return;
			}

			// The Player, BoundCube and Ceiling branches and the landing branch all return early
			// and never reach Character.DelegateOnCollisionEnter.
			if(collision.gameObject.name == "BoundCube")
			{
				BouncedOffRope(collision);
				return;
			}
			
			if(collision.gameObject.name == "Ceiling")
			{
				StruckCeiling();
				return;
			}

			// The landing check must come before the plain ring-box case. Otherwise the end of a
			// launch would be handled like ordinary ground contact.
			if(collision.gameObject.name == "TheRingBox" && HasStruckMajarSkill)
			{
				LandingMat();
				return;
			}
			else if(collision.gameObject.name == "TheRingBox"){
				Characters.Character character = gameObject.GetComponent<Enemy>().Character;				
		
				// Touching the ring while jumping ends the jump by setting the status back to
				// None. The collision then still falls through to the Character delegate.
				switch(character.adStatus){
					case Motion.Enemys.EnemyAction.ActionData.Jump:					
						character.adStatus = Motion.Enemys.EnemyAction.ActionData.None;		
						break;
				}
			}			


			Character.DelegateOnCollisionEnter(this, collision);
		}
		
		
		public void FixedUpdate()
		{
			// An enemy that is down no longer drives its Character. IsDown also has side effects,
			// described on it below.
			if(IsDown()) { return; }
			
			Character.DelegateFixedUpdate(this);
		}
		
		public override void Update()
		{
			base.Update();
		}
		
		public override void Damage(int damage)
		{
			base.Damage(damage);
			
			// Freezing every position axis and rotation pins the downed body in place. Owl
			// characters are first set to a height of 1.6.
			if (IsDown())
			{
				DestroyHPBar();
				State.Instance.DownEnemy(this);

				switch (Character.Id)
				{
				case Config.Character.Owl1:
				case Config.Character.Owl2:
					Vector3 position = gameObject.transform.position;
					gameObject.transform.position = new Vector3(position.x, 1.6f, position.z);
					break;
				}

				Rigidbody _rigidbody = gameObject.GetComponent<Rigidbody>();
				_rigidbody.constraints =
				(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation);
			}
		}
		
		public void StruckMajarSkill(int damage, Wrestler wrestler)
		{
			Damage(damage);

			// If this damage downs the enemy, the major-skill camera move is skipped. The State is
			// resumed at once, because no landing will follow.
			if (IsDown())
			{
				State.Instance.Resume();
				State.Instance.EnabledTimer = true;
				State.Instance.PlayerSkillAnimation(false);
				return;
			}
			
			GameCamera cameraScript = Camera.main.GetComponent<GameCamera>();
			cameraScript.SwitchMajarSkillPosition(this, wrestler);
		}
		
		public void ShootUpEnemy()
		{
			// Only rotation stays frozen, so the enemy can now move vertically under gravity and
			// the impulse.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			transform.Translate(new Vector3(0, 1.5f, 0));
			Rigidbody _rigidbody = GetComponent<Rigidbody>();
			_rigidbody.useGravity = true;
			// The upward impulse is 325 for the Muttan, SmallWonder, BallinFuzz and WildThunder
			// group and 600 for the Kuma, CrazyFoot and BlackMask group. Any other Id returns
			// before the camera shake and before the flag is set, so it never enters the ceiling
			// and landing sequence.
			switch(Character.Id)
			{
			case Config.Character.Muttan:
			case Config.Character.SmallWonder:
			case Config.Character.BallinFuzz:
			case Config.Character.WildThunder:
						_rigidbody.AddForce(new Vector3(0, 325, 0), ForceMode.Impulse); break;
			case Config.Character.Kuma :
			case Config.Character.CrazyFoot:
			case Config.Character.BlackMask:
						_rigidbody.AddForce(new Vector3(0, 600, 0), ForceMode.Impulse); break;
			default : return;
			}
			iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0.1f), "time", 0.25f));
			
			HasStruckMajarSkill = true;
		}

		private void StruckCeiling()
		{
			Rigidbody _rigidbody = GetComponent<Rigidbody>();
			transform.FindChild("PSObject/GroundExplosion").gameObject.SetActive(true);
			// The shake amount is 1 here and 0.1 at the launch. Characters outside the two groups
			// get the effect but no downward push.
			iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("amount", new Vector3(1f, 1f, 1f), "time", 0.25f));

			switch(Character.Id)
			{
				case Config.Character.Muttan:
				case Config.Character.SmallWonder:
				case Config.Character.BallinFuzz:
				case Config.Character.WildThunder:
					_rigidbody.AddForce(new Vector3(0, -200, 0), ForceMode.Impulse); break;
				case Config.Character.Kuma :
				case Config.Character.CrazyFoot:
				case Config.Character.BlackMask:
					_rigidbody.AddForce(new Vector3(0, -300, 0), ForceMode.Impulse); break;
				default : return;
			}
			
		}
		
		private void LandingMat()
		{
			// The Y freeze brings the enemy back to ring movement. The height is then snapped to
			// 1.3 or 1.8 by group. Ids outside the groups return before the State is resumed.
			GetComponent<Rigidbody>().constraints = (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation);
			HasStruckMajarSkill = false;
			transform.FindChild("PSObject/GroundExplosion").gameObject.SetActive(true);
			switch(Character.Id)
			{
				case Config.Character.Muttan:
				case Config.Character.SmallWonder:
				case Config.Character.BallinFuzz:
				case Config.Character.WildThunder:
					transform.position = new Vector3(transform.position.x, 1.3f, transform.position.z); break;
				case Config.Character.Kuma :
				case Config.Character.CrazyFoot:
				case Config.Character.BlackMask:
					transform.position = new Vector3(transform.position.x, 1.8f, transform.position.z); break;
				default : return;
			}

			State.Instance.Resume();
			State.Instance.EnabledTimer = true;
			State.Instance.PlayerSkillAnimation(false);
		}
		
		public void StruckMinorSkill(int damage)
		{
			Damage(damage);
			
			GameCamera cameraScript = Camera.main.GetComponent<GameCamera>();
			// The camera only switches when it is at its default position, so back-to-back minor
			// hits do not restart the camera move.
			if(cameraScript.IsDefaultPosition()) cameraScript.SwitchMinorSkillPosition(this);
		}
		
		public void Recharge()
		{
			PassedTime = 0;
			ChargingState = ChargeState.Rest;
			
			Animation.chargeStop(gameObject);
		}
		
		public bool IsChargeRest(){ return ChargingState == ChargeState.Rest; }
		public bool IsCharging(){ return ChargingState == ChargeState.Charging; }
		public bool IsInvokingSkill(){ return ChargingState == ChargeState.Invoking; }
		
		private void Hit(Collision collision)
		{
			Player player = collision.gameObject.GetComponent<Player>();
			// When the player is already down, only State.DownPlayer runs; no contact effects or
			// sound follow.
			if(player.IsDown())
			{
				State.Instance.DownPlayer(this);
				return;
			}
			
			// The reaction depends on the enemy's current action status. Charging keeps charging.
			// Skill applies the skill hit and stops the charge, but only while the skill is
			// active. Attack damages the player. Down does nothing, and any other status still
			// applies an active skill's hit.
			switch(Character.adStatus)
			{
			case Wrestlers.Motion.Enemys.EnemyAction.ActionData.Charging :
				Character.charge(this);
				break;
			case Wrestlers.Motion.Enemys.EnemyAction.ActionData.Skill:
				if(Character.IsSkillInvoked)
				{
					Character.Hit(this, player);
					Character.chargeStop(this);
				}
				break;
			case Wrestlers.Motion.Enemys.EnemyAction.ActionData.Attack:
				// A player in fever takes no attack damage, and this return also skips the sound
				// below.
				if(player.Speed.IsFever ()) { return; }
				player.playerSpeedAdjustment();
				player.Damage(Character.EnemyAttackDamage);
				break;
			case Wrestlers.Motion.Enemys.EnemyAction.ActionData.Down:
				break;
			default :  // 相手の体力を減らしたのにも関わらず to相手がthrowする時　スキルエフェクトを見せる
				if(Character.IsSkillInvoked)
				{
					Character.Hit(this, player);
				}
				break;
			}
			SoundManager.powerDownSound(1);
		
		}
		
		private void Charge(float delta)
		{
			// Charging pauses while IsInvoking() is true or the player's skill animation plays.
			// PassedTime only grows while the Character's skill is not active.
			if(IsInvoking())
			{
				return;
			}

			if(State.Instance.IsInPlayerSkillAnimation)
			{
				return;
			}

			if (!GetComponent<Enemy>().Character.IsSkillInvoked)
			{
				PassedTime += delta;
			}
			// Example: with SkillTimer 10 and ChargeTimer 3, charging starts at PassedTime 7.0
			// (remaining 3), and the skill fires at 10 (remaining 0). StartCharging changes the
			// state before the second check, so both can happen in one call.
			float RemainingTime = Character.SkillTimer - PassedTime;
			if(IsChargeRest() && RemainingTime <= Game.Config.Instance.Game.ChargeTimer) { StartCharging(); }
			if(IsCharging() && RemainingTime <= 0) { InvokeSkill(); }
		}
		
		private void StartCharging()
		{
			ChargingState = ChargeState.Charging;
			
			Animation.charge(gameObject);
		}
		
		private void InvokeSkill()
		{
			// Invoking lasts only until Recharge, which resets the state to Rest and zeroes
			// PassedTime before Character.InvokeSkill runs. Charging toward the next skill starts
			// at once.
			ChargingState = ChargeState.Invoking;
			
			Recharge();
			
			Character.InvokeSkill(this);
		}
		
		private void DestroyHPBar()
		{
			// A child named HPBar must exist; otherwise FindChild returns null and the .gameObject
			// access throws.
			Destroy(transform.FindChild("HPBar").gameObject);
		}
		
		private void ReplaceObstacle()
		{
			// The State resumes before the Id check, so this happens even when an unknown Id skips
			// the replacement.
			if(HasStruckMajarSkill)
			{
				State.Instance.Resume();
				State.Instance.EnabledTimer = true;
			}
			
			string resoucePath = "";
			switch(Character.Id)
			{
			case Config.Character.Muttan:
			case Config.Character.SmallWonder:
			case Config.Character.BallinFuzz:
			case Config.Character.WildThunder:
				resoucePath = "Objects/EnemyHamsterObstacle"; break;
			case Config.Character.Kuma:
			case Config.Character.CrazyFoot:
			case Config.Character.BlackMask:
				resoucePath = "Objects/EnemyBearObstacle"; break;
			case Config.Character.SilverTurtle:
				resoucePath = "Objects/EnemyTurtleObstacle"; break;
			case Config.Character.Owl1:
			case Config.Character.Owl2:
				resoucePath = "Objects/EnemyOwlObstacle"; break;
			default:return;
			}

			// The replacement takes the enemy's position, rotation and both velocities, so its
			// motion carries on seamlessly. The enemy object is then destroyed.
			GameObject obstacle = Instantiate(Resources.Load(resoucePath)) as GameObject;
			obstacle.transform.SetParent(GameObject.Find("BattleObject/Battle").transform);
			obstacle.GetComponent<SpriteRenderer>().sprite = FindSprite("04");
			obstacle.transform.position = transform.position;
			obstacle.transform.rotation = transform.rotation;

			Rigidbody rnew = obstacle.GetComponent<Rigidbody>();
			Rigidbody rnow = GetComponent<Rigidbody>();		

			rnew.velocity = rnow.velocity;
			rnew.angularVelocity = rnow.angularVelocity;

			Destroy(gameObject);
		}
		

		public void OnCollisionExit(Collision collision)
		{
			if(collision.gameObject.name == "Player"){
				_collisionExitEnemy(collision);
			}
		}

		/// <summary>
		/// A downed enemy only shakes. Otherwise the enemy is locked to its height and pushed along
		/// its current velocity, scaled by the player's speed mode: 3 for normal, 4 for fast, 5 for
		/// fever and 2 for anything else. For example, velocity (2,0,1) with a fast player gives an
		/// impulse of (8,0,4).
		/// </summary>
		private void _collisionExitEnemy(Collision col)
		{
			if(IsDown()){
				iTween.ShakeRotation(gameObject, iTween.Hash("z", 30, "time", 0.3f));
			}
			else{
				Rigidbody me = gameObject.GetComponent<Rigidbody>();
				me.constraints = (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation);

				Player player = col.gameObject.GetComponent<Player>();
				if(player.Speed.IsNormal())
				{
					me.rigidbody.AddForce(me.velocity * 3, ForceMode.Impulse);
				}
				else if(player.Speed.IsFast())
				{
					me.rigidbody.AddForce(me.velocity * 4, ForceMode.Impulse);
					iTween.ShakeRotation(gameObject, iTween.Hash("z", 30, "time", 0.3f));
				}
				else if(player.Speed.IsFever())
				{
					me.rigidbody.AddForce(me.velocity * 5, ForceMode.Impulse);
					iTween.ShakeRotation(gameObject, iTween.Hash("z", 120, "time", 0.3f));
				}
				else
				{
					me.rigidbody.AddForce(me.velocity * 2, ForceMode.Impulse);
				}
				
				// After 0.1 seconds, _exitClear may release the Y lock set above.
				Invoke("_exitClear", 0.1f);
			}
		}
		private void _exitClear()
		{
			Rigidbody rigit = gameObject.GetComponent<Rigidbody>();
			// Only owls get their Y freeze released, leaving just rotation frozen. Other
			// characters stay locked to their height.
			switch (Character.Id)
			{
				case Config.Character.Owl1:
				case Config.Character.Owl2:
					rigit.constraints =
				RigidbodyConstraints.FreezeRotation;
				break;

			}

		}
		
		public override bool IsDown()
		{
			// The enemy is down once damage reaches max HP; for example, a _MaxHp of 100 with
			// DamageAmount 100 gives 0. The Down action is requested only while the status is not
			// yet Down. The face change, however, runs on every call that finds the enemy down,
			// including each physics step.
			if (_MaxHp - DamageAmount <= 0)
			{
				if (gameObject.GetComponent<Enemy>().Character.adStatus != Wrestlers.Motion.Enemys.EnemyAction.ActionData.Down)
				{
					GameObject[] gos = { gameObject };
					gameObject.GetComponent<Motion.Enemys.EnemyAction>().play(Wrestlers.Motion.Enemys.EnemyAction.ActionData.Down, gos);
				}
				
			Animation.faceChange(BattleAnime.Const.CHARACTER_FACE_LOSE_MOTION, gameObject);
				return true;
			}
			return false;
		}
	}
}
