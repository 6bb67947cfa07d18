/*
 * Shows the color-reward screen for the selected character. Open activates it, and each activation
 * refreshes the character image from the character and color selected in Progress, plays a crowd
 * cheer and sizes the image for that character. Start only caches the sound component and
 * localizes the header.
 */
using UnityEngine;
using System.Collections;
using Game.SaveData;
using Game.UI.Sound;

namespace Game.UI.PlayerColor
{
    /// <summary>
    /// 色取得画面
    /// </summary>
    public class PlayerColorUI : MonoBehaviour
    {
        //レーベルキー
        private const string HEADER_GET_COLOR = "HEADER_GET_COLOR";

        Play SoundPlayObj;
        
		public PlayerColorUI ()
		{
		}

        public void Start()
        {
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
            transform.FindChild("Header/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(HEADER_GET_COLOR);
        }
        
        /// <summary>
        /// 画面を開いた時に制御を行う
        /// </summary>
        public void OnEnable()
        {
            //分身画像の更新
            UnityEngine.UI.Image playerImage = transform.FindChild("CharacterImage").GetComponent<UnityEngine.UI.Image>();
            playerImage.sprite = FindSprite();
            // The sound component is fetched again here because, on the first activation, OnEnable
            // runs before Start has cached it.
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
            SoundPlayObj.crowdCheer(1);

            // Only these two characters get a fixed scale; other characters keep whatever scale
            // the image already has.
            switch ((Config.Character)Progress.SelectedCharacterID)
            {
                case Config.Character.Muttan: // ムッたん
                    transform.FindChild("CharacterImage").localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    break;
                case Config.Character.BuBu: // ブーブー
                    transform.FindChild("CharacterImage").localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    break;
            }
        }

        /// <summary>
        /// 画面を開く
        /// </summary>
        public void Open()
        {
            gameObject.SetActive(true);
        }
        
        private Sprite FindSprite()
        {
            //キャラIDからリソースファイル名の一部を決定
            string playerID = Progress.SelectedCharacterID == 1 ? "1" : "5";
            
            //色IDからリソースファイル名の一部を決定
            int colorID = (int)Progress.SelectedPlayerColor;
            
            // Character ID 1 maps to "1" and any other ID maps to "5". With ID 1 and color 3, the
            // path is "Characters/chara010103" and the wanted sprite is "chara_01_01_01".
            string path = "Characters/chara0" + playerID + "01" + colorID.ToString("D2");
            
            Sprite[] assets = Resources.LoadAll<Sprite>(path);
            
            // Only the sprite with the matching name is returned, after the chosen color ID is
            // logged as a "Color" event through FlurryManager.
            foreach (Sprite s in assets)
            {
                if (s.name == "chara_0" + playerID + "_01_01")
                {
                    //Flurry: 選択された色のログを送信
                    System.Collections.Hashtable parms = new System.Collections.Hashtable();
                    parms.Add("Colors", colorID);
                    FlurryManager.logEvent("Color", parms);
                    return s;
                }
            }
            // This is reached when the sprite sheet is missing or lacks that sprite, so opening
            // the screen then throws.
            throw new System.IndexOutOfRangeException("Player color not found"); //configファイルに対して参照が不正
        }
    }
}
