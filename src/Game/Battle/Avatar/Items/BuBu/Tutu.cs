/*
 * BuBu avatar item: Awake loads sprites from the inherited dirname plus "av19" and registers
 * motion names, and both setting overrides pass straight to its Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class Tutu : Base, IItem
    {
        public Tutu() : base()
        {
        }

        public override void Awake()
        {
            // Padding 19 with "{0:00}" leaves it as "19", so the folder name is "av19".
            string id = string.Format("{0:00}", 19);
            string name = "av" + id;

            sprites = Resources.LoadAll<Sprite>(dirname + name);
            setDictionary(name);
        }

        public override void setting(GameObject go, Const.MotionParam mp)
        {
            base.setting(go, mp);
        }

        public override void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            base.canvasImageSetting(go, mp);
        }
    }
}
