/*
 * Shared base for BuBu parameter components: Awake stores the saved BuBu equipped avatar in ap,
 * and getting() uses it as its config index.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Params.BuBu
{
    public abstract class Base : MonoBehaviour
    {
        protected const int READ_LENGTH = 1; // 読み始め場所 -1

        protected AvatarState.BubuParam ap;

        protected Base() : base()
        {
        }

        public virtual void Awake()
        {
            ap = SaveData.Progress.BubuEquipAvatar;
        }
    }
}
