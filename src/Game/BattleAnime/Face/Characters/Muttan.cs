/*
 * Supplies the face sprites and expression names for one character and hands each expression call
 * to the base class. Setup comes from Awake in single play, or from Init or PlayerSetting, and
 * both of those call ColorSetting to load one of six colour sprite sheets and register six
 * expression names. Each expression override checks the play mode. In multiplayer it uses the
 * joined player's status when PlayerSetting has stored one, and otherwise falls back to the
 * overload that takes only the object.
 */
using System.Collections.Generic;
using UnityEngine;

//Chara 01
namespace Game.BattleAnime.Face.Characters {
	public class Muttan : Base {
		///<summary>
		///チャラ1の表情変化　Game.BattleAnime.Manager > Face > Main(Player | Enemy) > Base(親クラス)から呼ばれる
		///<summary>
		public Muttan() {
		}
		/// <summary>
		/// スタート
		/// </summary>
		public override void Awake() {
			// In multiplayer Awake sets nothing, so AvatarId comes from Init and Character comes
			// from normal.
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				return;
			}
			AvatarId = (int)Game.SaveData.Progress.MuttanEquipAvatar;
			Character = Config.Character.Muttan;
		}

		/// <summary>
		/// The AvatarId parameter hides the member of the same name, which is why the assignment
		/// needs this.
		/// </summary>
		public override void Init(int SelectedPlayerColor = 1, int AvatarId = 0) {
			ColorSetting(SelectedPlayerColor);
			this.AvatarId = AvatarId;
		}

		public override void PlayerSetting(string name) {
			Dictionary<string, Game.MultiPlayer.Status> stat = Game.Battle.State.Instance.MultiJoinPlayerStatus;
			// The dictionary indexer throws KeyNotFoundException when name has not joined. The
			// stored multi_status decides which base overload the expression methods below call.
			multi_status = stat[name];
			ColorSetting(multi_status.color);
		}

		public void ColorSetting(int SelectedPlayerColor) {
			int color = SelectedPlayerColor;

			_spriteSetting(color);
			// Every colour registers the same six sprite names, so only the loaded sheet differs
			// between colours.
			charadict.Add(NORMAL_NAME, "chara_01_01_01");
			charadict.Add(DAMAGE_NAME, "chara_01_02_01");
			charadict.Add(WIN_NAME, "chara_01_03_01");
			charadict.Add(LOSE_NAME, "chara_01_04_01");
			charadict.Add(CHARGE_NAME, "chara_01_05_01");
			charadict.Add(ATTACK_NAME, "chara_01_06_01");
		}

		//スプライト登録
		private void _spriteSetting(int color) {
			// Only colours 1 to 6 load a sheet. Any other value leaves sprites as it was before
			// the call.
			switch (color) {
				case 1:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010101");
					break;
				case 2:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010102");
					break;
				case 3:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010103");
					break;
				case 4:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010104");
					break;
				case 5:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010105");
					break;
				case 6:
					sprites = Resources.LoadAll<Sprite>("Characters/chara010106");
					break;
			}
		}

		public override void normal(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.normal(multi_status, go);
				}
				else {
					// With no stored status, the character is read from the PlayerMulti component
					// on go, so go must carry one. The int characterId is cast straight to
					// Config.Character.
					Character = (Config.Character)go.gameObject.GetComponent<Game.Battle.Wrestlers.PlayerMulti>().status.characterId;
					base.normal(go);
				}
			}
			else {
				base.normal(go);
			}
		}

		/// <summary>
		/// This and the remaining expression methods follow the same branching as normal, but they
		/// never update Character.
		/// </summary>
		public override void attack(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.attack(multi_status, go);
				}
				else {
					base.attack(go);
				}
			}
			else {
				base.attack(go);
			}
		}

		public override void damage(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.damage(multi_status, go);
				}
				else {
					base.damage(go);
				}
			}
			else {
				base.damage(go);
			}
		}

		public override void charge(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.charge(multi_status, go);
				}
				else {
					base.charge(go);
				}
			}
			else {
				base.charge(go);
			}
		}

		public override void win(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.win(multi_status, go);
				}
				else {
					base.win(go);
				}
			}
			else {
				base.win(go);
			}
		}

		public override void lose(GameObject go) {
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				if (multi_status != null) {
					base.lose(multi_status, go);
				}
				else {
					base.lose(go);
				}
			}
			else {
				base.lose(go);
			}
		}
	}
}
