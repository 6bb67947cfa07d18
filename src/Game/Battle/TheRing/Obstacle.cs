/*
 * Shared base for ring obstacles that holds a status for subclasses to switch on, a thrown flag,
 * and the battle animation manager found in Awake. Subclasses call HitPlayer or HitEnemy to apply
 * the configured obstacle damage, shake the victim and break the obstacle apart. They call
 * explosion to scatter nearby loose pieces and Fade to tween the object out and destroy it.
 * ThrowToEnemy launches the obstacle upward when the player is fast enough.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Motion.Players;
using Game.BattleAnime;

namespace Game.Battle.TheRing
{
    public abstract class Obstacle : MonoBehaviour
    {
        /// <summary>
        /// These states drive each subclass's collision handling; None is the resting state set in
        /// Awake.
        /// </summary>
        protected enum ObstacleStatus
        {
            None,
            EnemyThrow,
            PlayerThrow,
            Catch,
            Fall
        }

        protected Manager Animation;
        /// <summary>
        /// Set only by ThrowToEnemy; subclasses read it to decide whether a contact should hurt.
        /// </summary>
        protected bool HasThrowing;

        protected ObstacleStatus viewObStacleStatus;

        /// <summary>
        /// Needs an object named BattleAnimeManager carrying a Manager in the scene; subclasses
        /// that override Awake must call base.Awake to get the manager and the None status.
        /// </summary>
        public virtual void Awake()
        {
            Animation = GameObject.Find("BattleAnimeManager")
                .GetComponent<Manager>();

            viewObStacleStatus = ObstacleStatus.None;
        }

        // 投げられたものが当たったなら…
        protected void HitPlayer(Player player)
        {
            player.Damage(Config.Instance.Obstacle.Damage);
            // In fever the player still takes damage, but the obstacle stays whole and is not
            // destroyed.
            if (!player.Speed.IsFever())
            {
                Animation.damage(1, gameObject, player.gameObject, player.gameObject.transform.position);
                iTween.ShakeRotation(
                    player.gameObject,
                    iTween.Hash(
                    "z", 30,
                    "time", 0.3f
                ));

                // The outer box collider is turned off and each child gets its own collider and a
                // non-kinematic body, so the pieces fall apart under physics; every child is
                // expected to carry a Rigidbody.
                if (GetComponent<BoxCollider>())
                {
                    GetComponent<BoxCollider>().enabled = false;
                };
                foreach (Transform child in transform)
                {
                    if (child.GetComponent<MeshCollider>())
                    {
                        child.GetComponent<MeshCollider>().enabled = true;
                    }
                    else if (child.GetComponent<CapsuleCollider>())
                    {
                        child.GetComponent<CapsuleCollider>().enabled = true;
                    }
                    child.GetComponent<Rigidbody>().isKinematic = false;
                }
                explosion(transform, player.gameObject);

                Fade();
            }
        }

        // 投げられたものが当たったなら…
        protected void HitEnemy(Enemy enemy)
        {
            // Unlike HitPlayer there is no fever check, so an enemy hit always breaks and removes
            // the obstacle.
            enemy.Damage(Config.Instance.Obstacle.Damage);
            Animation.damage(0, enemy.gameObject, gameObject, enemy.gameObject.transform.position);
            iTween.ShakeRotation(
                enemy.gameObject,
                iTween.Hash(
                "z", 30,
                "time", 0.5f
            ));

            if (GetComponent<BoxCollider>())
            {
                GetComponent<BoxCollider>().enabled = false;
            };
            foreach (Transform child in transform)
            {
                if (child.GetComponent<MeshCollider>())
                {
                    child.GetComponent<MeshCollider>().enabled = true;
                }
                else if (child.GetComponent<CapsuleCollider>())
                {
                    child.GetComponent<CapsuleCollider>().enabled = true;
                }                
                child.GetComponent<Rigidbody>().isKinematic = false;
            }

            explosion(transform, enemy.gameObject);
            //消滅
            Fade();
        }
        /// <summary>
        /// Scatters pieces named Capsule or Cylinder within 2 units of tr, but only those closer
        /// than 1.5 to go are pushed, and the counter makes the break animation play once, on the
        /// first pushed piece. For example, a piece 1.8 from tr but 1.6 from go gets its collider
        /// enabled but no force.
        /// </summary>
        protected void explosion(Transform tr, GameObject go)
        {
            if (GetComponent<BoxCollider>())
            {
                GetComponent<BoxCollider>().enabled = false;
            };

            int i = 0;
            var cols = Physics.OverlapSphere(tr.position, 2f);
            foreach (var hit in cols)
            {
                if (hit)
                {
                    if (hit.name == "Capsule" || hit.name == "Cylinder")
                    {
                        if (hit.GetComponent<MeshCollider>())
                        {
                            hit.GetComponent<MeshCollider>().enabled = true;
                        }
                        else if (hit.GetComponent<CapsuleCollider>())
                        {
                            hit.GetComponent<CapsuleCollider>().enabled = true;
                        };
                        float distance = Vector3.Distance(hit.transform.position, go.transform.position);

                        if (distance < 1.5f)
                        {
                            if (i == 0)
                            {
                                Animation.Broken(gameObject, gameObject.transform.position);
                            }
                            // The explosion is centred on the piece's own position, with force 50
                            // and radius 10.
                            hit.rigidbody.AddExplosionForce(50f, hit.transform.position, 10);
                            hit.rigidbody.useGravity = true;
                            hit.rigidbody.isKinematic = false;
                            i++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With flag true the break animation plays at the object before it fades; otherwise this
        /// is the same as Fade().
        /// </summary>
        protected void Fade(bool flag)
        {
            if (flag)
            {
                Animation.Broken(gameObject, gameObject.transform.position);
            }
            Fade();
        }

        protected void Fade()
        {

            // iTween calls FadeOut and DestroySelf by name, so renaming either one stops the fade
            // or the destruction; the whole fade lasts 0.1 seconds.
            iTween.ValueTo(
                gameObject,
                iTween.Hash(
                   "from", 1,
                   "to", 0,
                   "time", 0.1f,
                   "onupdate", "FadeOut",
                   "oncomplete", "DestroySelf"
                )
            );

        }

        /// <summary>
        /// An object without a SpriteRenderer skips the alpha change but is still destroyed when
        /// the tween completes.
        /// </summary>
        protected void FadeOut(float value)
        {
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            if (!spriteRenderer) return;

            var color = spriteRenderer.color;
            color.a = value;
            spriteRenderer.color = color;
        }

        protected void DestroySelf()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Does nothing unless the player is fast or in fever. The body's motion is zeroed so that
        /// the impulse alone sets the flight: y goes straight up, and x and z are each random
        /// between -1 and 1, giving a mostly vertical launch.
        /// </summary>
        protected void ThrowToEnemy(Player player, float y)
        {
            if (!player.Speed.IsFast() &&
                !player.Speed.IsFever()) return;

            var rigidbody = GetComponent<Rigidbody>();
            rigidbody.velocity = new Vector3(0, 0, 0);
            rigidbody.angularVelocity = rigidbody.velocity;
            float range = 2;
            Vector3 dest = new Vector3(
                UnityEngine.Random.Range(0, range) - (range / 2.0f),
                y,
                UnityEngine.Random.Range(0, range) - (range / 2.0f)
            );
            rigidbody.AddForce( dest, ForceMode.Impulse );

            HasThrowing = true;
        }

    }
}
