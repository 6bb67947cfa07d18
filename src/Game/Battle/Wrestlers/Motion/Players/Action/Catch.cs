/*
 * Makes the player hold a chair. play takes the objects named Player and Chair from its array, and
 * only when both are present does it act. It replaces any chair the player already holds with a
 * fresh copy attached to the player, then removes the picked-up chair.
 */
using UnityEngine;
using Game.Battle.TheRing;

namespace Game.Battle.Wrestlers.Motion.Players.Action
{
	public class Catch : Base, IAction {
		public Catch() : base() {}

		// 共通メソッドオーバーライド
		public void play() {
		}

		// 共通メソッドオーバーライド
		public void play(GameObject[] gos) {
			GameObject get_player = null;
			GameObject get_chair = null;

			foreach(GameObject go in gos) {
				switch(go.name) {
					case "Player":
						get_player = go;
						break;

					case "Chair":
						get_chair = go;
						break;

					default:
						break;
				}
			}

			if(get_player != null && get_chair != null) {
				_joint(get_player, get_chair);
			}
		}

		// つかむ(いす抱き着かせ)
		private void _joint(GameObject target, GameObject child) {
			// The search covers all descendants; the player itself is named Player and so is never
			// removed here.
			Transform[] c_trans = target.transform.GetComponentsInChildren<Transform>();

			// 抱き着かせる前にプレイヤーに子供が居るかどうか探す
			foreach(Transform trans in c_trans) {
				switch(trans.gameObject.name) {
					case "Chair":	// 子供が居たら削除
						Destroy(trans.gameObject);
						break;
	
					default:
						break;
				}
			}

			// プレイヤーを親に設定しその子供としていすを生成して抱き着かせる
			string name = child.name;
			// The held copy is untagged, kinematic and has its box collider off, so it moves with
			// the player rather than by physics. It sits 0.5 units toward -x and 0.5 units above
			// the player.
			GameObject chair = Object.Instantiate(Resources.Load("Objects/Chair")) as GameObject;
			chair.name = name;
			chair.tag = "Untagged";
			chair.rigidbody.isKinematic = true;
			chair.GetComponent<BoxCollider>().enabled = false;
			chair.transform.SetParent(target.transform);
			chair.transform.position = new Vector3(target.transform.position.x - 0.5f, target.transform.position.y + 0.5f, target.transform.position.z);
		
			// 取ったいすのオブジェクトを削除
			Destroy(child);
		}
	}
}
