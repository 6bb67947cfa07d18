/*
 * Retriggers the sibling Flash object by turning it off and then on, then hides the photo button
 * itself.
 */
using UnityEngine;
using Sound = Game.UI.Sound;

namespace Game.UI.Cutin {
	public class Photo : MonoBehaviour {
		public void OnTakePhoto(){
			transform.parent.FindChild("Flash").gameObject.SetActive(false);
			transform.parent.FindChild("Flash").gameObject.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
