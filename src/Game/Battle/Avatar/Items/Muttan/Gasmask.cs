/*
 * Muttan avatar item whose Awake prepares sprites and per-motion names, leaving the drawing to
 * Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Gasmask : Base, IItem
    {
        public Gasmask() : base()
        {
        }

        public override void Awake()
        {
            // Padding turns 8 into "08", so sprites load from Avatars/Muttan/av08.
            string id = string.Format("{0:00}", 8);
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
