/*
 * Plays the same particle as the chair, CHAIR_BROKEN_MOTION_PARTICLE_NAME, for objects named
 * Weight.
 */
using UnityEngine;

namespace Game.BattleAnime.Obstacle {
	//重り演出スクリプト
	public class Weight : Base {

		public Weight() {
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
