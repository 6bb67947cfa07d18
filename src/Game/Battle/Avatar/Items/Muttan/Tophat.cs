/*
 * Muttan avatar item that prepares its sprite array and motion names on Awake, with Base picking
 * and applying the sprite.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class Tophat : Base, IItem
    {
        public Tophat() : base()
        {
        }

        public override void Awake()
        {
            // 14 stays "14", giving the folder Avatars/Muttan/av14 and the sprite names av14_01 to
            // av14_06.
            string id = string.Format("{0:00}", 14);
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
