/*
 * Muttan avatar item: Awake loads its sprite set and motion dictionary, and the setting overrides
 * hand off to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Tutu : Base, IItem
    {
        public Tutu() : base()
        {
        }

        public override void Awake()
        {
            // 19 keeps its two digits, so sprites load from Avatars/Muttan/av19 with names av19_01
            // onward.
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
