/*
 * Shared base for Muttan parameter components: Awake stores the saved Muttan equipped avatar in
 * ap, which getting() uses as its config index.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Params.Muttan
{
    public abstract class Base : MonoBehaviour
    {
        protected const int READ_LENGTH = 0; // 読み始め場所 -1

        protected AvatarState.Param ap;

        protected Base() : base()
        {
        }

        public virtual void Awake()
        {
            ap = SaveData.Progress.MuttanEquipAvatar;
        }
    }
}
