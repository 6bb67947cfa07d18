/*
 * The skill is a timed version of CrazyFoot's: a random horizontal velocity held at the configured
 * maximum speed for SkillAttackTimer seconds. Hits inside that window damage the player without
 * ending the skill, so several hits are possible. stopSkill ends it when the time runs out, and
 * stopMotion does nothing.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class SilverTurtle : Character
    {
        public SilverTurtle(Config.CharacterConfig config) : base(config)
        {
        }

        public override void DelegateFixedUpdate(Enemy enemy)
        {
            if (IsSkillInvoked)
            {
                LimitSpeed(enemy, Game.Config.Instance.Speed.Maximum);
                inviteSkillTime += UnityEngine.Time.fixedDeltaTime;
                // The window length comes from SkillAttackTimer, not SkillTimer.
                if (inviteSkillTime >= SkillAttackTimer)
                {
                    base.stopSkill(enemy);
                }
            }
            else
            {
                inviteSkillTime = 0;
            }
        }

        public override void InvokeSkill(Enemy enemy)
        {
            if (IsSkillInvoked == false)
            {
                base.InvokeSkill(enemy);
                var maxSpeed = Game.Config.Instance.Speed.Maximum;
                // Each axis is drawn from -max/2..max/2 before LimitSpeed stretches the velocity
                // to the maximum.
                var x = UnityEngine.Random.Range(0f, maxSpeed) - (maxSpeed / 2);
                var z = UnityEngine.Random.Range(0f, maxSpeed) - (maxSpeed / 2);
                enemy.GetComponent<UnityEngine.Rigidbody>().velocity = new UnityEngine.Vector3(x, 0, z);
            }
        }

        protected override void HitSkill(Enemy enemy, Player player)
        {
            player.Damage(AttackPower);
            player.playerSpeedAdjustment();
            if (!player.Speed.IsFever())
            {
              BattleAnimeManager.special(BattleAnime.Const.SPECIAL_ENEMY_TAIATARI_MOTION, enemy.gameObject, player.gameObject);
            }
            // Stops only if the window has already elapsed; otherwise the turtle keeps moving and
            // can hit again.
            if (inviteSkillTime >= SkillAttackTimer)
            {
                base.stopSkill(enemy);
            }
        }

        protected override void stopMotion(Enemy enemy)
        {
        }
    }
}
