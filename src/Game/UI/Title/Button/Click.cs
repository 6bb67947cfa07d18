/*
 * Handles the save button on the title screen. It plays a tap sound, then copies the name and
 * skill text from the two input fields on the Opening panel into Progress. It reports progress 1
 * to Game Center, swaps the title canvas for the home and avatar canvases, and turns on the UI
 * camera.
 */
using System;
using Game.UI.Sound;
using Game.SaveData;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Title.Button
{
	public class Click : MonoBehaviour 
	{
		private GameObject go;
		private Game.UI.Sound.Play SoundPlayObj;
		
		private GameObject mainCanvas;

		/// <summary>
		/// Initialize
		/// </summary>
		void Start () 
		{
			go = GameObject.Find("UIObject");
			SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
		}

		public void ClickSave ()
		{
			SoundPlayObj.TapSound (1);

			GameObject titleCanvas = go.transform.Find ("TitleCanvas").gameObject;
			GameObject opening = titleCanvas.transform.FindChild ("Opening").gameObject;
			string name = opening.transform.FindChild ("NameInput").GetComponent<InputField> ().text;
			string skillName = opening.transform.FindChild ("SkillInput").GetComponent<InputField> ().text;
			// Whatever the fields hold is stored as is, including empty text.
			Progress.PlayerName = name;
			Progress.SkillName = skillName;

			Systems.GameCenter.Instance.reportProgress (1);
			go.transform.FindChild ("HomeCanvas").gameObject.SetActive(true);
			go.transform.FindChild ("AvatarCanvas").gameObject.SetActive(true);

			// The title canvas is turned off only after its input fields have been read above.
			titleCanvas.SetActive (false);
			GameObject uiCamera = GameObject.Find ("UICamera");
			uiCamera.GetComponent<Camera>().enabled = true;
		}
	}
}
