/*
 * Supplies BuBu's HP bonus: it reads HpAdd from the avatar's entry in AvatarParamConfigs block 1,
 * returning 0 if that entry's AvatarId differs from the id used.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Params.BuBu
{
    public class Hp : Base, IParams
    {
        public Hp() : base()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        public float getting()
        {
            // Config参照
            int avatarid = (int)ap;
            // Block 1 selects BuBu's configs, while the Muttan parameter classes read block 0.
            int chara_prm = 1;

            // The entry at the avatar's index must carry the same AvatarId; for example, id 2
            // returns Configs[2]'s HpAdd only if its AvatarId is 2.
            if (Config.Instance.AvatarParamConfigs[chara_prm].Configs[avatarid].AvatarId == avatarid)
            {
                return Config.Instance.AvatarParamConfigs[chara_prm].Configs[avatarid].AvatarItemParamConfig.HpAdd;
            }
            else
            {
                return 0f;
            }
        }

        public float getting(int avatarId)
        {
            // Config参照
            int id = avatarId;
            int chara_prm = 1;

            if (Config.Instance.AvatarParamConfigs[chara_prm].Configs[id].AvatarId == id)
            {
                return Config.Instance.AvatarParamConfigs[chara_prm].Configs[id].AvatarItemParamConfig.HpAdd;
            }
            else
            {
                return 0f;
            }
        }
    }
}
