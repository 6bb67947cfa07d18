/*
 * Plays a rewarded video and grants coins. ClickWatch starts the video for the zone key when one
 * is available. On success, the result callback adds the reported amount through ADCAdManager and
 * runs GetCoin. GetCoin swaps the watch-ad canvas for the coin canvas, awards a random coin count,
 * saves the reward time and hides the sponsor button.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Game.UI.Home {
    public class WatchAd : MonoBehaviour {

        GameObject go;
        public int getCoin;
        private Game.UI.Sound.Play SoundPlayObj;
        public string zoneIdKey = "V4VCZone1";

        void Start () {

            go = GameObject.Find("UIObject");
            SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
            ADCAdManager.AddOnAdAvailabilityChangeMethod(OnAvailabilityChange);
            // These handlers are added in Start and removed in OnDestroy.
            ADCAdManager.AddOnV4VCResultMethod(OnV4VCResult);

            if (Application.systemLanguage == SystemLanguage.Japanese) {
                transform.FindChild ("Text").GetComponent<Text>().text = "再生する";
            }
        
        }

        void OnDestroy () {
            AdColony.OnAdAvailabilityChange -= OnAvailabilityChange;
            AdColony.OnV4VCResult -= OnV4VCResult;
        }

        public void ClickWatch () {

            // Reset before each attempt, so the field holds only the latest reward's amount.
            getCoin = 0;
            SoundPlayObj.TapSound(1);

            // When no video is available, the tap only plays the sound.
            if (ADCAdManager.IsVideoAvailableByZoneKey (zoneIdKey)) {

                ADCAdManager.ShowVideoAdByZoneKey (zoneIdKey, false, false);

            }
        }

        void OnAvailabilityChange (bool availability, string zoneId) {
        
            if(availability && ADCAdManager.GetZoneIdByKey(zoneIdKey) == zoneId) {
            }

        }

        void OnV4VCResult(bool success, string name, int amount) {
        
            // A failed result changes nothing, and the watch-ad canvas stays open.
            if(success) {

                ADCAdManager.AddToCurrency(amount);
                GetCoin();

            }

        }

        private void GetCoin () {

            FlurryManager.logEvent (FlurryManager.EventId.BelsatixWatchAdSuccess.ToString ());

            GameObject WatchCanvas = go.transform.Find("WatchAdCanvas").gameObject;
            WatchCanvas.SetActive(false);

            GameObject GetCoinsCanvas = go.transform.FindChild("GetCoinsCanvas").gameObject;
            GetCoinsCanvas.SetActive(true);
            // The int overload of Random.Range excludes the maximum, so min 10 and max 20 give a
            // value from 10 to 19.
            getCoin = Random.Range(Config.Instance.adColonyGainCoin.min, Config.Instance.adColonyGainCoin.max);
            GetCoinsCanvas.transform.FindChild("GetCoinText").GetComponent<Text>().text = getCoin.ToString();

            Game.SaveData.Coin.AddToAdColony(getCoin);
            // Sponsor.OnEnable measures its three-hour wait from this time.
            Game.SaveData.Progress.AdColonyRedisplayTime = System.DateTime.Now;

	        go.transform.Find("HomeCanvas").FindChild("SponsorButton").gameObject.SetActive(false);
        }

    }

}
