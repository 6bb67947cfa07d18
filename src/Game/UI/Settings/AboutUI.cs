/*
 * Closes the about canvas with a cancel sound when its close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.UI.Sound;

namespace Game.UI.Settings
{
	public class AboutUI : MonoBehaviour, IPointerClickHandler {
		GameObject go;
		Play SoundPlayObj;
		
		void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void OnPointerClick(PointerEventData eventData) {
			_click();
		}
		
		void _click() {
			switch (this.gameObject.name) {
				
			case "CloseButton":
				SoundPlayObj.CancelSound(1);
				go.transform.Find("AboutCanvas").gameObject.SetActive(false);
				// For selected stage "24", closing also reopens player select and runs
				// MatchList.Initialize again, so locks, stars and belts match current progress.
				if (GlobalState.Instance.SelectedStageID == "24") {
					GameObject playerSelect = go.transform.FindChild("PlayerSelectCanvas").gameObject ;
					playerSelect.SetActive(true);
					playerSelect.transform.FindChild("BlockScroll/BlockTournament/MatchList").GetComponent<Game.UI.PlayerSelect.MatchList>().Initialize();
				}
				break;
			}
		}
	}
}
