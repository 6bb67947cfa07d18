/*
 * An enemy action that sets the action status to Down once play finds the Enemy-tagged object.
 * Enemy.IsDown requests it with ActionData.Down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Down : Base, IAction
	{
		public Down(){}

		public void play(GameObject[] gos){
			foreach(GameObject go in gos){
				switch(go.name){
					default : if(go.CompareTag("Enemy")) enemy = go.GetComponent<Enemy>(); break;
				}
			}
			
			
			if(enemy != null){
				_down();
			}
		}
		
		private void _down(){
			enemy.Character.adStatus = Data.Down;
		}
	}
}
