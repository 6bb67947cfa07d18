/*
 * Runs the coin store window. Open and Close toggle its object, the back button closes it, and a
 * purchase click logs to Flurry how many days have passed since the app download. When the coin
 * balance changes, the handler unsubscribes itself, hides the loading canvas, closes the store and
 * shows the coin-received canvas with the new amount. Awake logs an error for each related canvas
 * left unset.
 */
using System;
using Config = Game.Config;
using UI = UnityEngine.UI;

namespace Game.UI.CoinStore {
	using EventSystems = UnityEngine.EventSystems;
	using GameObject = UnityEngine.GameObject;
	using Debug = UnityEngine.Debug;
	using MonoBehaviour = UnityEngine.MonoBehaviour;
	using PointerEventData = UnityEngine.EventSystems.PointerEventData;
	using Sound = Game.UI.Sound;
	using Progress = Game.SaveData.Progress;
	using Hashtable = System.Collections.Hashtable;

	public class CoinStoreUI : MonoBehaviour, EventSystems.IPointerClickHandler {
		public MarketListItemUI[] items;
		private GameObject go;
		private Sound.Play SoundPlayObj;
		public GameObject loadingCanvas;
		public GameObject getCoinCanvas;

		private void Awake() {
			var requiredCanvases = new [] {
				loadingCanvas,
				getCoinCanvas
			};
			foreach (var item in requiredCanvases) {
				if (item == null) {
					Debug.LogError ("related canvas was not set!!");
				}
			}
		}

		// Use this for initialization
		void Start () {
		}

	    public void OnCurrencyBalanceChanged(int coin) {
            // Unsubscribing first makes each subscription answer only one balance change.
            Game.SaveData.Coin.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
            loadingCanvas.SetActive (false);
            Close ();
            // The amount is written before the canvas is enabled, so GetCoinsCanvas.OnEnable plays
            // its coin sound with the text already set.
            getCoinCanvas.GetComponent<GetCoinsCanvas>().coinAmount.text = coin.ToString();
            getCoinCanvas.SetActive(true);
        }

		public void OnPointerClick(PointerEventData eventData){
		}

		public void OnPurchaseButtonClicked(string itemId) {
			// Days counts whole days, so 3 days and 20 hours logs "3".
			var lapse = DateTime.Now - Progress.DownLoadAppDate;
			Hashtable eventValues = new Hashtable ();
			eventValues.Add ("Date", lapse.Days.ToString ());
			FlurryManager.logEvent ("Avatar " + itemId + " Purchase Date", eventValues);
		}
		public void OnButtonClicked(string button) {
			switch (button) {
				case "back":
					Close ();
					break;
				default:
					Debug.LogWarning("Unknown button:" + button);
					break;
			}
		}

		public void Open() {
			gameObject.SetActive (true);
		}

		public void Close() {
			gameObject.SetActive (false);
		}
	}
}
