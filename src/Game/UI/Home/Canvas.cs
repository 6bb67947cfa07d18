/*
 * Runs the home screen's main canvas: it fills the localized labels and shows the coin balance,
 * the earned belt, the switch-character button and, on Android, a different trophy icon. Awake
 * caches the child objects that OnEnable and the coin handler use, and Unity runs Awake before
 * OnEnable, so those references exist by the first refresh. The coin label is kept current in two
 * ways: by a handler on Game.SaveData.Coin's balance event, and by a redraw each time the canvas
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

using Game;
using Game.SaveData;

namespace Game.UI.Home {
    public class Canvas : MonoBehaviour {

        // header名
        const string HEADER_WRESTLER_NAME = "HEADER_WRESTLER_NAME";
        const string LABEL_WRESTLER_NAME = "LABEL_WRESTLER_NAME";
        const string LABEL_WRESTLER_SKILL_NAME = "LABEL_WRESTLER_SKILL_NAME";
        const string HEADER_BUY_AVATAR = "HEADER_BUY_AVATAR";
        const string HEADER_BUY_COLOR = "HEADER_BUY_COLOR";
        const string BUTTON_TOURNAMENT = "BUTTON_TOURNAMENT";
    
        GameObject subPlayerObj;
        GameObject beltObj;
        GameObject BlockObj;
        /// <summary>
        /// This field is named Coin, so inside the class it hides the Game.SaveData.Coin type,
        /// which is why the save-data calls spell out the namespace.
        /// </summary>
        GameObject Coin;

        /// <summary>
        /// Each label's text comes from Config.Instance.GetMessageBy with the matching key; if a
        /// child path is missing, FindChild returns null and the GetComponent call throws.
        /// </summary>
        void Start () {
            transform.FindChild("PanelNameChange/BG/Header/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(HEADER_WRESTLER_NAME);
            transform.FindChild("PanelNameChange/NameLabel").GetComponent<Text>().text = Config.Instance.GetMessageBy(LABEL_WRESTLER_NAME);
            transform.FindChild("PanelNameChange/SkillLabel").GetComponent<Text>().text = Config.Instance.GetMessageBy(LABEL_WRESTLER_SKILL_NAME);
            transform.FindChild("PanelBuyAvatar/BG/Header/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(HEADER_BUY_AVATAR);
            transform.FindChild("PanelColorChange/BG/Header/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(HEADER_BUY_COLOR);
            transform.FindChild("TournamentButton/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(BUTTON_TOURNAMENT);

        }
    
        public void Awake () {
            subPlayerObj = gameObject.transform.FindChild ("SwitchCharacterButton").gameObject;
            beltObj = gameObject.transform.FindChild ("Belts").gameObject;
            BlockObj = gameObject.transform.FindChild ("BlockTop").gameObject;
            Coin = BlockObj.transform.FindChild ("Coins").gameObject;
            _trophyIconChange();
            // The label is set from the saved balance before subscribing, so it is correct before
            // any balance event arrives.
            OnCurrencyBalanceChanged(Game.SaveData.Coin.Get());
            // Subscribed here and removed in OnDestroy, so the handler stays attached for the
            // life of this object.
            Game.SaveData.Coin.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
        }

        void OnDestroy () {
            Game.SaveData.Coin.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
        }

        void OnCurrencyBalanceChanged(int coin) {
            Coin.transform.GetComponent<Text> ().text = coin.ToString ();
        }

        public void OnEnable () {
            // The image is tinted white only when HasGainSubPlayer(2) is true; otherwise it keeps
            // its scene color.
            Image subCharacter = subPlayerObj.GetComponent<Image> ();
            if (SaveData.Progress.HasGainSubPlayer (2)) {
                subCharacter.color = Color.white;
            }
            _beltView ();
            Coin.GetComponent<Text> ().text = SaveData.Coin.Get().ToString ();
            DisplaySwitchCharacterButton ();
        }

        /// <summary>
        /// The button object is active exactly when HasGainSubPlayer(2) is true, and this is
        /// checked again on every enable.
        /// </summary>
        void DisplaySwitchCharacterButton () {
            if (SaveData.Progress.HasGainSubPlayer (2)) {
                transform.FindChild ("SwitchCharacterButton").gameObject.SetActive (true);
            } else {
                transform.FindChild ("SwitchCharacterButton").gameObject.SetActive (false);
            }
        }

        /**
	 * トーナメント優勝実績に応じて、画面左下のベルトに加工を施す
	 */
        void _beltView () {

            int belt = 0;

            // Every enum value is checked, and belt is overwritten on each cleared one, so the
            // last cleared value in Enum.GetValues order wins. For example, if Bronze and Gold are
            // cleared and Gold comes later, belt ends as 3 and the child "3" under Belts is shown.
            foreach (GlobalState.PlayerWinTournament tournament in System.Enum.GetValues(typeof(GlobalState.PlayerWinTournament))) {
                if ( SaveData.Progress.HasClearStageBelt(tournament) ) {
                    switch( tournament ) {
                        case GlobalState.PlayerWinTournament.Bronze:    //ブロンズカップ
                            belt=1;
                            break;
                        case GlobalState.PlayerWinTournament.Silver:    //シルバーカップ
                            belt=2;
                            break;
                        case GlobalState.PlayerWinTournament.Gold:      //ゴールドカップ
                            belt=3;
                            break;
                        case GlobalState.PlayerWinTournament.Platinum:  //プラチナカップ
                            belt=4;
                            break;
                    }
                }
            }
            // A value of 0 means no cup has been won, and then no belt image is touched.
            if(belt>0){
                _beltImageView (belt.ToString(),true);
            }
        }

        void _beltImageView( string name, bool visible ){
            beltObj.transform.FindChild(name).GetComponent<Image>().enabled = visible;
        }

        //トロフィーボタンのアイコン変更
        void _trophyIconChange(){
        
            //トロフィーボタンのアイコンを変更
            Image btn = BlockObj.transform.FindChild ("TrophyButton/Image").transform.GetComponent<Image>();
            // Every sprite in the interface sheet is loaded and scanned by name; on other
            // platforms the button keeps its scene sprite.
            Sprite[] sTrophy = Resources.LoadAll<Sprite> ("UI/Images/interface");

        
            //Android版
            if (Application.platform == RuntimePlatform.Android) {
                foreach (Sprite sp in sTrophy) {
                    if (sp.name == "btn_trophyAndroid") {
                        btn.sprite = sp;
                        btn.rectTransform.sizeDelta = new Vector2(69f,58f);
                        
                    }
                }
            }
        
        }
    }

}
