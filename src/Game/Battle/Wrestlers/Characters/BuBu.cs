/*
 * Character with no skill: InvokeSkill never sets IsSkillInvoked, and HitSkill and stopMotion do
 * nothing, so only the inherited movement and attack methods act.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class BuBu : Character
    {
        public BuBu(Config.CharacterConfig config) : base(config)
        {
        }

        public override void InvokeSkill(Enemy enemy)
        {
        }

        protected override void HitSkill(Enemy enemy, Player player)
        {
        }

        protected override void stopMotion(Enemy enemy)
        {
        }
    }
}
