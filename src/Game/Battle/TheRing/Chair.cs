/*
 * Chair obstacle whose collision response depends on the status field it shares with Obstacle. At
 * rest (None) it can be picked up by the player or by a qualifying enemy. While falling it hurts
 * the player, and once thrown it hurts the opposing side or shatters on the ropes. Other code
 * moves it between states through setFall, setPlayerThrow and setEnemyThrow, and landing on the
 * ring box turns a falling chair back into one that can be picked up. Damage, shaking, breakup and
 * fade-out are left to the Obstacle helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;
using Game.Battle.Wrestlers.Motion.Players;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.TheRing
{
    public class Chair : Obstacle
    {
        public override void Awake()
        {
            base.Awake();
        }
        // このオブジェクト自身をfallにしたい;
        public void setFall()
        {
            viewObStacleStatus = ObstacleStatus.Fall;
        }

        #region Collision
        /// <summary>
        /// Dispatches on the other object's name first and only then on its tag, so an object named
        /// Player is always handled as the player whatever its tag; anything not matched is
        /// ignored.
        /// </summary>
        public void OnCollisionEnter(Collision col)
        {//PlayerのLayerであるスクリプトで当たり判定を検知してプレイヤの行動制御処理を呼び出す
            switch (col.gameObject.name)
            {
                case "TheRingBox":
                    // Landing resets only a falling chair; a thrown chair hitting the ring box
                    // keeps its throw status.
                    if (viewObStacleStatus == ObstacleStatus.Fall)
                    {
                        viewObStacleStatus = ObstacleStatus.None;
                    }
                    break;

                case "Player":
                    _playerAction(col);
                    break;

                default:
                    if (col.gameObject.CompareTag("Enemy"))
                    {
                        _enemyAction(col);
                    }
                    else if (col.gameObject.CompareTag("Rope"))
                    {
                        _RopeAction(col);

                    }
                    break;
            }
        }

        /**
         * プレイヤの行動調査
         */
        private void _playerAction(Collision col)
        {
            var player = col.gameObject.GetComponent<Player>();

            switch (viewObStacleStatus)
            {
                case ObstacleStatus.None:
                    // The chair is picked up only when the player is idle, and setting the global
                    // player motion to Catch first stops a second chair from being grabbed at the
                    // same moment.
                    if (State.Instance.viewPlayerMotion != State.PlayerMotion.None) break;

                    State.Instance.viewPlayerMotion = State.PlayerMotion.Catch;
                    viewObStacleStatus = ObstacleStatus.Catch;
                    // The catch action receives the player and this chair as its two objects.
                    player
                        .GetComponent<PlayerAction>()
                        .play(
                            PlayerAction.ActionData.Catch,
                            new GameObject[] {
                                col.gameObject,
                                gameObject
                            }
                        );
                    break;

                // 落下したら有効
                case ObstacleStatus.Fall:
                    DamageByFall(player);
                    break;

                // 投てきされたら有効
                case ObstacleStatus.EnemyThrow:
                    HitPlayer(player);
                    break;

                // Catch and PlayerThrow ignore the player, so a chair the player is holding or has
                // thrown cannot hurt them.
                default:
                    break;
            }
        }

        private void _RopeAction(Collision col)
        {
            //ロープの運動チェック
            switch (viewObStacleStatus)
            {
                case ObstacleStatus.EnemyThrow:
                case ObstacleStatus.PlayerThrow:
                    // Only a thrown chair reacts to the ropes: nearby pieces are blown apart
                    // around the chair itself, then the break animation plays and the chair fades
                    // and is destroyed.
                    explosion(gameObject.transform, gameObject);
                    //消滅
                    Fade(true);
                    break;
                default:
                    break;

            };
        }

        /**
         * 相手が投げているか
         * NPCの状態調査
         */
        private void _enemyAction(Collision col)
        {
            var enemy = col.gameObject.GetComponent<Enemy>();
            switch (viewObStacleStatus)
            {
                case ObstacleStatus.None:
                    // Only the BlackMask character picks up chairs, and only while its action is
                    // None, Attack, Charge or Charging; any other enemy or action leaves the chair
                    // untouched.
                    if (enemy.Character.Id != Config.Character.BlackMask) return;
                    switch (enemy.Character.adStatus)
                    {
                        case EnemyAction.ActionData.None:
                        case EnemyAction.ActionData.Attack:
                        case EnemyAction.ActionData.Charge:
                        case EnemyAction.ActionData.Charging:
                            break;
                        default:
                            return;
                    }
                    // Unlike the player branch, no global motion flag is set here; only the
                    // chair's status changes.
                    viewObStacleStatus = ObstacleStatus.Catch;
                    enemy
                        .GetComponent<EnemyAction>()
                        .play(
                            EnemyAction.ActionData.Catch,
                            new GameObject[] {
                                enemy.gameObject,
                                gameObject
                            }
                        );

                    break;

                // 投てきされたら有効
                case ObstacleStatus.PlayerThrow:
                    HitEnemy(enemy);
                    break;

                // A chair thrown by an enemy that touches an enemy lands here and does nothing.
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Fall damage is always applied, but in fever the chair neither shakes the player nor
        /// breaks, so it stays in Fall and can hit again on a later contact.
        /// </summary>
        private void DamageByFall(Player player)
        {
            player.Damage(Config.Instance.Obstacle.Damage);
            if (!player.Speed.IsFever())
            {
                iTween.ShakeRotation(
                    player.gameObject,
                    iTween.Hash(
                    "z", 30,
                    "time", 0.3f
               ));

                // Unlike HitPlayer, this breakup skips the damage animation and the child collider
                // setup, and Fade(true) adds the break animation.
                explosion(gameObject.transform, player.gameObject);
                Fade(true);

            }
        }

        /**
         * このオブジェクト自身をPlayerが投げている状態にする;
         */
        public void setPlayerThrow()
        {
            // Marks the chair as thrown by the player, which lets it damage enemies and break on
            // the ropes.
            viewObStacleStatus = ObstacleStatus.PlayerThrow;
        }

        /**
         * このオブジェクト自身をNPCが投げている状態にする;
         */
        public void setEnemyThrow()
        {

            // Marks the chair as thrown by an enemy, which lets it damage the player and break on
            // the ropes.
            viewObStacleStatus = ObstacleStatus.EnemyThrow;
        }
    }
}
