/*
 * Makes an enemy throw the chair it holds at the player. play stores the Player-named object and
 * the Enemy-tagged one. While adStatus is Throw, FixedUpdate adds up fixed steps until a second
 * has passed. It then spawns a loose chair, sends it toward the player and sets adStatus back to
 * None.
 */
using UnityEngine;
using System.Collections;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Throw : Base, IAction {
		private float throw_time;

		public Throw() : base() {}

		// 共通クラス以外の生成メソッド
		public void FixedUpdate() {
			if(!_checkInstance()) {
				return;
			}

			switch(enemy.Character.adStatus) {
				case EnemyAction.ActionData.Throw:
					_throw();
					break;
			}
		}

		// 共通メソッドオーバーライド
		public void play(GameObject[] gos) {
			// 投げつけで使用するクラスのインスタンス化を行う
			foreach(GameObject go in gos) {
				switch(go.name) {
					case "Player":
						player = go.GetComponent<Player>();
						break;
	
					default:
						if(go.CompareTag("Enemy")) {
							enemy = go.GetComponent<Enemy>();
						}
						break;
				}
			}
		} 

		// インスタンス確認
		private bool _checkInstance() {
			if(enemy == null || player == null) {
				return false;
			}

			return true;
		}

		// 投げつけ(生成と移動)
		private void _throw() {
			// This is the wind-up timer: with a 0.02 s fixed step it needs about 50 steps to reach
			// 1. The throw fires on the next step and the timer restarts at zero.
			if(1 <= throw_time) {
				// プレイヤーの位置を取得
				Vector3 playerPosition = player.gameObject.transform.position;
	
				// オブジェクト生成
				obstacle = Object.Instantiate(Resources.Load("Objects/Chair")) as GameObject;
				// The loose copy takes the name of the held Chair child, and that child is
				// destroyed below, so only the thrown chair is left.
				obstacle.name = enemy.gameObject.transform.FindChild("Chair").gameObject.name;
				obstacle.transform.position = enemy.gameObject.transform.position;
				obstacle.transform.SetParent(GameObject.Find("Battle").transform);
	
				// いったんそのまま移動させる
				Object.Destroy(enemy.gameObject.transform.FindChild("Chair").gameObject);
				Hashtable ht = new Hashtable();
				// The target point is read once, so the chair flies to where the player stood at
				// the throw.
				ht.Add("x", playerPosition.x);
				ht.Add("y", playerPosition.y);
				ht.Add("z", playerPosition.z);
				ht.Add("time", 1.0f);
				iTween.MoveTo(obstacle, ht);
				obstacle.GetComponent<Game.Battle.TheRing.Chair>().setEnemyThrow();
	
				// 投げた後の空白時間を付与
				throw_time = 0.0f;
				// Setting None stops FixedUpdate from calling _throw until something sets adStatus
				// to Throw again.
				enemy.Character.adStatus = EnemyAction.ActionData.None;
			} else {
				throw_time += Time.fixedDeltaTime;
			}
		}
	}
}
