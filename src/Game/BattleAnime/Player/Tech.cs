/*
 * Forwards faceAttack and faceNormal to the Main component on its grandparent, which must have
 * one.
 */
using UnityEngine;


namespace Game.BattleAnime.Player {
	public class Tech : MonoBehaviour {
		public Tech() {
		}

		void faceAttack () {
			//プレイヤー時再生
			gameObject.transform.parent.transform.parent.gameObject.GetComponent<Main>().faceAttack();
		}

		void faceNormal () {
			//プレイヤー時再生
			gameObject.transform.parent.transform.parent.gameObject.GetComponent<Main>().faceNormal();
		}
	}
}
