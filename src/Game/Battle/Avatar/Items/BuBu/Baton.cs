/*
 * Binds the Bubu sprite sheet av18 to motions in Awake. setting and canvasImageSetting add nothing
 * and leave the sprite choice to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Baton : Base , IItem {
        public override void Awake()
        {
            string format = "{0:00}";
            // 18 is already two digits, matching BubuParam.Baton, so sprites load from
            // "Avatars/Bubu/av18" and win maps to "av18_03".
            string femaleNum = string.Format(format, 18);
            string fileName = "av" + femaleNum;

            sprites = Resources.LoadAll<Sprite>(dirname + fileName);
            setDictionary(fileName);
        }

        /// <summary>
        /// ゲームオブジェクトへの変更
        /// </summary>
        public override void setting(GameObject go, Const.MotionParam mp)
        {
            base.setting(go, mp);
        }

        /// <summary>
        /// UIオブジェクトへの変更
        /// </summary>
        public override void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            base.canvasImageSetting(go, mp);
        }
    }
}
