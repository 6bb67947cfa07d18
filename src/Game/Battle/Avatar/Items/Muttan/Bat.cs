/*
 * Muttan avatar item that loads its sprites and motion names on Awake and uses Base for all sprite
 * switching.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Bat : Base, IItem
    {
        public Bat() : base()
        {
        }

        public override void Awake()
        {
            // 6 is padded to "06", so sprites come from Avatars/Muttan/av06.
            string id = string.Format("{0:00}", 6);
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
