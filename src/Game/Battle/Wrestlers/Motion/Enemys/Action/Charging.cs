/*
 * An enemy action that holds the Charging status. Each step it adds time and calls charge until
 * charge_time reaches SkillTimer. It then calls chargeStop, sets the status to Skill and clears
 * its timers. play only records the Enemy-tagged object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Charging : Base, IAction
	{
		private float charge_time = 0;
		
		public Charging(){}
		
		public void FixedUpdate(){
			if (!_checkInstance()) {
				return;
			}
			
			switch(enemy.Character.adStatus){
				case Data.Charging:
					_charging();
					break;
				default : 
					break;
			}
		}
		
		public void play(GameObject[] gos){
			foreach(GameObject go in gos){
				switch(go.name){
					default : if(go.CompareTag("Enemy")) enemy = go.GetComponent<Enemy>(); break;
				}
			}
			
			if(enemy != null){
				
			}else{
				return;
			}
		}
		
		private bool _checkInstance(){
			if (enemy == null) {
				return false;
			}

			return true;
		}

		private void _charging(){
			if(State.Instance.IsInBattle){
				charge_time += Time.fixedDeltaTime;		// チャージ時間
				
				if(charge_time >= enemy.Character.SkillTimer){
					enemy.Character.chargeStop(enemy);
					enemy.Character.adStatus = Data.Skill;
					charge_time = 0;
					// enemy_charge_time is this component's own copy, so clearing it here does not
					// reset the Charge component's timer.
					enemy_charge_time = 0;
				}else{
					enemy.Character.charge(enemy);
				}
			}
		}
	}
}
