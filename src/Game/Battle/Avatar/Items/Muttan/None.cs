/*
 * Item for an empty slot: it loads no sprites and leaves the motion dictionary empty, and instead
 * of choosing a sprite it disables the target's SpriteRenderer or UI Image.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.Muttan
{
    public class None : Base, IItem
    {
        public None() : base()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        public override void setting(GameObject go, Const.MotionParam mp)
        {
            var spr = go.GetComponent<SpriteRenderer>();
            // Only the renderer is disabled; its sprite field is left as it was.
            spr.enabled = false;
        }

        public override void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            var img = go.GetComponent<UnityEngine.UI.Image>();
            img.enabled = false;
        }
    }
}
