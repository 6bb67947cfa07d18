/*
 * An enemy action that picks up a chair. play looks for an object named Chair and the Enemy-tagged
 * object. When both are found, _joint destroys the world chair and attaches a fresh copy to the
 * enemy, setting the status to Catch. The next FixedUpdate turns Catch straight into Throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Catch : Base, IAction
	{
		public Catch(){}
		
		public void FixedUpdate(){
			if(enemy == null) { return; }
			
			switch(enemy.Character.adStatus){
				case Data.Catch:
					_catching();
					break;
				default : break;
			}
		}
		
		public void play(GameObject[] gos){
			foreach(GameObject go in gos){				
				switch(go.name){
					case "Chair":obstacle = go;break;
					default : if(go.CompareTag("Enemy")) enemy = go.GetComponent<Enemy>(); break;
				}
			}

			if(enemy != null && obstacle != null){
				_joint();
			}
		}
		
		private void _joint(){
			GameObject enemyBody = enemy.gameObject;
			GameObject oldObstacle = obstacle.gameObject;
			
			// Any chair the enemy already holds is destroyed first, so repeated catches leave only
			// one chair attached.
			Transform[] allChildren = enemyBody.gameObject.transform.GetComponentsInChildren<Transform>();		// 大元に子供を取得する
			foreach(Transform child in allChildren){
				switch(child.gameObject.name){
					case "Chair" : Destroy(child.gameObject); break;				// Chairを発見したら削除
					default:break;
				}
			}
			
			// The name is copied before the old chair is destroyed, so the attached copy keeps the
			// same name.
			string obstacleName = oldObstacle.name;					// 名前必要なため、変えるまえに保存する
			GameObject newObstacle = Instantiate(Resources.Load("Objects/Chair")) as GameObject;
			newObstacle.name = obstacleName;
			// The carried copy is untagged and kinematic, and its collider is off, so physics
			// neither moves it nor collides with it. It sits 0.5 up and 0.5 along X from the
			// enemy.
			newObstacle.tag = "Untagged";
			newObstacle.rigidbody.isKinematic = true;
			newObstacle.GetComponent<BoxCollider>().enabled = false;
			newObstacle.transform.SetParent(enemyBody.transform);
			newObstacle.transform.position = new Vector3(enemyBody.transform.position.x + 0.5f, enemyBody.transform.position.y + 0.5f, enemyBody.transform.position.z);
			Destroy(oldObstacle);
			enemy.Character.adStatus = Data.Catch;
		}
		
		private void _catching() {
			enemy.Character.adStatus = Data.Throw;
		}
	}
}
