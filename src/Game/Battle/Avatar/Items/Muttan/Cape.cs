/*
 * Muttan avatar item that prepares its sprite set and motion names on Awake, with drawing done by
 * Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Cape : Base, IItem
    {
        public Cape() : base()
        {
        }

        public override void Awake()
        {
            // Padding turns 5 into "05", so sprites load from Avatars/Muttan/av05.
            string id = string.Format("{0:00}", 5);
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
