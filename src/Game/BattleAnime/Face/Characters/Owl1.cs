/*
 * Supplies one character's battle faces: Awake loads every sprite in
 * Resources/Characters/chara0401 and files, under the base class's six state keys, the sprite name
 * for normal, damage, win, lose, charge and attack. The six state methods only pass through to
 * their base versions.
 */
using UnityEngine;

// chara_chara04_01

namespace Game.BattleAnime.Face.Characters {
	public class Owl1 : Base {
		///<summary>
		///チャラ1の表情変化　Game.BattleAnime.Manager > Face > Main(Player | Enemy) > Base(親クラス)から呼ばれる
		///<summary>
		public Owl1() {
		}

		/// <summary>
		/// スタート
		/// </summary>
		public override void Awake() {
			sprites = Resources.LoadAll<Sprite>("Characters/chara0401");

			charadict.Add(NORMAL_NAME, "chara_04_01_01");
			charadict.Add(DAMAGE_NAME, "chara_04_02_01");
			charadict.Add(WIN_NAME, "chara_04_03_01");
			charadict.Add(LOSE_NAME, "chara_04_04_01");
			charadict.Add(CHARGE_NAME, "chara_04_05_01");
			charadict.Add(ATTACK_NAME, "chara_04_06_01");

		}

		/// <summary>
		/// Both setup hooks are empty, so the colour, avatar and name passed in change nothing for
		/// this character.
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
