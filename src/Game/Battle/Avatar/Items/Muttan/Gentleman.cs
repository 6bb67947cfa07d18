/*
 * Muttan avatar item that loads its sprite set on Awake and registers motion names; the setting
 * overrides only call Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Gentleman : Base, IItem
    {
        public Gentleman() : base()
        {
        }

        public override void Awake()
        {
            // 13 stays "13" after formatting, giving the folder Avatars/Muttan/av13 and names from
            // av13_01 to av13_06.
            string id = string.Format("{0:00}", 13);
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
