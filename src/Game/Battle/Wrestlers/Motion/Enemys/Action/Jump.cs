/*
 * A Jump action whose play ignores its arguments. Enemy sets Jump back to None on ring contact.
 */
using UnityEngine;

using Data = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData;

namespace Game.Battle.Wrestlers.Motion.Enemys.Action
{
	public class Jump : Base, IAction
	{
		public Jump(){}
		
		public void play(GameObject[] gos){
			
		}
	}
}
