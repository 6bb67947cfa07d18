/*
 * Handles the character-acquired screen. NextButton grants sub-player 2 and stores BuBu's name and
 * skill as that player's data. It then restores the menu music, the home and avatar canvases and
 * the UI camera, and destroys GetCharacterCanvas.
 */
using System;
using UI = UnityEngine.UI;
using Sound = Game.UI.Sound;
using UnityEngine;
using Progress = Game.SaveData.Progress;

namespace Game.UI.Character.Button {
	public class Click : MonoBehaviour {
		private GameObject go;
		private Sound.Play SoundPlayObj;

		// Use this for initialization
		public void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Sound.Play>();
		}

		public void NextButton() {
			SoundPlayObj.TapSound(1);
			Progress.GainSubPlayer(2);
			_saveBackUp ();

			GameObject mc = GameObject.Find ("Main Camera");
			AudioSource audioBgm = mc.GetComponent<AudioSource> ();
			audioBgm.clip = (AudioClip)Resources.Load ("Sound/bgm/animal_menuBGM");
			audioBgm.Play ();
			go.transform.FindChild ("HomeCanvas").gameObject.SetActive (true);
			go.transform.FindChild ("AvatarCanvas").gameObject.SetActive (true);
			Destroy (GameObject.Find ("GetCharacterCanvas"));

			GameObject gameCamera = GameObject.Find ("UICamera");
			gameCamera.GetComponent<Camera> ().enabled = true;
		}

		/// <summary>
		/// The name and skill writes sit between playerChange(2) and playerChange(1), so they apply
		/// while player 2 is selected, and selection returns to player 1 afterward.
		/// </summary>
		private void _saveBackUp() {
			Progress.playerChange(2);
			var playerConfig = Config.Instance.CharacterAt (Config.Character.BuBu);
			Progress.PlayerName = playerConfig.Name;
			Progress.SkillName = playerConfig.SkillName;
			Progress.playerChange(1);
		}
			
		public void DebugGetBuBu() {
			// Runs only in debug mode, and only when DebugGainSubPlayer reports success.
			if (Config.Instance.DebugMode) {
				if (Progress.DebugGainSubPlayer (2)) {
					_saveBackUp ();
				}
			}
		}
	}
}
