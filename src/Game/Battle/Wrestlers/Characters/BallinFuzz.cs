/*
 * Character whose skill hit adjusts the player's speed through playerSpeedAdjustment; invoking the
 * skill and stopping its motion do nothing.
 */
using Game.Battle.Wrestlers.Motion.Enemys;
using UnityEngine;

namespace Game.Battle.Wrestlers.Characters
{
    public class BallinFuzz : Character
    {
        public BallinFuzz(
            Config.CharacterConfig config
        ) : base(config) { }

        public override void InvokeSkill(Enemy enemy)
        {
            
        }

        protected override void HitSkill(Enemy enemy, Player player)
        {
            player.playerSpeedAdjustment();
        }

        protected override void stopMotion(Enemy enemy)
        {
            
        }
    }
}
