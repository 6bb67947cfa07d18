/*
 * Lays out the row of player colour panels and centres it on the selected colour. Awake widens the
 * row by 1080, and both Awake and OnEnable call RefreshList, which treats each child as a panel
 * named by its colour number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.SaveData;

namespace Game.UI.PlayerSelect
{
	public class PlayerSelectList : MonoBehaviour {
		GameObject go;
		int moveX;
		
		void Awake() {
			float totalEditWidth = base.GetComponent<RectTransform>().rect.width;
			float filler = 1080f;
			totalEditWidth += filler;
			base.GetComponent<RectTransform>().sizeDelta = new Vector2(totalEditWidth, base.GetComponent<RectTransform>().sizeDelta.y);
			RefreshList();
		}
		
		void OnEnable() {
			RefreshList();	
		}
		
		//Refresh List
		public void RefreshList () {
			foreach (Transform playerEdit in gameObject.transform) {
				string objName = playerEdit.gameObject.name;
				// The panel named after the selected colour becomes transparent and unclickable,
				// with its button and icon hidden.
				if (objName == ((int)Progress.SelectedPlayerColor).ToString()) {
					Image image = playerEdit.GetComponent<Image>();
					Color color = image.color;
					color.a = 0.0f;
					image.color = color;
					
					playerEdit.FindChild("Button").gameObject.SetActive(false);
					playerEdit.FindChild("Icn").gameObject.SetActive(false);
					playerEdit.GetComponent<Button>().interactable = false;
					
					// Panels 1 to 6 map to fixed row offsets from 860 down to -860; any other name
					// leaves moveX at its previous value.
					if (int.Parse(playerEdit.gameObject.name) == 1) {
						moveX = 860;
					}

					else if (int.Parse(playerEdit.gameObject.name) == 2) {
						moveX = 510;
					}

					else if (int.Parse(playerEdit.gameObject.name) == 3) {
						moveX = 170;
					}

					else if (int.Parse(playerEdit.gameObject.name) == 4) {
						moveX = -170;
					}

					else if (int.Parse(playerEdit.gameObject.name) == 5) {
						moveX = -510;
					}

					else if (int.Parse(playerEdit.gameObject.name) == 6) {
						moveX = -860;
					}
					
					Vector2 retVector = base.GetComponent<RectTransform>().localPosition;
					retVector.x = moveX;
					base.GetComponent<RectTransform>().localPosition = retVector;
				}
				else {
					Image image = playerEdit.GetComponent<Image>();
					Color color = image.color;
					color.a = 1.0f;
					image.color = color;
					
					playerEdit.transform.FindChild("Button").gameObject.SetActive(true);
					playerEdit.FindChild("Icn").gameObject.SetActive(true);
					playerEdit.GetComponent<Button>().interactable = true;
					
					// Unselected panels hide their avatar image; the selected panel's avatar image
					// is left as it is.
					playerEdit.transform.FindChild("AvatarImage").gameObject.SetActive(false);
				}
			}
		}
	}
}
