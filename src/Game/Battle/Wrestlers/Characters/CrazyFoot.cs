/*
 * The skill sends the enemy off at full speed in a random horizontal direction. InvokeSkill sets a
 * random velocity, DelegateFixedUpdate rescales it to the configured maximum each step, and the
 * first hit damages the player and ends the skill.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class CrazyFoot : Character
    {
        public CrazyFoot(Config.CharacterConfig config) : base(config)
        {
        }

        public override void DelegateFixedUpdate(Enemy enemy)
        {
            if (IsSkillInvoked)
            {
                LimitSpeed(enemy, Game.Config.Instance.Speed.Maximum);
            }
        }

        public override void InvokeSkill(Enemy enemy)
        {
            if (IsSkillInvoked == false)
            {
                base.InvokeSkill(enemy);
                var maxSpeed = Game.Config.Instance.Speed.Maximum;
                // Each axis is drawn from -max/2..max/2; e.g. a maximum of 10 gives x and z in
                // -5..5, and LimitSpeed then stretches the velocity to length 10.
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
            // Ends the skill by clearing the flag directly rather than through stopSkill, so
            // inviteSkillTime is not reset here.
            IsSkillInvoked = false;
            adStatus = EnemyAction.ActionData.None;
        }

        protected override void stopMotion(Enemy enemy)
        {
        }
    }
}
