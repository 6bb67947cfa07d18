/*
 * FlashDone saves screenShot.png, which Share attaches; FlashSound fetches the root sound player
 * on each call and plays the tap sound.
 */
using UnityEngine;
using Sound = Game.UI.Sound;
using Game.UI.Sound;

namespace Game.UI.Cutin {
	public class Flash : MonoBehaviour {
		private Game.UI.Sound.Play SoundPlayObj;

		public void FlashDone() {
			Application.CaptureScreenshot ("screenShot.png");
		}

		public void FlashSound() {
			SoundPlayObj = gameObject.transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
			SoundPlayObj.TapSound (1);
		}
	}
}
