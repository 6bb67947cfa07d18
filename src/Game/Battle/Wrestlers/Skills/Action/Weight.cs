/*
 * Skill that launches weights: play stores the objects, and after WaitTime seconds _play launches
 * each one; after EnemyMoveWaitTime more seconds, the enemy's skill flag and action status are
 * reset.
 */
using UnityEngine;
using Game.Battle.Wrestlers;
using Game.Battle.TheRing;
using Game.BattleAnime;
using Game.UI.Sound;

namespace Game.Battle.Wrestlers.Skills.Action
{
	public class Weight : Base,IAction {

		private GameObject[] gos;
		private Play SoundPlayObj;

		public Weight (){}

		public override void Awake ()
		{
			base.Awake ();
		}


		public void play (GameObject[] gos)
		{
			this.gos = gos;
			base.Invoke ("_play",Config.Instance.WeightSConfig.WaitTime);
		}

		private void _play(){
			
			// Rotate is relative, so each object turns a further 60 degrees in sequence: first 60,
			// second 120, third 180. It is then made non-kinematic and pushed along its new
			// forward with an impulse.
			float rotAngle = 60f;
			foreach ( GameObject go in gos ) {
				
				go.transform.Rotate (new Vector3(0,rotAngle,0));
				
				go.rigidbody.isKinematic = false;
				
				go.rigidbody.AddForce(go.transform.forward * Config.Instance.WeightSConfig.Force ,ForceMode.Impulse );
				
				go.GetComponent<Game.Battle.TheRing.Weight>().setMove();
				
				rotAngle = rotAngle + 60f;
			}

			base.Invoke ("_enemyStart", Config.Instance.WeightSConfig.EnemyMoveWaitTime);

		}

		private void _enemyStart(){
			enemy.Character.IsSkillInvoked = false;
			enemy.Character.adStatus = Game.Battle.Wrestlers.Motion.Enemys.EnemyAction.ActionData.None;
		}

		public void settingEnemy (Enemy enemy)
		{
			this.enemy = enemy;
		}
	}
}
