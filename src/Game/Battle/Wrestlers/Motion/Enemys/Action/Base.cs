/*
 * Shared state for the enemy action components: the target enemy and player, charge timing and a
 * held obstacle. initAction sets the enemy's action status back to None.
 */
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public abstract class Base : MonoBehaviour
	{
		protected Enemy enemy{get; set;}
		protected Player player{get; set;}
		protected bool charging_flag {get; set;}
		protected float enemy_charge_time {get; set;}
		protected GameObject obstacle {get; set;} 
		
		protected Base(){}

		protected void initAction(){
			enemy.Character.adStatus = Data.None;	// 指定アクションを無効にする
		}
	}
}
