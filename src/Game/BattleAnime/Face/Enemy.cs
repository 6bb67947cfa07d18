using UnityEngine;

namespace Game.BattleAnime.Face {
	/// <summary>
	/// This is the enemy-side face handler. Each expression forwards to the parameterless Base
	/// overloads.
	/// </summary>
	public class Enemy : Base {
		///<summary>
		///Game.BattleAnime.Manager > Face > Main(Player | Enemy)から呼ばれる
		///<summary>
		public Enemy() {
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
		/// ためてる時の表情変化
		/// </summary>
		public override void charge() {
			base.charge();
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
