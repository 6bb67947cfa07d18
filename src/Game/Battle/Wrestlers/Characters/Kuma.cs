/*
 * The skill is a body slam: the bear jumps, is snapped to height 10, then tweened down onto the
 * player's position at that moment. When it touches the ring box during the skill, it is pinned
 * vertically and dropped to 1.8. The player then takes damage, sees a tackle animation unless in
 * fever, and the camera shakes. Finally the skill flag clears.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class Kuma : Character
    {

        UnityEngine.GameObject target;
        UnityEngine.GameObject PlayerObj;
        UnityEngine.Vector3 before_pos;

        public Kuma(Config.CharacterConfig config) : base(config)
        {
        }

        public override void DelegateOnCollisionEnter(Enemy enemy, UnityEngine.Collision collision)
        {
            // Collisions outside the skill are ignored, so ordinary contact with the ring triggers
            // nothing.
            if (!IsSkillInvoked)
            {
                return;
            }
            // スキルの攻撃クマがリングと衝突したらスキル終了
            if (collision.gameObject.name == "TheRingBox")
            {
                // Locks Y position and all rotation so the landed bear can only move in the ring
                // plane.
                enemy.GetComponent<UnityEngine.Rigidbody>().constraints =
                        UnityEngine.RigidbodyConstraints.None |
                        UnityEngine.RigidbodyConstraints.FreezePositionY |
                        UnityEngine.RigidbodyConstraints.FreezeRotationX |
                        UnityEngine.RigidbodyConstraints.FreezeRotationY |
                        UnityEngine.RigidbodyConstraints.FreezeRotationZ;
                
                // The damage lands on the tagged player wherever the bear touches the ring, not on
                // contact with the player.
                var player = UnityEngine.GameObject.FindGameObjectWithTag("PlayerTag").gameObject.GetComponent<Player>();
                HitSkill(enemy, player);
            }
        }

        public override void InvokeSkill(Enemy enemy)
        {
            if (IsSkillInvoked == false)
            {
                base.InvokeSkill(enemy);
                _skillMotion(enemy);
            }
        }

        protected override void HitSkill(Enemy enemy, Player player)
        {
            _skillStopMotion(enemy);
            player.Damage(AttackPower);
            player.playerSpeedAdjustment();
            if (!player.Speed.IsFever())
            {
              BattleAnimeManager.special(BattleAnime.Const.SPECIAL_ENEMY_TAIATARI_MOTION, enemy.gameObject, player.gameObject);
            }
            // Shakes the main camera by 1 unit on x and y for 0.3 s.
            iTween.ShakePosition(UnityEngine.Camera.main.gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.3f));
            IsSkillInvoked = false;
            adStatus = EnemyAction.ActionData.None;
        }

        /// <summary>
        /// Captures the starting position, then snaps the bear to y 10 at once and makes it
        /// kinematic before _skillAttack starts the dive.
        /// </summary>
        private void _skillMotion(Enemy enemy)
        {
            BattleAnimeManager.jump(enemy.gameObject, enemy.gameObject.transform.position);
            target = enemy.gameObject;
            before_pos = target.transform.position;
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("x", before_pos.x);
            hash.Add("y", 10f);
            hash.Add("z", before_pos.z);
            hash.Add("EaseType", iTween.EaseType.linear);
            hash.Add("time", 2f);
            iTween.MoveTo(target, hash);
            _skillMotionSkale();
            target.transform.position = new UnityEngine.Vector3(target.transform.position.x, 10, target.transform.position.z);
            target.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
            _skillAttack(enemy);
        }

        private void _skillMotionSkale()
        {
        }

        /// <summary>
        /// Aims at the player's position as it is now, at y 1.4 over 0.5 s, so the dive does not
        /// follow the player afterwards; physics is re-enabled right away.
        /// </summary>
        private void _skillAttack(Enemy enemy)
        {
            PlayerObj = UnityEngine.GameObject.Find("Player");
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("x", PlayerObj.transform.position.x);
            hash.Add("y", 1.4f);
            hash.Add("z", PlayerObj.transform.position.z);
            hash.Add("EaseType", iTween.EaseType.linear);
            hash.Add("time", 0.5f);
            iTween.MoveTo(target, hash);
            enemy.gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
        }

        /// <summary>
        /// Plays the get-down animation and sets the bear's height to 1.8 directly on the
        /// transform.
        /// </summary>
        private void _skillStopMotion(Enemy enemy)
        {
            BattleAnimeManager.getDown(enemy.gameObject, enemy.gameObject.transform.position);
            var position = new UnityEngine.Vector3(enemy.gameObject.transform.position.x, 1.8f , enemy.gameObject.transform.position.z);
            enemy.gameObject.transform.position = position;
        }

        protected override void stopMotion(Enemy enemy)
        {
        }
    }
}
