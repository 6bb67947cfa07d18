/*
 * Handles the buttons on the tournament win screen. Tap hides that canvas. For stage 24 it
 * switches to the menu music and opens the about canvas. For other stages it switches the music,
 * stops the sound manager and returns home through the UIObject singleton. characterRegist instead
 * puts a new GetCharacterCanvas from Resources under the UIObject root and destroys
 * TournamentWinAllCanvas.
 */
using Game.UI.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.TournamentWin
{
	public class OKButton : MonoBehaviour {
		
		private GameObject go;
		private Game.UI.Sound.Play SoundPlayObj;
		
		/// <summary>
		/// Initialize
		/// </summary>
		public void Start () 
		{
			go = GameObject.Find("UIObject");
			SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
		}
		
		/// <summary>
		/// Releases screen in a UI.
		/// </summary>
		public void Tap()
		{
			SoundPlayObj.TapSound (1);
			GameObject tournamentWinCanvas = go.transform.FindChild ("TournamentWinCanvas").gameObject;
			tournamentWinCanvas.SetActive (false);

			// Stage 24 is the one TournamentWin labels PLATINUM, and only it leads to the staff
			// roll.
			if (GlobalState.Instance.SelectedStageID == "24")
			{
				ShowStaffRoll ();
			}
			else 
			{
				ReturnMatchScreen ();
			}
		}

		private void ReturnMatchScreen ()
		{
			GameObject mainCamera = GameObject.Find ("Main Camera");
			AudioSource titleAudio = mainCamera.GetComponent<AudioSource> ();
			titleAudio.clip = (AudioClip)Resources.Load ("Sound/bgm/animal_menuBGM");
			titleAudio.Play ();
			// Only this path stops the sound manager; the staff roll path leaves its sounds
			// playing.
			SoundPlayObj.stop ();
			SingletonMonoBehaviour<UIObject>.Instance.MoveToHome ();
		}

		private void ShowStaffRoll ()
		{
			GameObject mainCamera = GameObject.Find ("Main Camera");
			AudioSource titleAudio = mainCamera.GetComponent<AudioSource> ();
			titleAudio.clip = (AudioClip)Resources.Load ("Sound/bgm/animal_menuBGM");
			titleAudio.Play ();
			GameObject aboutCanvas = go.transform.FindChild ("AboutCanvas").gameObject;
			aboutCanvas.SetActive (true);
		}

		/// <summary>
		/// Releases screen in a UI.
		/// </summary>
		public void characterRegist()
		{
			SoundPlayObj.TapSound (1);
			GameObject registCanvas = Instantiate(Resources.Load("UI/Canvas/GetCharacterCanvas")) as GameObject;
			// The instance is renamed so scripts looking it up by name find GetCharacterCanvas,
			// not the "(Clone)" name Instantiate gives.
			registCanvas.gameObject.name = "GetCharacterCanvas";
			registCanvas.transform.SetParent (go.transform);
			Destroy (GameObject.Find("TournamentWinAllCanvas"));
		}
	}
}
