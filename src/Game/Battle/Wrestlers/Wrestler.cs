/*
 * Shared base for player and enemy wrestlers. Awake creates an HP bar and a shadow from prefabs
 * and clears the scene's TimeDeleteQueue. Health is stored as accumulated DamageAmount, kept
 * between 0 and _MaxHp by Damage and Recover, and HP is _MaxHp minus that amount.
 * InitializeWithCharacter must run before health is meaningful, because it sets Character and then
 * reads MaxHp from it. Each frame the shadow is placed under the wrestler only when the camera
 * sits at its default position; otherwise it is moved to the origin.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Game.Battle.Wrestlers.Characters;
using Game.Battle.TheRing;
using Game.BattleAnime.Player;
using Game.BattleAnime;

namespace Game.Battle.Wrestlers
{
    public abstract class Wrestler:Game2D
    {
		protected Wrestler(){
			
		}
			
		public Character Character {
			get;
			protected set;
		}

		/// <summary>
		/// Anchor child named HPBarPos; the HP bar is spawned at its position.
		/// </summary>
		[SerializeField] protected GameObject HPBarPos;

		/// <summary>
		/// The HP child of the bar, whose x scale ReloadHPGauge sets to the fraction of HP left.
		/// </summary>
		[SerializeField] protected GameObject HPBarGauge;
		protected GameObject hpBar;

		/// <summary>
		/// Prefab cloned once for every damage number shown.
		/// </summary>
		public GameObject LiveLabelObject;
		/// <summary>
		/// Separate object, not a child, so it is positioned in Update and destroyed explicitly in
		/// OnDestroy.
		/// </summary>
		public GameObject Shadow;

		protected TimeDeleteQueue timeDeleteQueue;

		/// <summary>
		/// Total damage taken; Damage caps it at _MaxHp, Recover floors it at 0, and the network
		/// serializer overwrites it on readers.
		/// </summary>
		protected int DamageAmount;

		/// <summary>
		/// Zero until settingMaxHp runs, and while zero IsDown reports true.
		/// </summary>
		protected int _MaxHp;
		/// <summary>
		/// The shadow is shown only while Camera.main is at this exact position.
		/// </summary>
		private Vector3 camPosDefault = new Vector3( 0.0f, 13.59f, -3.6f );
		private Vector3 hiddenPos = new Vector3(0.0f, 0.0f, 0.0f);

		public override void Awake()
        {
			base.Awake();

			InitializeHPBar();
            InitializeShadow();

			Character = null;
			// The name label stays only in multi battles.
			if ( !State.Instance.IsInMultiBattle ) {
				transform.FindChild ("HPBar/Name").gameObject.SetActive (false);
			}


			// A TimeDeleteQueue must exist in the scene, or Clear throws a NullReferenceException.
			timeDeleteQueue = GameObject.FindObjectOfType<TimeDeleteQueue>();
			timeDeleteQueue.Clear ();
        }

		//=================================================================
		//カメラの位置によって 影が動こうとする.
		//=================================================================
		public virtual void Update() {
			if ( Camera.main.transform.position == camPosDefault){
				Vector3 tramsPos = this.transform.position;
				// Shadow size is inversely proportional to height: at y 0.878 the scale is 5, and
				// at y 1.756 it is 2.5.
				float shadowScale = 0.878f / tramsPos.y * 5;
				Vector3 newScale = new Vector3 (shadowScale, shadowScale, 1.0f);
				Shadow.transform.localScale = newScale;    
				tramsPos.z += 0.01f;
				// The shadow is pinned to y 0.878 and nudged 0.01 along z.
				tramsPos.y = 0.878f;
				Shadow.transform.position= tramsPos;
			}else{
				Shadow.transform.position = hiddenPos;
			}
		}

		public virtual void OnDestroy(){
			Destroy ( Shadow );
		}
		
		//=================================================================
		//プレイヤーの初期化
		//=================================================================
		public virtual void InitializeWithCharacter(Character character)
        {
            // Character must be set first because FindSprite and settingMaxHp both read it;
            // resetting damage to 0 gives full HP.
            Character = character;
            DamageAmount = 0;
            GetComponent<SpriteRenderer>().sprite = FindSprite("01");

			settingMaxHp();
			
            ReloadHPGauge();
        }

		//=================================================================
		//キャラクター、
		//=================================================================
		protected Sprite FindSprite(string pattern)
        {
            // Maps the character to a roster number and a position within it; any other character
            // throws.
            int rosterId = 0;
            int characterId = 0;

            switch (Character.Id)
            {
                case Config.Character.Muttan:
                    rosterId = 1;
                    characterId = 1;
                    break;
                case Config.Character.WildThunder:
                    rosterId = 1;
                    characterId = 4;
                    break;
                case Config.Character.BallinFuzz:
                    rosterId = 1;
                    characterId = 3;
                    break;
                case Config.Character.SmallWonder:
                    rosterId = 1;
                    characterId = 2;
                    break;
                case Config.Character.Kuma:
                    rosterId = 2;
                    characterId = 1;
                    break;
                case Config.Character.CrazyFoot:
                    rosterId = 2;
                    characterId = 2;
                    break;
                case Config.Character.BlackMask:
                    rosterId = 2;
                    characterId = 3;
                    break;
                case Config.Character.SilverTurtle:
                    rosterId = 3;
                    characterId = 1;
                    break;
                case Config.Character.Owl1:
                    rosterId = 4;
                    characterId = 1;
                    break;
                case Config.Character.Owl2:
                    rosterId = 4;
                    characterId = 2;
                    break;

                case Config.Character.BuBu:
                    rosterId = 5;
                    characterId = 1;
                    break;

                default:
                    string message = "Character not found: " + Character.Id;
                    throw new ArgumentOutOfRangeException("characterId", message);
            }

            // For example, Kuma gives "Characters/chara0201"; Muttan and BuBu also append the
            // saved player colour as two digits, so colour 3 gives "Characters/chara010103".
            string resourcePath = "Characters/chara" + rosterId.ToString("00") + characterId.ToString("00");
            if (Character.Id == Config.Character.Muttan)
            {
                resourcePath += ((int)SaveData.Progress.SelectedPlayerColor).ToString("D2");
            }
            else if (Character.Id == Config.Character.BuBu)
            {
                resourcePath += ((int)SaveData.Progress.SelectedPlayerColor).ToString("D2");            
            }
            
            // For example, pattern "01" with Kuma gives "chara_02_01_01".
            string spriteName = "chara_" + rosterId.ToString("00") + "_" + pattern + "_" + characterId.ToString("00");
            
            // Loads every sprite at the path and returns the first whose name matches exactly; if
            // none matches, it throws.
            Sprite[] spriteArray = Resources.LoadAll<Sprite>(resourcePath);
            foreach (Sprite sprite in spriteArray)
            {
                if (sprite.name == spriteName)
                {
                    return sprite;
                }
            }

            throw new ArgumentOutOfRangeException("characterId", "Character not found");
        }

		//=================================================================
		//HPBARのインスタンス化
		//=================================================================
		private void InitializeHPBar()
        {
            HPBarPos = transform.FindChild("HPBarPos").gameObject;
            // The bar is spawned at the anchor, parented to the wrestler and renamed HPBar, so
            // later FindChild("HPBar/...") paths resolve.
            hpBar = Instantiate(Resources.Load("UI/HPBar"), HPBarPos.transform.position, Quaternion.identity) as GameObject;
            hpBar.transform.SetParent (transform);
            hpBar.name = "HPBar";
            HPBarGauge = hpBar.transform.FindChild("HP").gameObject;

			// In single play, enemies hide the PlayerBar and the "you" icon, while the player
			// keeps the prefab's defaults.
			if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY) {
				switch (gameObject.tag) {
				case "PlayerTag":
					break;
				case "Enemy":
					transform.FindChild ("HPBar/HP/PlayerBar").gameObject.SetActive(false);
					transform.FindChild ("HPBar/IcnYou").gameObject.SetActive(false);
					break;

				}
			}
        }
		
		//=================================================================
		//SHADOWのインスタンス化
		//=================================================================
		private void InitializeShadow()
        {
            Shadow = Instantiate(Resources.Load("Objects/Shadow"), transform.position, Quaternion.identity) as GameObject;
            // Rotated 90 degrees about x so it lies flat on the ring.
            Shadow.transform.eulerAngles = new Vector3(90, 0, 0);
            Shadow.name = "Shadow";
        }

		//=================================================================
		//ダメージ
		//=================================================================
		public virtual void Damage(int damage)
        {
			// Damage accumulates and is capped, e.g. max 100, amount 95, hit 10 gives 105, which
			// is capped to 100.
			DamageAmount = DamageAmount + damage;

			if ( _MaxHp < DamageAmount ){
				DamageAmount = _MaxHp;
			}
			// Once time has run out, the bar is hidden and no gauge update or number is shown, but
			// the damage has already been counted.
			if(State.Instance.RemainedSeconds() <= 0){
				hpBar.SetActive(false);
				return ;
			}

			ReloadHPGauge();
			ShowDamageNumber(damage);

		}

		private void OnSerializeNetworkView( BitStream stream, NetworkMessageInfo info )
		{
			if ( Debug.isDebugBuild )
			{
				Debug.Log( "OnSerializeNetworkView" );
			}
			int serializedAmount = 0;
			
			// The writer sends DamageAmount and the reader overwrites its own; the gauge isn't
			// reloaded here.
			if ( stream.isWriting )
			{
				serializedAmount = DamageAmount;
				
				stream.Serialize( ref serializedAmount );
			}
			else
			{
				stream.Serialize( ref serializedAmount );
				
				DamageAmount = serializedAmount;
			}
		}

        public void Recover(int amount)
        {
			DamageAmount = DamageAmount - amount;
			
			// Floors at zero, e.g. amount 20 with recovery 30 gives 0.
			if (DamageAmount < 0) {
				DamageAmount = 0;
			} 
			
			ReloadHPGauge ();
        }

		//=================================================================
		//体力０かどうか判定
		//=================================================================
		public virtual bool IsDown()
        {
			// True once accumulated damage reaches _MaxHp.
			return ( _MaxHp - DamageAmount ) <= 0 ;

        }

		//=================================================================
		//現在体力譲許
		//=================================================================
		public int GetHp(){
			// Clamped so HP is never negative.
			if( ( _MaxHp - DamageAmount )  <= 0 ){
				return 0;
			}else{
				return ( _MaxHp - DamageAmount );
			}
		}

		
		//=================================================================
		//ロープ
		//=================================================================
		protected virtual void BouncedOffRope (Collision collision)
		{
			// The sound plays for any collision passed in, before the BoundCube check.
			SoundManager.ropeBoundSound (1);
			
			if (collision.gameObject.name != "BoundCube")
				return;
			Rope rope = collision.gameObject.transform.parent.GetComponent<RubberBand> ().Rope;
			if (!rope.IsRepelling)
				return;
			// A repelling rope adds velocity opposite its pull, scaled by the config ratio.
			Vector3 force = rope.PullPower * -1 * Config.Instance.Rope.MultiplyReturnForceRatio;
			GetComponent<Rigidbody>().velocity += force;
		}
		
		protected void ReloadHPGauge ()
		{

				// Skipped while the gauge hasn't been found yet.
				if (!HPBarGauge) {
						// null object reference.
						return;
				}
				
				Vector3 scale = HPBarGauge.transform.localScale;
				float damageAmount_float = DamageAmount;
				float _maxHp_float = _MaxHp;
				// Remaining fraction, e.g. 30 damage of 120 max gives 0.75.
				scale.x = Mathf.Abs (1.0f - (damageAmount_float / _maxHp_float));
				HPBarGauge.transform.localScale = scale;
		}

		//=================================================================
		//ダメージUI表示.
		//=================================================================
		protected virtual void ShowDamageNumber(int damage)
        {

			HPBarPos = transform.FindChild("HPBarPos").gameObject;
			
			// The label clone is placed at the wrestler's screen position through its panel's
			// localPosition.
			Vector3 screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			GameObject tmpLabelObj = Instantiate(LiveLabelObject, gameObject.transform.position, Quaternion.identity) as GameObject;
			tmpLabelObj.transform.FindChild ("LabelPanel").GetComponent<RectTransform> ().localPosition = screenPos;
			Text damageText = tmpLabelObj.transform.FindChild ("LabelPanel/Label").GetComponent<Text>();
			
			damageText.text = damage.ToString () ;

			Color fontColor = new Color(1,1,1);
			// Wrestlers whose object name contains "Player" get red numbers; all others get white.
			if (this.name.Contains("Player")) {
				fontColor = new Color (1, 0, 0);
			} 
			damageText.color = fontColor;
			
		}

		//=================================================================
		//最大体力取得
		//=================================================================
		public virtual void settingMaxHp ()
		{
			// Character must already be set.
			_MaxHp = Character.MaxHp;
		}
    }
}
