/*
 * Empty Bubu item: Awake loads no sprites and builds no dictionary, and both setting methods hide
 * the target's renderer instead.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items.BuBu
{
    public class None : Base , IItem {
        /// <summary>
        /// 初期化
        /// ここだけは別の実装をしている
        /// </summary>
        public override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// ゲームオブジェクトへの変更
        /// </summary>
        public override void setting(GameObject go, Const.MotionParam mp)
        {
            SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
            // Base.setting only swaps sprites, so a renderer hidden here stays off if another item
            // is later applied to the same object.
            sr.enabled = false;
        }

        /// <summary>
        /// UIオブジェクトへの変更
        /// </summary>
        public override void canvasImageSetting(GameObject go, Const.MotionParam mp)
        {
            var i = go.GetComponent<UnityEngine.UI.Image>();
            i.enabled = false;
        }
    }
}
