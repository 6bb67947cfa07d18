/*
 * Fills the name and skill inputs from saved progress when the form starts, and replaces the
 * header and label captions when the system language is Japanese.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.UI.PlayerSelect;

using Game.SaveData;

namespace Game.UI.PlayerSetting
{
	public class PlayerSettingUI : MonoBehaviour {
		GameObject go;
		Sound.Play SoundPlayObj;
		
		public void Start() {
			transform.FindChild("NameInput").GetComponent<InputField>().text = Progress.PlayerName;
			transform.FindChild("SkillInput").GetComponent<InputField>().text = Progress.SkillName;
			
			if (Application.systemLanguage == SystemLanguage.Japanese) {
				transform.FindChild("Header/Text").GetComponent<Text>().text = "レスラー";
				
				transform.FindChild("NameLabel").GetComponent<Text>().text = "名前";
				transform.FindChild("SkillLabel").GetComponent<Text>().text = "必殺技名";
				
				// Only the edit canvas also relabels the button of every panel in its scroll
				// content.
				if (this.name == "PlayerEditCanvas") {
					foreach (Transform playerEdit in transform.FindChild("PanelScroll/PanelScrollContent")) {
						playerEdit.FindChild("Button/Text").GetComponent<Text>().text = "動画を見る";
					}
				}
			}
		}
	}
}
