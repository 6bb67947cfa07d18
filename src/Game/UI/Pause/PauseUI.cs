/*
 * Handles the two pause-menu buttons through one pointer-click handler that switches on the
 * clicked object's name. OnEnable caches the UI's Play component and the main camera's AudioSource
 * for both actions. Continue hides the pause canvas and resumes the battle. GiveUp resumes and
 * abandons the battle, ends it through the battle controller for the current mode, and hides the
 * battle and result screens. It then restarts the menu music, removes networking or shows an ad,
 * and returns home.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Game.UI.Sound;
using Game.UI;
using Game.Battle;

namespace Game.UI.Pause
{
    /// <summary>
    /// ポーズ画面の操作
    /// </summary>
    public class PauseUI : MonoBehaviour, IPointerClickHandler
    {
        AudioSource Audio;
        Play SoundPlayObj;
        
        public void OnEnable()
        {
            SoundPlayObj = SingletonMonoBehaviour<UIObject>.Instance.GetComponent<Play>();
            Audio = Camera.main.GetComponent<AudioSource>();
        }

        // ボタンが押された時に呼び出される
        public void OnPointerClick(PointerEventData eventData)
        {
            Click();
        }

        private void Click()
        {
            // Clicks on objects with any other name are ignored.
            switch (gameObject.name)
            {
                case "GiveUpButton":
                    GiveUp();
                    break;
                case "ContinueButton":
                    Continue();
                    break;
            }
        }
        
        private void Continue()
        {
            SoundPlayObj.TapSound(1);
            SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("PauseCanvas").gameObject.SetActive(false);
            Game.Battle.State.Instance.GameResume();
        }
        
        
        /// <summary>
        /// ギブアップ
        /// </summary>
        private void GiveUp()
        {
            SoundPlayObj.TapSound(1);
            Audio.Stop();
            Game.Battle.State.Instance.GameResume();
            Game.Battle.State.Instance.GiveUpBattle();

            //バトル画面一式を画面から消す
            Main battle;
			
			// The battle controller is read as its MainMulti or MainSingle component, depending on
			// play mode, and both are used through the shared Main type.
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				battle = GameObject.Find ("BattleController").gameObject.GetComponent<MainMulti>();
			} else {
				battle = GameObject.Find ("BattleController").gameObject.GetComponent<MainSingle>();
			}
			
            battle.EndBattle();
            SingletonMonoBehaviour<BattleObject>.Instance.transform.FindChild("Battle").gameObject.SetActive(false);
            
            // Only the result canvas for the current play mode is hidden.
            if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            {
                SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("MPResultCanvas").gameObject.SetActive(false);
            }
            else
            {
                SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("BattleResultCanvas").gameObject.SetActive(false);
            }
            
            SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("BattleCanvas").gameObject.SetActive(false);
            SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("PauseCanvas").gameObject.SetActive(false);
            
            // BGM初期化、再生
            Audio.clip = (AudioClip)Resources.Load("Sound/bgm/animal_menuBGM"); //AudioClipの取り出し
            // The menu BGM clip loaded from Resources replaces the battle track that was stopped
            // at the start of GiveUp.
            Audio.Play();

            // ネットワークマネージャーで使われたプレハブを削除
            if(GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY)
            {
                // Multiplayer removes the NetworkManager object if one still exists; single play
                // shows an interstitial ad instead.
                if (GameObject.Find("NetworkManager")) {
                    Destroy(GameObject.Find("NetworkManager").gameObject);
                }
            }
            else
            {
                AdManager.Instance.ShowInterstitialAd();
            }

            // The move home comes last, after every battle object has been hidden.
            SingletonMonoBehaviour<UIObject>.Instance.MoveToHome();
        }
    }
}
