/*
 * An enemy action that alternates between approaching the player and attacking. play records the
 * player by name and the enemy by its Enemy tag, and acts only when both are found. FixedUpdate
 * then runs _attack while the status is None or Jump, and _attacking while it is Attack.
 * attack_charge_time builds toward EnemyAttackInterval while the enemy approaches. attack_time
 * then counts the attack up to EnemyAttackingTimer, and initAction returns the status to None.
 */
using System.Collections.Generic;
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Attack : Base, IAction
	{
		private float attack_charge_time;
		private float attack_time;
		
		public Attack(){}
		
		
		
		public void FixedUpdate(){
			if (!_checkInstance()) {
				return;
			}

			switch(enemy.Character.adStatus){
				case Data.None :
				case Data.Jump :
					_attack();
					break;
				case Data.Attack:			// 攻撃中にもplayメソッドが走る関係でStatus.Attackをチェック
					_attacking();
					break; 
				default : 
					break;
			}
		}
		
		public void play(GameObject[] gos){
			foreach(GameObject go in gos){
				switch(go.name){
					case "Player":player = go.GetComponent<Player>();break;
					default : if(go.CompareTag("Enemy")) enemy = go.GetComponent<Enemy>(); break;
				}
			}
			
			if(enemy != null && player != null){
				_attack();
			}else{
				return;
			}
		}
		
		private bool _checkInstance(){
			if (enemy == null || player == null) {
				return false;
			}

			return true;
		}

		private void _attack(){
			if(State.Instance.IsInBattle){
				if(attack_charge_time >= enemy.Character.EnemyAttackInterval){
					// In fever the enemy backs away instead of attacking. attack_charge_time is
					// not reset, so it backs away on each step until the fever ends.
					if(player.Speed.IsFever()){
						enemy.Character.backaway(enemy, player);
						return;
					}
					
					if(enemy.Character.adStatus == Data.Skill){		// スキル発動中は攻撃を止める
						return;
					}
					
					enemy.Character.attack(enemy, player);
					attack_charge_time = 0;
					enemy.Character.adStatus = Data.Attack;
				}else{
					enemy.Character.approach(enemy, player);
					attack_charge_time += Time.fixedDeltaTime;
				}
			}
		}
		
		private void _attacking(){
			attack_time += Time.fixedDeltaTime;
			// attack_time is cleared only after the attack ends, so the next attack is timed from
			// zero.
			if(attack_time >= enemy.Character.EnemyAttackingTimer){
				initAction();
				attack_time = 0;
			}
		}
	}
}
