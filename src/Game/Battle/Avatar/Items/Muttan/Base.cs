/*
 * Shared sprite logic for Muttan items: a subclass loads its sprite set in Awake and calls
 * setDictionary, and then setting or canvasImageSetting finds the sprite named for a motion and
 * assigns it to the SpriteRenderer or UI Image on the given object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public abstract class Base : MonoBehaviour
    {
        protected Sprite[] sprites;
        protected readonly string dirname = "Avatars/Muttan/";
        /// <summary>
        /// Filled only by setDictionary; until then every lookup throws KeyNotFoundException.
        /// </summary>
        protected Dictionary<Const.MotionParam, string> avatar_dict = new Dictionary<Const.MotionParam, string>();

        protected Base() : base()
        {
        }

        public virtual void Awake()
        {
            //処理なし
        }

        public virtual void setting(GameObject go, Const.MotionParam mp)
        {
            // The loop does not stop at a match, so the last sprite with that name wins; with no
            // match the target keeps its current sprite.
            string name = avatar_dict[mp];

            foreach (Sprite sprite in sprites)
            {
                if (sprite.name == name)
                {
                    SpriteRenderer sp = go.GetComponent<SpriteRenderer>();

                    sp.sprite = sprite;
                }
            }
        }

        public virtual void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            string name = avatar_dict[mp];

            foreach (Sprite sprite in sprites)
            {
                if (sprite.name == name)
                {
                    UnityEngine.UI.Image img = go.GetComponent<UnityEngine.UI.Image>();

                    img.sprite = sprite;
                }
            }
        }

        /// <summary>
        /// Avatar辞書登録
        /// </summary>
        /// <param name="name">ファイル名</param>
        protected void setDictionary(string name)
        {
            // Names take fixed suffixes; charge maps to _05 and attack to _06, so "av07" gives
            // "av07_06" for attack. A second call throws on the duplicate keys.
            avatar_dict.Add(Const.MotionParam.normal, name + "_01");
            avatar_dict.Add(Const.MotionParam.damage, name + "_02");
            avatar_dict.Add(Const.MotionParam.win, name + "_03");
            avatar_dict.Add(Const.MotionParam.lose, name + "_04");
            avatar_dict.Add(Const.MotionParam.charge, name + "_05");
            avatar_dict.Add(Const.MotionParam.attack, name + "_06");
        }
    }
}
