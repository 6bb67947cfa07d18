/*
 * Shared base for the battle animation scripts, which turns battle events into particle effects
 * and character face changes. The particle helpers first instantiate the particle prefab at the
 * collision point reported by the Manager, then switch on one named child inside it. Other helpers
 * switch on named children under a wrestler's particle holder or its Tech object. checkCharacterId
 * picks the face component for a wrestler, and getCharaVoiceId picks a voice number. Subclasses
 * must set BattleAnimeManager, and EnemyObj or PlayerObj, before calling these helpers, because
 * each helper reads those fields directly.
 */
using UnityEngine;

namespace Game.BattleAnime
{
	public abstract class Base : MonoBehaviour
	{
		/// <summary>
		/// The character enum name is appended to this prefix to build a type name, for example
		/// BuBu gives "Game.BattleAnime.Face.Characters.BuBu".
		/// </summary>
		protected const string CLASS_NAME = "Game.BattleAnime.Face.Characters.";
		// Particle使う用
		protected GameObject go;
		protected GameObject BattleAnimeManager;
		protected Manager AnimeManagerClass;
		protected Game.BattleAnime.Face.Characters.Base FaceClass;
		
		protected GameObject PlayerObj;
		protected GameObject EnemyObj;
		protected int AvatarId;
		
		/// <summary>
		/// Each call replaces the go field with a new instance, so _destroyPS only schedules the
		/// most recent particle object for removal.
		/// </summary>
		protected void _initParticle()
		{
			var pos = BattleAnimeManager.GetComponent<Manager>().getCollisionPosition();
			// The same constant serves as the Resources path and as the new instance's name.
			go = Instantiate(Resources.Load(Const.PREFAB_PARTICLE_NAME)) as GameObject;
			go.name = Const.PREFAB_PARTICLE_NAME;
			go.transform.position = pos;
			// The instance is parented to the root of this object's hierarchy, not to this object.
			go.transform.parent = gameObject.transform.root;
		}
		
		protected void _destroyPS()
		{
			if(go)
			{
				// The 2 second delay lets the effect play before it is destroyed.
				Destroy(go, 2.0f);
			}
		}
		
		//ジャンプパーティクル
		protected void jumpParticle ()
		{
			// The child must exist in the prefab, or FindChild returns null and the next member
			// access throws.
			_initParticle();
			go.transform.FindChild(Const.JUMP_MOTION_PARTICLE_NAME).gameObject.SetActive (true);
		}
		
		//ダウンパーティクル
		protected void getDownParticle()
		{
			_initParticle();
			go.transform.FindChild(Const.GET_DOWN_MOTION_PARTICLE_NAME).gameObject.SetActive (true);
		}
		
		protected void playerMotionDamage()
		{
			// Switches on the damage particle under EnemyObj's PSObject holder, so EnemyObj must
			// already be assigned.
			EnemyObj.transform.FindChild(Const.PARTICLE_OBJECT_NAME).transform.FindChild(Const.ENEMY_DAMAGE_PARTICLE_NAME).gameObject.SetActive(true);
		}
		
		// Particle起動後、指定したスピード技が機能する
		protected void particleStart(string name, bool flag)
		{
			_initParticle();
			go.transform.FindChild(name).gameObject.SetActive(flag);
		}
		
		protected void enemyMotionDamage()
		{
		}
		
		/// <summary>
		/// The go parameter hides the go field, so this acts on the object passed in, not on the
		/// last spawned prefab.
		/// </summary>
		protected void viewParticle(GameObject go, string name, bool flag)
		{
			go.transform.FindChild(Const.PARTICLE_OBJECT_NAME).transform.FindChild(name).gameObject.SetActive(flag);
		}
		
		protected void playerParticle(string name, bool flag)
		{
			var player = BattleAnimeManager.GetComponent<Manager>().getPlayerObject();
			player.transform.FindChild(Const.PARTICLE_OBJECT_NAME).transform.FindChild(name).gameObject.SetActive(flag);
		}
		
		protected void enemyParticle(string name, bool flag)
		{
			var enemy = BattleAnimeManager.GetComponent<Manager>().getEnemyObject();
			enemy.transform.FindChild(Const.PARTICLE_OBJECT_NAME).transform.FindChild(name).gameObject.SetActive(flag);
		}

		//プレイヤースピード技を３D化したもの
		protected void speedAnimation(string name, bool flag)
		{
			// Expects a child named "Tech" under PlayerObj that holds one object per speed
			// technique name.
			PlayerObj.transform.FindChild("Tech").transform.FindChild(name).gameObject.SetActive(flag);
		}

		/// <summary>
		/// FaceClass stays as it was if the GetComponent lookup finds no component, because the
		/// "as" cast then yields null. Single play reads the id from the Wrestler component, and
		/// every other mode reads it from PlayerMulti's status. The Muttan default is always
		/// overwritten by one of the two branches.
		/// </summary>
		protected void checkCharacterId(GameObject go)
		{
			Config.Character id = Config.Character.Muttan;
			switch(GlobalState.Instance.PlayMode)
			{
				case GlobalState.SINGLE_PLAY: // シングル
				id = go.GetComponent<Game.Battle.Wrestlers.Wrestler>().Character.Id;
				// Type.GetType with a namespace-qualified name looks only in the calling assembly
				// and the core library, so each face class must live in this assembly.
				FaceClass = go.GetComponent(System.Type.GetType(CLASS_NAME + id.ToString())) as Face.Characters.Base;
				break;
				
				default: // マルチ
				id = (Config.Character)go.GetComponent<Game.Battle.Wrestlers.PlayerMulti>().status.characterId;
				FaceClass = go.GetComponent(System.Type.GetType(CLASS_NAME + id.ToString())) as Face.Characters.Base;
				break;
			}
		}

		//キャラからキャラのイメージ変更
		protected int getCharaVoiceId(GameObject go)
		{
			// Reads the Wrestler component, so this lookup needs a single-play wrestler object.
			var id = go.GetComponent<Game.Battle.Wrestlers.Wrestler>().Character.Id;
			
			// For example, Kuma, CrazyFoot and BlackMask all map to voice 3, and any character not
			// listed, including Muttan, maps to 1.
			switch(id)
			{
				case Config.Character.SmallWonder:
				case Config.Character.BallinFuzz:
				case Config.Character.WildThunder:
				return 2;
				
				case Config.Character.Kuma:
				case Config.Character.CrazyFoot:
				case Config.Character.BlackMask:
				return 3;
				
				case Config.Character.SilverTurtle:
				return 4;
				
				case Config.Character.Owl1:
				case Config.Character.Owl2:
				return 5;
				
				case Config.Character.BuBu:
				return 6;
				
				default: // ムッタン
				return 1;
			}
		}
	}
}
