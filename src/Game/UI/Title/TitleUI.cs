/*
 * Runs the title screen. Start fills the opening panel's labels from Config messages and shows the
 * ad network IDs in debug mode. It also removes the Opening panel if a player name is already
 * saved. A click plays a tap and logs a Start event. Then, with no saved name, it shows the
 * Opening panel and its Animator; otherwise it goes straight to the home and avatar canvases with
 * the UI camera on. The remaining public methods stop, start and layer the music and voices.
 */
using System;
using Game.UI.Sound;
using Game.SaveData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI.Title
{
	public class TitleUI : MonoBehaviour, IPointerClickHandler 
	{
		private const string LABEL_WRESTLER_NAME = "LABEL_WRESTLER_NAME";
		private const string LABEL_WRESTLER_SKILL_NAME = "LABEL_WRESTLER_SKILL_NAME";

		private GameObject go;

		private Game.UI.Sound.Play SoundPlayObj;
		
		[SerializeField]
		private GameObject AdcolonyAppId;
		[SerializeField]
		private GameObject AdcolonyZoneId;

		public void Start ()
		{
			go = transform.root.gameObject;
			SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();

			ShowAdcolonyID();
			
			transform.FindChild("Opening/NameLabel").GetComponent<Text>().text = Config.Instance.GetMessageBy(LABEL_WRESTLER_NAME);
			transform.FindChild("Opening/SkillLabel").GetComponent<Text>().text = Config.Instance.GetMessageBy(LABEL_WRESTLER_SKILL_NAME);

			// Destroying the panel here fits _click, which looks up Opening only when no name is
			// saved.
			if (Progress.HasName ())
			{
				GameObject saveCanvas = transform.FindChild ("Opening").gameObject;
				Destroy (saveCanvas);
			}
		}
		
		public void OnPointerClick (PointerEventData eventData) 
		{
			SoundPlayObj.TapSound (1);
			FlurryManager.logEvent ("Start");
			_click ();
		}

		private void _click ()
		{
			if(!Progress.HasName())
			{
				gameObject.transform.FindChild ("Opening").gameObject.SetActive (true);
				// Turning the Animator on lets it start playing on this object.
				gameObject.GetComponent<Animator>().enabled = true;
			}
			else 
			{
				go.transform.FindChild ("HomeCanvas").gameObject.SetActive (true);
				go.transform.FindChild ("AvatarCanvas").gameObject.SetActive (true);
				go.transform.FindChild ("TitleCanvas").gameObject.SetActive (false);
				GameObject uiCamera = GameObject.Find ("UICamera");
				uiCamera.GetComponent<Camera>().enabled = true;
			}
		}
		
		private void ShowAdcolonyID()
		{
			// Outside debug mode the two ID labels keep whatever state they have in the scene.
			if(!Config.Instance.DebugMode)
			{
				return;
			}
			
			AdcolonyAppId.gameObject.SetActive(true);
			AdcolonyZoneId.gameObject.SetActive(true);
			AdcolonyAppId.GetComponent<Text>().text = "Adcolony App ID: " + ADCAdManager.Instance.appId;
			AdcolonyZoneId.GetComponent<Text>().text = "Adcolony Zone ID: " + ADCAdManager.Instance.zoneId;
		}

		public void OpeningSound ()
		{
			GameObject mainCamera = GameObject.Find ("Main Camera");
			// The Main Camera music stops before the win jingle. StartMusic later calls Play on
			// the same source, which starts the clip over.
			mainCamera.GetComponent<AudioSource>().Stop ();
			SoundPlayObj.battleWinSound (1);
		}

		public void DuoIntroSound ()
		{
			SoundPlayObj.crowdCheer (2);
		}

		public void StartMusic ()
		{
			GameObject mainCamera = GameObject.Find ("Main Camera");
			mainCamera.GetComponent<AudioSource>().Play ();
		}

		public void MuttanVoiceSound ()
		{
			SoundPlayObj.characterVoiceSound (1);
		}
	}
}
