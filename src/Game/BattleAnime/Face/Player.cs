using UnityEngine;

namespace Game.BattleAnime.Face {
	/// <summary>
	/// This is the player-side face handler. It has no charge override, so charge uses whatever
	/// Base does.
	/// </summary>
	public class Player : Base {
		///<summary>
		///Game.BattleAnime.Manager > Face > Main(Player | Enemy)から呼ばれる
		///<summary>

		public Player() {
		}
		/// <summary>
		/// 親クラスのスタート
		/// </summary>
		public override void Awake() {
			base.Awake();
		}

		/// <summary>
		/// 通常時の表情変化
		/// </summary>
		public override void normal() {
			base.normal();
		}

		/// <summary>
		/// ダメージを受けた時の表情変化
		/// </summary>
		public override void damage() {
			base.damage();
		}

		/// <summary>
		/// 攻撃時の表情変化
		/// </summary>
		public override void attack() {
			base.attack();
		}

		/// <summary>
		/// 勝った時の表情変化
		/// </summary>
		public override void win() {
			base.win();
		}

		/// <summary>
		/// 負けた時の表情変化
		/// </summary>
		public override void lose() {
			base.lose();
		}
	}
}
