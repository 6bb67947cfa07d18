/*
 * Throws the player's held chair at the nearest enemy that is not down. play stores the
 * Player-named object, and _search ranks enemies by distance and keeps the closest. Only then does
 * _throw spawn a loose chair at the player and tween it to that enemy over 1 s. It also removes
 * the held chair and clears the player motion on display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game.Battle.Wrestlers.Motion.Players.Action
{
	public class Throw : Base, IAction {
		private GameObject playerObj;
		private GameObject ObstacleObj;
		private GameObject TargetEnemyObj;

		public Throw() : base() {}

		// 共通メソッドオーバーライド
		public void play() {}

		// 共通メソッドオーバーライド
		public void play(GameObject[] gos) {
			if(!_setting(gos)) {
				return;
			}

			if(_search()) {
				_throw();
			}
		}

		/// <summary>
		/// playerObj is a field, so a value set by an earlier call remains when the array holds no
		/// Player.
		/// </summary>
		private bool _setting(GameObject[] gos) {
			foreach(GameObject go in gos) {
				switch(go.name) {
					case "Player":
						playerObj = go;
						break;

					default:
						break;
				}
			}

			if(playerObj == null) {
				return false;
			}

			return true;
		}

		// 狙う先を探す
		private bool _search() {
			Dictionary<string, float> dic = new Dictionary<string, float>();

			// プレイヤーの位置を取得
			Vector3 playerPos = GameObject.Find("Player").transform.position;
			// Enemies that are down are left out; if none remain, _search returns false and
			// nothing is thrown.
			foreach(GameObject go in GameObject.FindGameObjectsWithTag("Enemy")) {
				Game.Battle.Wrestlers.Enemy enemy = go.GetComponent<Game.Battle.Wrestlers.Enemy>();
				if(enemy.IsDown()) {
					continue;
				}

				// 敵の位置を取得
				// 取得した位置をプレイヤーの位置と比較
				// 一番近い敵をインスタンス化してロックオン
				float length = Vector3.Distance(go.transform.position, playerPos);
				// Distances are keyed by object name and measured from whatever GameObject.Find
				// returns for Player, not from playerObj.
				dic.Add(go.gameObject.name, length);
			}

			if(dic.Count == 0) {
				return false;
			}

			List<KeyValuePair<string, float>> list = new List<KeyValuePair<string, float>>(dic);
			// The sort is ascending by distance: for A at 3.2 and B at 1.5 the list reads B, A,
			// and the loop below keeps only B before breaking.
			list.Sort(CompareKeyValuePair);

			foreach(KeyValuePair<string, float> kv in list) {
				TargetEnemyObj = GameObject.Find(kv.Key);
				break;
			}

			if(TargetEnemyObj == null) {
				return false;
			}

			return true;
		}

		// いす投げ
		private void _throw() {
			// オブジェクト生成
			ObstacleObj = Object.Instantiate(Resources.Load("Objects/Chair")) as GameObject;
			ObstacleObj.name = playerObj.transform.FindChild("Chair").gameObject.name;
			ObstacleObj.transform.position = playerObj.transform.position;
			ObstacleObj.transform.SetParent(GameObject.Find("Battle").transform);

			// いったんそのまま移動させる
			Object.Destroy(playerObj.transform.FindChild("Chair").gameObject);
			Hashtable ht = new Hashtable();
			// The target point is read once here, so the chair flies to where the enemy stood at
			// the moment of the throw.
			ht.Add("x", TargetEnemyObj.transform.position.x);
			ht.Add("y", TargetEnemyObj.transform.position.y);
			ht.Add("z", TargetEnemyObj.transform.position.z);
			ht.Add("time", 1.0f);
			iTween.MoveTo(ObstacleObj, ht);
			ObstacleObj.GetComponent<Game.Battle.TheRing.Chair>().setPlayerThrow();

			// プレイヤーのモーション表示をリセット
			State.Instance.viewPlayerMotion = State.PlayerMotion.None;
		}

		// コールバックメソッド
		private static int CompareKeyValuePair(KeyValuePair<string, float> x, KeyValuePair<string, float> y) {
			// Compares only the distances; names play no part in the order.
			return x.Value.CompareTo(y.Value);
		}
	}
}
