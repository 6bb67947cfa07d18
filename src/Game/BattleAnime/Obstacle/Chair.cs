/*
 * Plays the broken particle for objects that Manager.Broken finds by the name Chair.
 */
using UnityEngine;

namespace Game.BattleAnime.Obstacle {
	//椅子演出スクリプト
	public class Chair : Base {

		public Chair() {
		}

		public void Start() {
		}

		////演出再生////

		/// <summary>
		/// 壊れる演出
		/// </summary>
		public void brokenPlay() {
			BattleAnimeManager = GameObject.Find ("BattleAnimeManager").gameObject;
			particleStart(Const.CHAIR_BROKEN_MOTION_PARTICLE_NAME, true);
		}
	}

}
