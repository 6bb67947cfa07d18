/*
 * The skill lifts the owl to height 5, mirrors its scale, and shows the shared OwlSkill effect
 * with its Feathers01 child at the owl's starting spot. DelegateFixedUpdate counts skill time, and
 * once SkillTimer is reached stopSkill calls stopMotion. That tweens scale and position back over
 * 0.6 s and hides the effect. Outside the skill, approach makes the owl hop whenever adStatus is
 * None. HitSkill is empty, so Hit has no effect.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class Owl1 : Character
    {
        /// <summary>
        /// Position and scale captured at skill start; the restore tweens return to them.
        /// </summary>
        UnityEngine.Vector3 before_pos;
        UnityEngine.GameObject target;
        UnityEngine.Vector3 before_scale;

        public Owl1(Config.CharacterConfig config) : base(config)
        {
        }

        public override void DelegateFixedUpdate(Enemy enemy)
        {
            if (IsSkillInvoked)
            {
                // The window lasts roughly SkillTimer / fixedDeltaTime steps, e.g. about 150 for 3
                // s at 0.02.
                inviteSkillTime += UnityEngine.Time.fixedDeltaTime;
                if (inviteSkillTime >= SkillTimer)
                {
                    base.stopSkill(enemy);
                }
            }
            else
            {
                // Kept at 0 outside the skill so the next invocation starts a full window.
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
            // Replaces all constraints with rotation freezes only, clearing any position lock,
            // then launches the owl upward with a 180-unit impulse.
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
            // Hops only when adStatus is None and then marks it Jump, so later approaches just
            // walk until something resets it to None, such as stopSkill.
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
            // Snaps the owl to y 5 alongside the tween and makes it kinematic so it stays aloft.
            target.transform.position = new UnityEngine.Vector3(target.transform.position.x, 5, target.transform.position.z);
            target.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
            _skillMotionSkale();
        }

        private void _skillMotionSkale()
        {
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            // The negative x scale mirrors the owl along x.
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
            // The effect object is reused: it is always placed at before_pos with scale 0.5, then
            // shown or hidden together with its Feathers01 child.
            var owl = UnityEngine.GameObject.Find("Battle").transform.FindChild("OwlSkill").gameObject;
            owl.transform.position = before_pos;
            owl.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
            owl.SetActive(flag);
            owl.transform.FindChild("Feathers01").gameObject.SetActive(flag);
        }

        /// <summary>
        /// Public way to hide the effect without ending the skill.
        /// </summary>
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
            hash.Add("time", 0.6f);
            iTween.ScaleTo(target, hash);
            System.Collections.Hashtable moveHash = new System.Collections.Hashtable();
            moveHash.Add("x", before_pos.x);
            moveHash.Add("y", before_pos.y);
            moveHash.Add("z", before_pos.z);
            moveHash.Add("EaseType", iTween.EaseType.linear);
            moveHash.Add("time", 0.6f);
            iTween.MoveTo(target, moveHash);
            // Physics is re-enabled at once while the move tween is still running.
            target.GetComponent<UnityEngine.Rigidbody>().isKinematic = false;
            _skillTarget(false);
        }

        protected override void stopMotion(Enemy enemy)
        {
            _skillStopMotion(enemy);
        }
    }
}
