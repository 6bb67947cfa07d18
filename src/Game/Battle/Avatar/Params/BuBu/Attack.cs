/*
 * Supplies the BuBu attack bonus: it reads the config entry for an avatar id from block 1 of
 * AvatarParamConfigs and returns AttackAddPower, or 0 when that entry's AvatarId differs.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Params.BuBu
{
    public class Attack : Base, IParams
    {
        public Attack() : base()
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
            // Block 1 holds BuBu's configs, while the Muttan parameter classes read block 0.
            int chara_prm = 1;

            // Configs is indexed by avatar id, and the entry counts only if its AvatarId equals
            // that index; for id 3, Configs[3].AvatarId must be 3.
            if (Config.Instance.AvatarParamConfigs[chara_prm].Configs[avatarid].AvatarId == avatarid)
            {
                return Config.Instance.AvatarParamConfigs[chara_prm].Configs[avatarid].AvatarItemParamConfig.AttackAddPower;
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
                return Config.Instance.AvatarParamConfigs[chara_prm].Configs[id].AvatarItemParamConfig.AttackAddPower;
            }
            else
            {
                return 0f;
            }
        }
    }
}
