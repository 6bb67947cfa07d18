/*
 * Muttan avatar item that loads its sprite folder and motion dictionary on Awake and relies on
 * Base to set sprites.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Crown : Base, IItem
    {
        public Crown() : base()
        {
        }

        public override void Awake()
        {
            // 20 needs no padding, so sprites come from Avatars/Muttan/av20 with names av20_01 to
            // av20_06.
            string id = string.Format("{0:00}", 20);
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
