/*
 * Casts an enemy's skill. play picks the Enemy-tagged object from its array and casts the skill at
 * once. After that, FixedUpdate casts it again on every physics step while that enemy's adStatus
 * stays Skill, and only during battle.
 */
using UnityEngine;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Skill : Base, IAction {
		public Skill() : base() {}

		// 共通クラス以外の生成メソッド
		public void FixedUpdate() {
			if(!_checkInstance())
				return;

			switch(enemy.Character.adStatus) {
				case EnemyAction.ActionData.Skill:
					_skill();
					break;
			}
		}

		// 共通メソッドオーバーライド
		public void play(GameObject[] gos) {
			// スキルで使用するクラスのインスタンス化を行う
			foreach(GameObject go in gos) {
				switch(go.name) {
					default:
						// When the array holds several Enemy-tagged objects, the last one wins.
						if(go.CompareTag("Enemy")) {
							enemy = go.GetComponent<Enemy>();
						}
						break;
				}
			}

			// 個別クラスごとの処理
			if(enemy != null) {
				_skill();
			} else {
				return;
			}
		}

		// インスタンス確認
		private bool _checkInstance() {
			if(enemy == null)
				return false;

			return true;
		}

		// エネミー: スキル発動
		private void _skill() {
			if(State.Instance.IsInBattle) {
				enemy.Character.InvokeSkill(enemy);
			}
		}
	}
}
