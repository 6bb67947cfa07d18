/*
 * Abstract base for skill action components; it holds the player, the enemy and the anime Manager,
 * which Awake finds on the BattleAnimeManager object.
 */
using UnityEngine;
using Game.BattleAnime;

namespace Game.Battle.Wrestlers.Skills.Action
{
	public abstract class Base : MonoBehaviour {
		protected Base(){

		}

		protected Player player {
			get;
			set;
		}

		protected Enemy enemy {
			get;
			set;
		}

		protected Manager anime {
			get;
			set;
		}

		public virtual void Awake(){
			anime = GameObject.Find ("BattleAnimeManager").GetComponent<Manager> ();
		}
	}
}
