/*
 * Shows the secondary wrestler's portrait on the sibling InactiveCharacter image. It builds the
 * sprite sheet path from the saved sub-character ID and sub-player color, in the same way as the
 * main portrait. It refreshes only in OnEnable, because it subscribes to no events.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home {
    public class ChangeSubPlayerImage : MonoBehaviour {

        Sprite[] sprites;

        public void Awake () {
        }

        public void OnEnable () {

            sprites = Resources.LoadAll<Sprite>(filename);
            Sprite sprite = _changePlayer();

            transform.parent.FindChild("InactiveCharacter")
                .gameObject.GetComponent<Image>().sprite = sprite;
        }

        Sprite _changePlayer () {

            foreach (Sprite sp in sprites) {

                if (sp.name == "chara_01_01_01") {
                    // The negative x scale mirrors the portrait horizontally; its size is 0.4 or
                    // 0.8, depending on which sprite name matched.
                    transform.parent.FindChild("InactiveCharacter").localScale = new Vector3(-0.4f, 0.4f, 0.4f);
                    return sp;

                } else if (sp.name == "chara_05_01_01") {
                    transform.parent.FindChild("InactiveCharacter").localScale = new Vector3(-0.8f, 0.8f, 0.8f);
                    return sp;
                }
            }

            return null;

        }

        string filename {
            get{
                // Uses the sub-player's saved color and character, so color 6 with BuBu gives
                // "Characters/chara050106".
                int selectIndex = (int)Game.SaveData.Progress.SelectedSubPlayerColor;
                switch ((Config.Character)Game.SaveData.Progress.SelectedSubCharacterID) {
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

    }

}
