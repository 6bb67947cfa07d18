/*
 * Muttan avatar item: Awake loads the sprite array and motion dictionary that Base uses to pick a
 * sprite.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Headphones : Base, IItem
    {
        public Headphones() : base()
        {
        }

        public override void Awake()
        {
            // 17 needs no padding, so the folder is Avatars/Muttan/av17 and the sprites are named
            // av17_01 to av17_06.
            string id = string.Format("{0:00}", 17);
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
