/*
 * Muttan avatar item whose Awake loads its sprite set and registers one sprite name per motion;
 * the setting overrides just hand off to the Base lookup.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Afro : Base, IItem
    {
        public Afro() : base()
        {
        }

        public override void Awake()
        {
            // Two-digit padding turns 2 into "02", so sprites load from Avatars/Muttan/av02.
            string id = string.Format("{0:00}", 2);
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
