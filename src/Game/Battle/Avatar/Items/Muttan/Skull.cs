/*
 * Muttan avatar item: Awake loads the sprites and motion names, and both setting overrides
 * delegate to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Skull : Base, IItem
    {
        public Skull() : base()
        {
        }

        public override void Awake()
        {
            // Padding makes 9 into "09", so sprites come from Avatars/Muttan/av09.
            string id = string.Format("{0:00}", 9);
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
