/*
 * Opens the player edit canvas under UIObject with a tap sound on click, using references cached
 * in Start.
 */
using UnityEngine;
using Game.UI.Sound;
using Game.UI.PlayerSetting;

namespace Game.UI.PlayerSelect
{
	public class PlayerEdit : MonoBehaviour {
		private GameObject go;
		private Play SoundPlayObj;
		
		void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void ClickPlayerEdit() {
			go.transform.FindChild("PlayerEditCanvas").gameObject.SetActive(true);
			SoundPlayObj.TapSound(1);
		}
	}
}
