/*
 * Shows the sponsor button on the home screen only when at least three hours have passed since the
 * last ad reward was saved. A tap opens the watch-ad canvas in its loaded or not-loaded form.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home {
    public class Sponsor : MonoBehaviour {

        GameObject go;
        private Game.UI.Sound.Play SoundPlayObj;

        private GameObject mainCanvas;

        void Start () {
            go = GameObject.Find("UIObject");
            SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
        }

        void OnEnable() {

            // WatchAd.GetCoin stores the time compared here. A reward 2.5 hours ago gives 2.5 and
            // the button hides itself; at 3 hours or more it stays shown.
            if ((System.DateTime.Now - Game.SaveData.Progress.AdColonyRedisplayTime).TotalHours >= 3) {
                this.gameObject.SetActive (true);
            } else {
                this.gameObject.SetActive (false);
            }
        }

        public void ClickSponsor(){

            Debug.Log("sponsor is clicked");

            SoundPlayObj.TapSound(1);

            GameObject WatchCanvas = go.transform.Find("WatchAdCanvas").gameObject;

            WatchCanvas.SetActive(true);
            // Both variants are hidden first, so only the one that matches current ad availability
            // ends up visible.
            WatchCanvas.transform.FindChild("Loaded").gameObject.SetActive(false);
            WatchCanvas.transform.FindChild("NotLoaded").gameObject.SetActive(false);

            if (AdColony.IsV4VCAvailable (ADCAdManager.Instance.zoneId)) {
                WatchCanvas.transform.FindChild ("Loaded").gameObject.SetActive (true);
            } else {
                WatchCanvas.transform.FindChild ("NotLoaded").gameObject.SetActive (true);
            }

        }
    }
}
