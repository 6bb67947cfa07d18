/*
 * Muttan avatar item that loads its sprites and registers motion names on Awake, relying on Base
 * to draw.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Unicorn : Base, IItem
    {
        public Unicorn() : base()
        {
        }

        public override void Awake()
        {
            // Padding turns 3 into "03", so the folder is Avatars/Muttan/av03.
            string id = string.Format("{0:00}", 3);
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
