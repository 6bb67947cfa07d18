/*
 * Character with no skill: InvokeSkill never sets IsSkillInvoked, and HitSkill and stopMotion are
 * empty, so only the base approach, back-away and attack motions apply.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class Muttan : Character
    {
        public Muttan(Config.CharacterConfig config) : base(config)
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
