/*
 * Saves the name and skill typed into whichever player form is open, then returns to the
 * player-select screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.UI.Sound;
using Game.SaveData;
using Game.Systems;

namespace Game.UI.PlayerSetting
{
	public class Save : MonoBehaviour {
		GameObject go;
		Play SoundPlayObj;

		GameObject mainCanvas;
		
		void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void ClickSave() {
			SoundPlayObj.TapSound(1);
			//NewPlayerとPlayerEditからのSave処理をここで一緒にまとめて行う
			
			if (go.transform.Find("NewPlayerCanvas").gameObject.activeSelf) {
				mainCanvas = go.transform.Find("NewPlayerCanvas").gameObject;
			} else {
				mainCanvas = go.transform.Find("PlayerEditCanvas").gameObject;
			}
			
			string NameInput = mainCanvas.transform.FindChild("NameInput").GetComponent<InputField>().text;
			string SkillInput = mainCanvas.transform.FindChild("SkillInput").GetComponent<InputField>().text;
			
			//プレイヤーセレクトに送る
			Progress.PlayerName = NameInput;
			Progress.SkillName = SkillInput;
			
			//プレイヤーセレクトに遷移
			go.transform.FindChild("PlayerSelectCanvas").gameObject.SetActive(true);
			// Progress is written before this Refresh, so the header shows the new names.
			Game.UI.PlayerSelect.PlayerSelect playerSelectScr = go.transform.FindChild("PlayerSelectCanvas").GetComponent<Game.UI.PlayerSelect.PlayerSelect>();
			
			playerSelectScr.Refresh();

			GameCenter.Instance.reportProgress(1);

			// The form is hidden last, after its inputs have been read.
			mainCanvas.SetActive(false);
		}
	}
}
