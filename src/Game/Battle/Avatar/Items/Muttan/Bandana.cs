/*
 * Muttan avatar item that loads its sprite folder on Awake and fills the motion dictionary; sprite
 * selection is left to Base.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Bandana : Base, IItem
    {
        public Bandana() : base()
        {
        }

        public override void Awake()
        {
            // Padding makes 7 into "07", so the folder is Avatars/Muttan/av07.
            string id = string.Format("{0:00}", 7);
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
