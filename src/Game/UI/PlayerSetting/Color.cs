/*
 * Opens the watch-ad canvas when a colour panel is clicked and reserves that colour in the global
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Game.UI.PlayerSetting;
using Game.SaveData;
using Game.UI.Sound;

namespace Game.UI.PlayerSetting
{
	public class Color : MonoBehaviour {
		GameObject go;
		Play SoundPlayObj;
		
		public void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Play>();
		}
		
		public void ClickColor() {
			SoundPlayObj.TapSound(1);
			//カラーをReservedにセットし、動画を見てもらう
			//全て完了したらSelectedにセットしてプレイヤーを作成することができる
			
			GameObject watchAdPanel = go.transform.Find("WatchAdCanvas").gameObject;
			watchAdPanel.SetActive(true);
			
			// The panel's name is parsed as the colour number, e.g. a panel named "3" reserves
			// PlayerColor 3.
			GlobalState.PlayerColor selectedColor = (GlobalState.PlayerColor)(int.Parse(this.name));
			GlobalState.Instance.ReservedPlayerColor = selectedColor;
		}
	}
}
