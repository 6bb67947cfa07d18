/*
 * Shared base for Bubu avatar items. A subclass's Awake loads one sprite sheet into sprites and
 * calls setDictionary. After that, setting and canvasImageSetting look up the sprite name for a
 * motion and assign each matching sprite to the object's SpriteRenderer or UI Image.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public abstract class Base : MonoBehaviour {
        protected Sprite[] sprites;     
        protected Dictionary<Const.MotionParam,string> avatar_dict = new Dictionary<Const.MotionParam, string>();
        protected readonly string dirname = "Avatars/Bubu/";

        /// <summary>
        /// 画像の初期化
        /// フォルダのファイル名は共通しているため紐づけられる
        /// </summary>
        public virtual void Awake()
        {
        }

        /// <summary>
        /// ゲームオブジェクトへの変更
        /// </summary>
        public virtual void setting(GameObject go, Const.MotionParam mp)
        {
            // Throws KeyNotFoundException if setDictionary never ran, as is the case with the base
            // Awake. If no sprite name matches, the renderer keeps its old sprite.
            string key = avatar_dict[mp];

            foreach (Sprite s in sprites)
            if (s.name == key) {
                SpriteRenderer s_renderer = go.GetComponent<SpriteRenderer>();
                s_renderer.sprite = s;
            }

        }

        /// <summary>
        /// UIオブジェクトへの変更
        /// </summary>
        public virtual void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            string key = avatar_dict[mp];

            foreach (Sprite s in sprites)
            if (s.name == key) {
                UnityEngine.UI.Image i_renderer = go.GetComponent<UnityEngine.UI.Image>();
                i_renderer.sprite = s;
            }
        }

        /// <summary>
        /// ブブの画像の名前と1対1で紐づける
        /// </summary>
        protected void setDictionary (string name) {
            // A second call throws, because Add rejects duplicate keys. For example, name "av05"
            // gives "av05_01" for normal through "av05_06" for attack.
            avatar_dict.Add(Const.MotionParam.normal, name + "_01");
            avatar_dict.Add(Const.MotionParam.damage, name + "_02");
            avatar_dict.Add(Const.MotionParam.win,    name + "_03");
            avatar_dict.Add(Const.MotionParam.lose,   name + "_04");
            avatar_dict.Add(Const.MotionParam.charge, name + "_05");
            avatar_dict.Add(Const.MotionParam.attack, name + "_06");
        }
    }
}
