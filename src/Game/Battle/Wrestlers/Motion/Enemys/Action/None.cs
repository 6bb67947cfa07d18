/*
 * Sets the enemy's action status back to None through initAction. play must find an Enemy-tagged
 * object first, because initAction dereferences enemy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class None : Base, IAction
	{
		public None(){}
		
		public void play(GameObject[] gos){
			foreach(GameObject go in gos){
				switch(go.name){
					default : if(go.CompareTag("Enemy")) enemy = go.GetComponent<Enemy>(); break;
				}
			}
			
			initAction();		// 指定アクション無効にする
		}
	}
}
