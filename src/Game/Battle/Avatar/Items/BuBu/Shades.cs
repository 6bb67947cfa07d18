/*
 * Binds the Bubu sprite sheet av16 to motions in Awake. Both setting methods only call Base, which
 * picks the sprite for the motion.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Shades : Base , IItem {
        public override void Awake()
        {
            string format = "{0:00}";
            // 16 stays "16", matching BubuParam.Shades, so sprites load from "Avatars/Bubu/av16"
            // and lose maps to "av16_04".
            string femaleNum = string.Format(format, 16);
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
