/*
 * Binds the Bubu sprite sheet av03 to motions in Awake. setting and canvasImageSetting add nothing
 * and leave the sprite choice to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Antenna : Base , IItem {
        public override void Awake()
        {
            string format = "{0:00}";
            // Pads 3 to "03", matching BubuParam.Antenna, so Awake loads "Avatars/Bubu/av03", and
            // damage, for example, maps to "av03_02".
            string femaleNum = string.Format(format, 3);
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
