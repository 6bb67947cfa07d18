/*
 * Handles the settings canvas buttons by switching on the clicked object's name. Any button not
 * named AboutButton or DontSaveButton hides itself on enable unless Config.Instance.DebugMode is
 * set, so the other actions, including the coin and BuBu helpers, can only be reached in debug
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.UI.Sound;

namespace Game.UI.Settings
{
	public class SettingsUI : MonoBehaviour, IPointerClickHandler {
		GameObject go;
		Play SoundPlayObj;
		
		void OnEnable() {
			if (this.gameObject.name == "AboutButton") return;
			if (this.gameObject.name == "DontSaveButton") return;
			
			if(Config.Instance.DebugMode == false) { 
				gameObject.SetActive(false);
			}
		}
		
		void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void OnPointerClick(PointerEventData eventData) {
			_click();
		}
		
		void _click() {
			switch (this.gameObject.name) {
				
			case "SaveButton":
				go.transform.Find("SettingsCanvas").gameObject.SetActive(false);
				SoundPlayObj.TapSound(1);
				break;
			
			case "EditWrestlerButton":
				go.transform.Find("PlayerEditCanvas").gameObject.SetActive(true);
				go.transform.Find("SettingsCanvas").gameObject.SetActive(false);
				SoundPlayObj.TapSound(1);
				break;
			
			case "AboutButton":
				go.transform.Find("AboutCanvas").gameObject.SetActive(true);
				go.transform.Find("SettingsCanvas").gameObject.SetActive(false);
				SoundPlayObj.TapSound(1);
				break;

			case "ResetButton":
				SoundPlayObj.TapSound(1);
				// Reset deletes every PlayerPrefs key and saves that at once; nothing else is
				// reloaded here.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.Save();
				break;

			case "DontSaveButton":
				SoundPlayObj.CancelSound(1);
				go.transform.Find("SettingsCanvas").gameObject.SetActive(false);
				break;
			
			case "TestButton":
				SoundPlayObj.TapSound(1);
				Game.Systems.GameCenter.Instance.showAchivements();
				break;

			case "HomeButton":
				SoundPlayObj.TapSound(1);
				// Home finds the root by tag instead of the cached go, shows the home canvas and
				// hides player select and settings.
				GameObject uiRoot = GameObject.FindGameObjectWithTag("UIRoot");
				uiRoot.transform.FindChild("HomeCanvas").gameObject.SetActive(true);
				uiRoot.transform.FindChild("PlayerSelectCanvas").gameObject.SetActive(false);
				uiRoot.transform.FindChild("SettingsCanvas").gameObject.SetActive(false);
				break;
			case "CoinAddButton":
				// The coin debug buttons play no sound.
				Game.SaveData.Coin.DebugAdd1000 ();
				break;

			case "Coin0Button":
				Game.SaveData.Coin.DebugCoin0 ();
				break;

			case "BuBuButton":
				if(Config.Instance.DebugMode) {
					// The Click component is added on first use and reused on later clicks.
					if(this.gameObject.GetComponent<Game.UI.Character.Button.Click>() == null) {
						this.gameObject.AddComponent<Game.UI.Character.Button.Click>();
					}
					this.gameObject.GetComponent<Game.UI.Character.Button.Click>().DebugGetBuBu();
				}
				break;
			}
		}
	}
}
