/*
 * Handles the player-select buttons by switching on the clicked object's name, after playing a tap
 * sound for any name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.UI.Sound;
using Game.SaveData;
using Game.Systems;

namespace Game.UI.PlayerSelect
{
	public class SettingButton : MonoBehaviour {
		GameObject go;
		Play SoundPlayObj;
		
		void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}

		public void ClickButton() {
			
			SoundPlayObj.TapSound(1);
			
			switch (this.gameObject.name) {
				
			case "SettingButton":
				go.transform.FindChild("SettingsCanvas").gameObject.SetActive(true);
				break;
			
			case "AboutButton":
				go.transform.FindChild("AboutCanvas").gameObject.SetActive(true);
				break;

			case "TrophyButton":
				GameCenter.Instance.showAchivements();
				break;

			case "MultiplayerButton":
				// Multiplayer spawns the NetworkManager prefab from Resources, switches the play
				// mode and shows loading with 4f.
				Instantiate(Resources.Load("NetworkManager", typeof (Object)));
				GlobalState.Instance.PlayMode = GlobalState.MULTI_PLAY;
				go.GetComponent<UIObject>().SetLoading(4f);
				break;

			case "BackButton":
				// Back goes through the UIObject singleton instead of the cached go.
				SingletonMonoBehaviour<UIObject>.Instance.MoveToHome();
				break;
			}
		}
	}
}
