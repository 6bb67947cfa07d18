/*
 * A downed enemy used as a throwable obstacle: when the player touches it, ThrowToEnemy launches
 * it upward with force 120. Once thrown (HasThrowing), hitting an enemy damages it through
 * HitEnemy, and hitting the ring box fades it out.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.TheRing
{
    public class DownEnemy : Obstacle
    {

        #region Collision
        public void OnCollisionEnter(Collision col)
        {
            if (col.gameObject.name == "Player")
            {
                var player = col.gameObject.GetComponent<Player>();
                ThrowToEnemy(player, 120);
                return;
            }

            if (HasThrowing && col.gameObject.CompareTag("Enemy"))
            {
                var enemy = col.gameObject.GetComponent<Enemy>();
                HitEnemy(enemy);
                return;
            }

            if (HasThrowing && col.gameObject.name == "TheRingBox")
            {
                Fade();
            }
        }

        #endregion

    }
}
