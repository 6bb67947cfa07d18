/*
 * Shows the main wrestler's portrait and avatar overlay on the home screen. On each enable it
 * loads the sprite sheet for the saved character and color, picks the portrait sprite and sets its
 * scale, then copies it into this object's CharacterImage and into the sibling NameButton's
 * CharacterImage. The coin balance handler just re-runs OnEnable, so any code that raises
 * Coin.CurrencyBalanceChanged, as ColorChangePanel does after a color pick, also refreshes the
 * portrait.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home {
    public class ChangePlayerImage : MonoBehaviour {

        Sprite[] sprites;

        public void Awake () {
            Game.SaveData.Coin.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
        }

        void OnDestroy () {
            Game.SaveData.Coin.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
        }

        public void OnEnable () {

            sprites = Resources.LoadAll<Sprite>(filename);
            Sprite sprite = _changePlayer();

            transform.FindChild("CharacterImage")
                .gameObject.GetComponent<Image>().sprite = sprite;
            transform.parent.FindChild("NameButton/CharacterImage")
                .gameObject.GetComponent<Image>().sprite = sprite;

            // When no avatar sprite is selected, the overlay Image is disabled instead of being
            // shown empty.
            if (avatar_image == null) {
                gameObject.transform.FindChild ("CharacterImage/Avatar")
                    .gameObject.GetComponent<Image>().enabled = false;
            } else {
                gameObject.transform.FindChild ("CharacterImage/Avatar")
                    .gameObject.GetComponent<Image>().enabled = true;
                gameObject.transform.FindChild ("CharacterImage/Avatar")
                    .gameObject.GetComponent<Image>().sprite = avatar_image;
            }
        }

        /// <summary>
        /// Returns the first sprite whose name matches either character, after setting a
        /// per-character scale of 0.5 or 0.9; it returns null when the sheet holds neither name.
        /// </summary>
        Sprite _changePlayer () {

            foreach (Sprite sp in sprites) {
                if (sp.name == "chara_01_01_01") {
                    transform.FindChild ("CharacterImage").localScale = new Vector3 (0.5f, 0.5f, 0.5f);
                    return sp;
                } else if (sp.name == "chara_05_01_01") {
                    transform.FindChild ("CharacterImage").localScale = new Vector3 (0.9f, 0.9f, 0.9f);
                    return sp;
                }
            }
            return null;

        }

        /// <summary>
        /// The path joins a character prefix with the color index padded to two digits, so Muttan
        /// with color 3 gives "Characters/chara010103".
        /// </summary>
        string filename {
            get{
                int selectIndex = (int)Game.SaveData.Progress.SelectedPlayerColor;
                switch ((Config.Character)Game.SaveData.Progress.SelectedCharacterID) {
                case Config.Character.Muttan:
                    return "Characters/chara0101" + (selectIndex).ToString ("D2");
                case Config.Character.BuBu:
                    return "Characters/chara0501" + (selectIndex).ToString ("D2");
                default:
                    return string.Empty;
                }
            }
        }

        Sprite avatar_image {
            get{
                return AvatarState.FindSelectedAvatarSprite(0);
            }
        }

        void OnCurrencyBalanceChanged(int coin) {
            OnEnable ();
        }

    }

}
