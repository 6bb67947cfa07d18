/*
 * Result screen for a battle. Awake caches the camera and, in single play, the win and lose
 * canvases with their player images and the sound player. Show takes the outcome from the battle
 * State, settles the coins, fills in the player and enemy portraits and plays the matching sound.
 * Start localizes the labels through message keys, and disabling stops the camera rotation and
 * hides the coin panel. Subclasses override Show and OnDisable for other modes.
 */
using UnityEngine;

namespace Game.UI.BattleResult
{
    public class BattleResultUI : MonoBehaviour
    {
        /// <summary>
        /// Message keys passed to Config.GetMessageBy for the label texts.
        /// </summary>
        private const string LABEL_MATCH_TIME = "LABEL_MATCH_TIME";
        private const string LABEL_BEST_TIME = "LABEL_BEST_TIME";
        private const string BUTTON_SHARE = "BUTTON_SHARE";

        protected Sound.Play SoundPlayObj;
        private GameObject cameraObj;
        private GameObject winCanvas;
        private GameObject loseCanvas;
        private GameObject winPlayer;
        private GameObject losePlayer;

        public void Awake()
        {
            cameraObj = GameObject.Find("Main Camera");
            // The win and lose objects and the sound player are looked up only in single play;
            // other modes leave them unassigned.
            if (GlobalState.Instance.PlayMode == GlobalState.SINGLE_PLAY)
            {
                winCanvas = gameObject.transform.FindChild("WinCanvas").gameObject;
                loseCanvas = gameObject.transform.FindChild("LoseCanvas").gameObject;

                winPlayer = winCanvas.transform.FindChild("Player").gameObject;
                losePlayer = loseCanvas.transform.FindChild("Player").gameObject;
                SoundPlayObj = gameObject.transform.root.gameObject.GetComponent<Sound.Play>();
            }
        }

        void Start()
        {
            transform.FindChild("PanelCanvas/WinTimeLabel").GetComponent<UnityEngine.UI.Text>().text = Config.Instance.GetMessageBy(LABEL_MATCH_TIME);
            transform.FindChild("PanelCanvas/BestTimeLabel").GetComponent<UnityEngine.UI.Text>().text = Config.Instance.GetMessageBy(LABEL_BEST_TIME);
            transform.FindChild("PanelCanvas/Share/Text").GetComponent<UnityEngine.UI.Text>().text = Config.Instance.GetMessageBy(BUTTON_SHARE);
        }

        void OnEnable()
        {
            SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("BattleCutsceneCanvas").gameObject.SetActive(false);
        }

        public virtual void OnDisable()
        {
            // The camera may be missing at disable time, so rotation is turned off only when it
            // was found.
            if (cameraObj)
            {
                cameraObj.GetComponent<GameCamera>().IsRotation = false;
            }
            transform.FindChild("GetCoins").gameObject.SetActive(false);
        }

        public virtual void Show()
        {
            // Stops the camera's audio before the result sound plays.
            cameraObj.GetComponent<AudioSource>().Stop();

            var stageConfig = Config.Instance.StageAt(GlobalState.Instance.SelectedStageID);
            // Only the stage's first enemy appears on either canvas.
            var enemyId = stageConfig.EnemyCharacterID_0;

            if (Game.Battle.State.Instance.HasWon)
            {
                //コイン
                if(GlobalState.Instance.BattleGetCoin > 0)
                {
                    transform.FindChild("GetCoins").gameObject.SetActive(true);
                    transform.FindChild("GetCoins/CoinCount").GetComponent<UnityEngine.UI.Text>().text = GlobalState.Instance.BattleGetCoin.ToString();
                }
                SaveData.Coin.AddToBattle();

                winCanvas.SetActive(true);
                loseCanvas.SetActive(false);

                // The win layout uses character variant 3 and avatar variant 2 for the player and
                // variant 4 for the enemy, the reverse of the lose layout below.
                winPlayer.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite(SaveData.Progress.SelectedCharacterID, (int)SaveData.Progress.SelectedPlayerColor, 3);
                if (SaveData.Progress.SelectedEquipAvatar != 0)
                {
                    var image = winPlayer.transform.FindChild("Avatar").GetComponent<UnityEngine.UI.Image>();
                    image.enabled = true;
                    image.sprite = AvatarState.FindSelectedAvatarSprite(2);
                }
                else
                {
                    winPlayer.transform.FindChild("Avatar").GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
                winCanvas.transform.FindChild("Enemy").GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite((int)enemyId, 1, 4);
                SoundPlayObj.battleWinSound(1);
            }
            else
            {
                // On a loss the battle's coin total is set to zero and AddToBattle is not called.
                GlobalState.Instance.BattleGetCoin = 0;

                winCanvas.SetActive(false);
                loseCanvas.SetActive(true);

                losePlayer.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite(SaveData.Progress.SelectedCharacterID, (int)SaveData.Progress.SelectedPlayerColor, 4);

                if (SaveData.Progress.SelectedEquipAvatar != 0)
                {
                    var image = losePlayer.transform.FindChild("Avatar").GetComponent<UnityEngine.UI.Image>();
                    image.enabled = true;
                    image.sprite = AvatarState.FindSelectedAvatarSprite(3);
                }
                else
                {
                    losePlayer.transform.FindChild("Avatar").GetComponent<UnityEngine.UI.Image>().enabled = false;
                }
                // Character 2 is drawn larger on the lose canvas, 0.85 against 0.6.
                if (SaveData.Progress.SelectedCharacterID == 2)
                {
                    losePlayer.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                }
                else
                {
                    losePlayer.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                }
                loseCanvas.transform.FindChild("Enemy").GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite((int)enemyId, 1, 3);
                // Two lose sounds, 2 and 4, are started one after the other.
                SoundPlayObj.battleLoseSound(2);
                SoundPlayObj.battleLoseSound(4);

            }

        }

    }
}
