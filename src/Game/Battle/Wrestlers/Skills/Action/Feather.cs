/*
 * Skill area that hurts the player while the player stays in its trigger: for a PlayerTag collider
 * it stores the player and, unless the player is in fever, deals the enemy's AttackPower and plays
 * the damage face. settingEnemy must run before any contact.
 */
using UnityEngine;
using Game.Battle.Wrestlers;
using Game.Battle.TheRing;
using Game.BattleAnime;

namespace Game.Battle.Wrestlers.Skills.Action
{
	public class Feather : Base,IAction {
		public Feather (){
		}

		public override void Awake ()
		{
			base.Awake ();
		}


		public void OnTriggerStay( Collider col) {
			if( col.gameObject.CompareTag ("PlayerTag")){
				player = col.gameObject.GetComponent<Player>();
				_HitStay();
			}
		}

		public void settingEnemy (Enemy enemy)
		{
			this.enemy = enemy;
		}

		public void play (GameObject[] gos)
		{
		}

		private void _HitStay(){
			if( !player.Speed.IsFever() ){
				player.Damage( enemy.Character.AttackPower );
				anime.faceChange ( Const.CHARACTER_FACE_DAMAGE_MOTION, player.gameObject );
			}
		}
	
	}
}
