/*
 * Supplies one character's battle faces: Awake loads every sprite in
 * Resources/Characters/chara0102 and files a sprite name under each of the base class's six state
 * keys. The names differ only in the middle pair, 01 to 06, in the order added, and the state
 * methods all defer to their base versions.
 */
using UnityEngine;

// chara01_02

namespace Game.BattleAnime.Face.Characters {
	public class SmallWonder : Base {
		///<summary>
		///チャラ1の表情変化　Game.BattleAnime.Manager > Face > Main(Player | Enemy) > Base(親クラス)から呼ばれる
		///<summary>
		public SmallWonder() {
		}
		/// <summary>
		/// スタート
		/// </summary>
		public override void Awake() {
			sprites = Resources.LoadAll<Sprite>("Characters/chara0102");

			charadict.Add(NORMAL_NAME, "chara_01_01_02");
			charadict.Add(DAMAGE_NAME, "chara_01_02_02");
			charadict.Add(WIN_NAME, "chara_01_03_02");
			charadict.Add(LOSE_NAME, "chara_01_04_02");
			charadict.Add(CHARGE_NAME, "chara_01_05_02");
			charadict.Add(ATTACK_NAME, "chara_01_06_02");
		}

		/// <summary>
		/// Init and PlayerSetting are empty, so neither the colour, the avatar nor the player name
		/// affects this character.
		/// </summary>
		public override void Init(int SelectedPlayerColor = 1, int AvatarId = 0) {

		}
		public override void PlayerSetting(string name) {

		}

		public override void normal(GameObject go) {
			base.normal(go);
		}

		public override void attack(GameObject go) {
			base.attack(go);
		}

		public override void damage(GameObject go) {
			base.damage(go);
		}

		public override void charge(GameObject go) {
			base.charge(go);
		}

		public override void win(GameObject go) {
			base.win(go);
		}

		public override void lose(GameObject go) {
			base.lose(go);
		}
	}
}
