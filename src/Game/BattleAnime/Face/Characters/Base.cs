/*
 * Face base class that shows a character's expression by swapping the sprite on a SpriteRenderer.
 * Subclasses fill sprites with a sheet and charadict with a map from face name to sprite name,
 * before any face method is called. Each face method has two overloads. The GameObject overload is
 * the single-play path and uses the Character and AvatarId fields. The Status overload is the
 * multi-play path and uses status.characterId and status.avator. Both paths use change to find the
 * sprite by name and assign it. _avatarChange then updates the avatar overlay, but only on
 * recognised objects and only for Muttan or BuBu.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.MultiPlayer;

namespace Game.BattleAnime.Face.Characters
{
	public abstract class Base : MonoBehaviour
	{
		/// <summary>
		/// These strings are the keys of charadict. An avatar update also happens only when one of
		/// them equals a MotionParam member name, because _avatarChange compares the two by
		/// ToString.
		/// </summary>
		public const string ATTACK_NAME = "attack";
		public const string NORMAL_NAME = "normal";
		public const string DAMAGE_NAME = "damage";
		public const string CHARGE_NAME = "charge";
		public const string WIN_NAME = "win";
		public const string LOSE_NAME = "lose";
		/// <summary>
		/// Must be assigned by a subclass before change runs, because iterating a null array
		/// throws.
		/// </summary>
		protected Sprite[] sprites;
		
		/// <summary>
		/// Set from the joined-player table by a subclass's PlayerSetting; it stays null otherwise.
		/// </summary>
		protected Game.MultiPlayer.Status multi_status;
		
		/// <summary>
		/// In the single-play path this is cast to AvatarState.Param for Muttan, or to
		/// AvatarState.BubuParam for BuBu.
		/// </summary>
		protected int AvatarId;
		protected Config.Character Character;
		protected Game.Battle.Wrestlers.PlayerMulti PlayerMulti;
		
		/// <summary>
		/// Subclasses that have color variants use the color here to choose a sprite sheet.
		/// </summary>
		public abstract void Init(int SelectedPlayerColor = 1, int AvatarId = 0);
		public abstract void PlayerSetting (string name);
		/// <summary>
		/// Instance field, so every face component keeps its own map.
		/// </summary>
		protected Dictionary<string, string> charadict = new Dictionary<string, string>();
		
		public virtual void Awake ()
		{
		}
		
		//アニメーション待機
		public virtual void normal(GameObject go)
		{
			change(go, NORMAL_NAME);
		}
		
		//アニメーション待機
		public virtual void normal(Status status, GameObject go)
		{
			change(status, go, NORMAL_NAME);
		}
		
		//アニメーション待機（ダメージ）
		public virtual void damage(GameObject go)
		{
			change(go, DAMAGE_NAME);
		}
		
		//アニメーション待機（ダメージ）
		public virtual void damage(Status status, GameObject go)
		{
			change(status, go, DAMAGE_NAME);
		}
		
		//アニメーション待機（対人攻撃）
		public virtual void attack(GameObject go)
		{
			change(go, ATTACK_NAME);
		}
		
		//アニメーション待機（対人攻撃）
		public virtual void attack(Status status, GameObject go)
		{
			change(status, go, ATTACK_NAME);
		}
		
		//アニメーション待機（勝利）
		public virtual void win(GameObject go)
		{
			change(go, WIN_NAME);
		}
		
		//アニメーション待機（勝利）
		public virtual void win(Status status, GameObject go)
		{
			change(status, go, WIN_NAME);
		}
		
		//アニメーション待機（敗北）
		public virtual void lose(GameObject go)
		{
			change(go, LOSE_NAME);
		}
		
		//アニメーション待機（敗北）
		public virtual void lose(Status status , GameObject go)
		{
			change(status, go, LOSE_NAME);
		}
		
		//アニメーション待機（チャージ）
		public virtual void charge(GameObject go)
		{
			change(go, CHARGE_NAME);
		}
		
		//アニメーション待機（チャージ）
		public virtual void charge(Status status, GameObject go)
		{
			change(status, go, CHARGE_NAME);
		}	

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException if the subclass never added this face
		/// name. If no sprite has the mapped name, nothing changes. For example, "damage" on Kuma
		/// looks up "chara_02_02_01" and scans the whole sheet for it.
		/// </summary>
		protected void change (GameObject go, string name)
		{
			string spriteName = charadict[name];
			foreach(Sprite s in sprites)
			{
				if(s.name == spriteName)
				{
					var spriteRenderer = go.GetComponent<SpriteRenderer>();
					// Only this single-play variant re-enables the renderer; the Status variant
					// below leaves the renderer's enabled state as it is.
					spriteRenderer.enabled = true;
					spriteRenderer.sprite = s;
					
					_avatarChange(go, name);
				}
			}
		}
		
		protected void change (Status status, GameObject go, string name)
		{
			string spriteName = charadict[name];
			
			foreach(Sprite s in sprites)
			{
				if(s.name == spriteName)
				{
					SpriteRenderer spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = s;
					_avatarChange(status, go, name);
				}
			}
		}
		
		private void _avatarChange(GameObject go, string name)
		{
			// Only objects named HostMuttan, CharacterImage or SubPlayer, or tagged PlayerTag, get
			// the avatar update; any other object returns here.
			switch(go.name)
			{
				case "HostMuttan":
				break;
				
				case "CharacterImage":
				break;
				
				case "SubPlayer":
				break;
				
				default:
				if(go.CompareTag("PlayerTag") == true){break;}
				return;
			}
			
			// Recognised objects must have a child named AvatarObject, or the gameObject access
			// throws.
			var avatarObj = go.transform.FindChild("AvatarObject").gameObject;
			// Enum member names are unique, so at most one MotionParam matches the face name.
			Game.Battle.Avatar.Items.Const.MotionParam[] items = System.Enum.GetValues(typeof(Game.Battle.Avatar.Items.Const.MotionParam)) as Game.Battle.Avatar.Items.Const.MotionParam[];
            foreach(Game.Battle.Avatar.Items.Const.MotionParam mp in items)
			{
				if(mp.ToString() == name)
				{
					// Only Muttan and BuBu have avatar overlays; any other Character value skips
					// the update.
					switch(Character)
					{
						case Config.Character.Muttan:
						_avatarChangeMuttan(go, avatarObj, mp);
						break;
						
						case Config.Character.BuBu:
						_avatarChangeBubu(go, avatarObj, mp);
						break;
					}
				}
			}	
		}
		
		private void _avatarChange(Status status, GameObject go, string name)
		{
			// The multi-play variant accepts a different set of names: Player, HostMuttan,
			// CharacterImage and CharacterImageSmall. It does no tag check.
			switch(go.name)
			{
				case "Player":
				break;
				
				case "HostMuttan":
				break;
				
				case "CharacterImage":
				break;
				
				case "CharacterImageSmall":
				break;
				
				default: return;
			}
			
			var avatarObj = go.transform.FindChild("AvatarObject").gameObject;
			Game.Battle.Avatar.Items.Const.MotionParam[] items = System.Enum.GetValues(typeof(Game.Battle.Avatar.Items.Const.MotionParam)) as Game.Battle.Avatar.Items.Const.MotionParam[];
            foreach(Game.Battle.Avatar.Items.Const.MotionParam mp in items)
			{
				if(mp.ToString() == name)
				{
					// Here the character comes from the player's status, not from the Character
					// field.
					switch((Config.Character)status.characterId)
					{
						case Config.Character.Muttan:
						_avatarChangeMuttan(status, go, avatarObj, mp);
						break;
						
						case Config.Character.BuBu:
						_avatarChangeBubu(status, go, avatarObj, mp);
						break;
					}
				}
			}	
		}
		
		
		private void _avatarChangeMuttan(GameObject go, GameObject avatarObj, Game.Battle.Avatar.Items.Const.MotionParam mp)
		{
			// The stored integer id is reinterpreted as the Muttan avatar enum.
			AvatarState.Param param = (AvatarState.Param)AvatarId;
			go.GetComponent<Game.Battle.Avatar.Main>().change(avatarObj, param, mp);
		}
		
		private void _avatarChangeMuttan(Status status, GameObject go, GameObject avatarObj, Game.Battle.Avatar.Items.Const.MotionParam mp)
		{
			// Multi play takes the avatar id from the joined player's status.
			go.GetComponent<Game.Battle.Avatar.Main>().change(avatarObj, (AvatarState.Param)status.avator, mp);
		}
		
		private void _avatarChangeBubu(GameObject go, GameObject avatarObj, Game.Battle.Avatar.Items.Const.MotionParam mp)
		{
			AvatarState.BubuParam param = (AvatarState.BubuParam)AvatarId;
			go.GetComponent<Game.Battle.Avatar.Main>().change(avatarObj, param, mp);
		}
		
		private void _avatarChangeBubu(Status status, GameObject go, GameObject avatarObj ,Game.Battle.Avatar.Items.Const.MotionParam mp)
		{
			go.GetComponent<Game.Battle.Avatar.Main>().change(avatarObj, (AvatarState.BubuParam)status.avator, mp);
		}
	}
}
