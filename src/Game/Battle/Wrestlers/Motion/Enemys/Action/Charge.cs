/*
 * An enemy action that waits a random delay and then puts the enemy into Charging status. While
 * the status is None or Jump, _charge adds fixedDeltaTime to charge_time. Reaching the chosen
 * delay sets charging_flag and the Charging status, and clears both timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Charge : Base, IAction
	{
		private float charge_time = 0;
		
		public Charge(){}
		
		public void FixedUpdate(){
			if (!_checkInstance()) {
				return;
			}
			
			switch(enemy.Character.adStatus){
				case Data.None :
				case Data.Jump :
					_charge();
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
				_charge();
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

		private void _charge(){
			if(State.Instance.IsInBattle){
				// A SkillTimer of exactly 60 skips charging altogether.
				if(enemy.Character.SkillTimer == 60){
					return;
				}
				charge_time += Time.fixedDeltaTime;		// チャージ時間
				
				// Zero marks "not yet chosen". For example, with a range of 2 to 5, a roll of 3.4
				// starts charging after about 3.4 seconds, and the timers are then cleared for a
				// fresh roll.
				if(enemy_charge_time == 0){					// チャージ開始までの時間をランダムに決める
					enemy_charge_time = _setChargeTime();
				}
				
				if(charge_time >= enemy_charge_time){
					charging_flag = true;
					enemy.Character.adStatus = Data.Charging;
					charge_time = 0;
					enemy_charge_time = 0;
				}
			}
		}
		
		private float _setChargeTime(){ return UnityEngine.Random.Range(Game.Config.Instance.Game.ChargeRandomTimer, Game.Config.Instance.Game.ChargeTimer); }
	}
}
