/*
 * Closes the panel's parent with a tap sound when OK is clicked.
 */
using UnityEngine;
using Game.UI.Sound;

namespace Game.UI.PlayerSetting
{
	public class GetCoinsPanel : MonoBehaviour {
		Play SoundPlayObj;
		
		void Start() {
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void ClickOK() {
			SoundPlayObj.TapSound(1);
			this.transform.parent.gameObject.SetActive(false);
		}
	}
}
