/*
 * Binds the Bubu sprite sheet av01 to motions in Awake. Both setting methods only call Base, which
 * picks the sprite for the motion.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Bandhair : Base , IItem {
        public override void Awake()
        {
            string format = "{0:00}";
            // Pads 1 to "01", matching BubuParam.Bandhair, so Awake loads "Avatars/Bubu/av01" and
            // keys run from "av01_01" for normal to "av01_06" for attack.
            string femaleNum = string.Format(format, 1);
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
