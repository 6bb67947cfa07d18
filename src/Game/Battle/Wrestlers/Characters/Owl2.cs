/*
 * Uses the same lift, mirror and effect as Owl1, but during the skill the owl keeps closing on the
 * player and drags the OwlSkill effect with it. Each step, DelegateFixedUpdate calls the base
 * approach and keeps the effect under the owl in x and z. It ends the skill after SkillTimer
 * seconds. Stopping tweens the scale back over 0.3 s and snaps the position back at once. HitSkill
 * is empty, so Hit has no effect.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class Owl2 : Character
    {
        UnityEngine.Vector3 before_pos;
        UnityEngine.GameObject target;
        UnityEngine.Vector3 before_scale;
        /// <summary>
        /// The OwlSkill effect object, assigned in _skillTarget; DelegateFixedUpdate dereferences
        /// it, so it relies on InvokeSkill having reached _skillTarget first.
        /// </summary>
        UnityEngine.GameObject part;

        public Owl2(Config.CharacterConfig config) : base(config)
        {
        }

        public override void DelegateFixedUpdate(Enemy enemy)
        {
            if (IsSkillInvoked)
            {
                // Looks up the Player by name on every physics step during the skill.
                var player = UnityEngine.GameObject.Find("Player").GetComponent<Player>();
                // Calls the base approach, not the override, so the owl glides toward the player
                // without hopping.
                base.approach(enemy, player);

                inviteSkillTime += UnityEngine.Time.fixedDeltaTime;
                // The effect keeps its own height and follows only the owl's x and z.
                part.transform.position = new UnityEngine.Vector3(enemy.gameObject.transform.position.x, part.transform.position.y, enemy.gameObject.transform.position.z);
                // Ends the skill after SkillTimer seconds of fixed steps, e.g. about 150 steps for
                // 3 s at 0.02.
                if (inviteSkillTime >= SkillTimer)
                {
                    base.stopSkill(enemy);
                }
            }
            else
            {
                // Reset outside the skill so each invocation gets a full SkillTimer window.
                inviteSkillTime = 0;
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

        // 管理人の独特なモーション
        public override void specialMovement(Enemy enemy)
        {
            var rb = enemy.GetComponent<UnityEngine.Rigidbody>();
            rb.constraints =
                    UnityEngine.RigidbodyConstraints.FreezeRotationX |
                    UnityEngine.RigidbodyConstraints.FreezeRotationY |
                    UnityEngine.RigidbodyConstraints.FreezeRotationZ;
            rb.AddForce(new UnityEngine.Vector3(0f, 180f, 0f), UnityEngine.ForceMode.Impulse);
        }

        protected override void HitSkill(Enemy enemy, Player player)
        {
        }

        public override void approach(Enemy enemy, Player player)
        {
            base.approach(enemy, player);
            // Hops once per None state and then sets Jump, so repeated approaches don't keep
            // launching the owl.
            if (adStatus == EnemyAction.ActionData.None)
            {
                specialMovement(enemy);
                adStatus = EnemyAction.ActionData.Jump;
            }
        }

        private void _skillMotion(Enemy enemy)
        {
            target = enemy.gameObject;
            before_pos = target.transform.position;
            before_scale = target.transform.localScale;
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("x", target.transform.position.x);
            hash.Add("y", 5f);
            hash.Add("z", target.transform.position.z);
            hash.Add("EaseType", iTween.EaseType.linear);
            hash.Add("time", 0.3f);
            iTween.MoveTo(target, hash);
            // Snapped straight to y 5 and made kinematic, so the base approach in
            // DelegateFixedUpdate moves it at that height.
            target.transform.position = new UnityEngine.Vector3(target.transform.position.x, 5, target.transform.position.z);
            target.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
            _skillMotionSkale();
        }

        private void _skillMotionSkale()
        {
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("x", -0.38f);
            hash.Add("y", 0.38f);
            hash.Add("z", 0.38f);
            hash.Add("EaseType", iTween.EaseType.linear);
            hash.Add("time", 0.3f);
            iTween.ScaleTo(target, hash);
            _skillTarget(true);
        }

        private void _skillTarget(bool flag)
        {
            // Re-fetched on every call and reset to before_pos at scale 0.5 before being shown or
            // hidden with its Feathers02 child.
            part = UnityEngine.GameObject.Find("Battle").transform.FindChild("OwlSkill").gameObject;
            part.transform.position = before_pos;
            part.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
            part.SetActive(flag);
            part.transform.FindChild("Feathers02").gameObject.SetActive(flag);
        }

        public void skillTarget()
        {
            _skillTarget(false);
        }

        private void _skillStopMotion(Enemy enemy)
        {
            var target = enemy.gameObject;
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add("x", before_scale.x);
            hash.Add("y", before_scale.y);
            hash.Add("z", before_scale.z);
            hash.Add("EaseType", iTween.EaseType.linear);
            hash.Add("time", 0.3f);
            iTween.ScaleTo(target, hash);
            // Unlike Owl1, the position is restored instantly while only the scale tweens, and
            // physics is re-enabled right after.
            target.transform.position = before_pos;
            target.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
            _skillTarget(false);
        }

        protected override void stopMotion(Enemy enemy)
        {
            _skillStopMotion(enemy);
        }
    }
}
