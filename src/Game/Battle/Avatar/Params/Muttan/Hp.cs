/*
 * Supplies Muttan's HP bonus: it reads HpAdd from the avatar's entry in AvatarParamConfigs block
 * 0, returning 0 if the entry's AvatarId differs from the id.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Params.Muttan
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

            // The entry at the avatar's index must carry the same AvatarId; for example, id 2
            // returns HpAdd only if Configs[2].AvatarId is 2.
            if (Config.Instance.AvatarParamConfigs[0].Configs[avatarid].AvatarId == avatarid)
            {
                return Config.Instance.AvatarParamConfigs[0].Configs[avatarid].AvatarItemParamConfig.HpAdd;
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

            if (Config.Instance.AvatarParamConfigs[0].Configs[id].AvatarId == id)
            {
                return Config.Instance.AvatarParamConfigs[0].Configs[id].AvatarItemParamConfig.HpAdd;
            }
            else
            {
                return 0f;
            }
        }
    }
}
