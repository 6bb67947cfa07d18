/*
 * A weight obstacle that hurts only while moving. setMove puts it in the EnemyThrow state, after
 * which a player or enemy it touches takes the configured damage, a rope contact breaks it, and
 * after 1.5 seconds of physics time it fades on its own. Each hit sets the status back to None
 * before fading, so the weight cannot hit twice while it disappears.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;
using Game.BattleAnime;

namespace Game.Battle.TheRing
{
    public class Weight : Obstacle
    {
        /// <summary>
        /// Physics time accumulated while the weight is in EnemyThrow.
        /// </summary>
        private float life_time;

        public override void Awake()
        {
            base.Awake();
        }


        // 投げられたラインからエネミーを傷つける状態にしたい;
        public void setMove()
        {
            viewObStacleStatus = ObstacleStatus.EnemyThrow;
        }

        public void FixedUpdate()
        {
            if (viewObStacleStatus == ObstacleStatus.EnemyThrow)
            {
                // The check runs before the increment, so the fade starts on the first step at or
                // past 1.5 seconds.
                if (life_time >= 1.5f)
                {
                    viewObStacleStatus = ObstacleStatus.None;
                    Fade();
                }
                life_time += Time.fixedDeltaTime;
            }
        }

        public void OnCollisionEnter(Collision col)
        {
            // A resting weight ignores every contact.
            if (viewObStacleStatus == ObstacleStatus.None) return;

            switch (col.gameObject.name)
            {
                case "Player":
                    // The player takes AttackPower and enemies take EnemyDamage, both from the
                    // weight's config.
                    Damage(col.gameObject, Config.Instance.WeightSConfig.AttackPower);
                    break;

                default:
                    if (col.gameObject.CompareTag("Enemy"))
                    {
                        Damage(col.gameObject, Config.Instance.WeightSConfig.EnemyDamage);
                    }
                    else if (col.gameObject.CompareTag("Rope"))
                    {
                        viewObStacleStatus = ObstacleStatus.None;
                        Fade(true);
                    }
                    else
                    {
                        break;
                    }
                    break;

            }
        }
        // ステータスによって挙動が異なる。。
        private void Damage(GameObject go, int damage)
        {
            // EnemyThrow and the other moving states go on to apply damage, while None only fades.
            switch (viewObStacleStatus)
            {
                case ObstacleStatus.EnemyThrow:
                    break;
                case ObstacleStatus.None:
                    Fade(true);
                    return;
            }

            switch (go.gameObject.name)
            {
                case "Player":
                    var player = go.GetComponent<Player>();
                    player.Damage(damage);
                    // In fever the player still loses health, but the weight keeps moving and can
                    // hit again.
                    if (!player.Speed.IsFever())
                    {
                        iTween.ShakeRotation(
                            player.gameObject,
                            iTween.Hash(
                            "z", 30,
                            "time", 0.3f
                        ));
                        viewObStacleStatus = ObstacleStatus.None;
                        Fade(true);
                    }
                    break;

                default:
                    if (go.CompareTag("Enemy"))
                    {
                        var enemy = go.GetComponent<Enemy>();
                        enemy.Damage(damage);
                        iTween.ShakeRotation(
                            enemy.gameObject,
                            iTween.Hash(
                            "z", 30,
                            "time", 0.3f
                        ));
                        viewObStacleStatus = ObstacleStatus.None;
                        Fade(true);
                    }

                    break;
            }
        }

    }
}
