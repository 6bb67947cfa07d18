/*
 * Binds the Bubu sprite sheet av10 to motions in Awake. setting and canvasImageSetting add nothing
 * and leave the sprite choice to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Devilwings : Base , IItem {
        public override void Awake()
        {
            string format = "{0:00}";
            // 10 stays "10", matching BubuParam.Devilwings, so Awake loads "Avatars/Bubu/av10" and
            // normal maps to "av10_01".
            string femaleNum = string.Format(format, 10);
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
