/*
 * When the skill fires, tops the ring up to the configured obstacle quantity. It counts the Chair
 * objects already tagged Obstacle and drops the shortfall from above. Each drop is either a chair
 * or a wrestler, picked by weighted config ratios. Wrestlers are built through CharacterFactory,
 * placed in a hamster or bear prefab, given a face component, frozen rotation and an EnemyAction,
 * and registered with State.
 */
using Game.Battle;
using Game.Battle.TheRing;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public class BlackMask : Character
    {
        /// <summary>
        /// Namespace prefix for the face component added in CreateEnemy; the id's enum name is
        /// appended, e.g. Kuma gives Game.BattleAnime.Face.Characters.Kuma.
        /// </summary>
        const string CLASS_NAME = "Game.BattleAnime.Face.Characters.";

        public BlackMask(Config.CharacterConfig config) : base(config)
        {
        }

        public override void InvokeSkill(Enemy enemy)
        {
            if (IsSkillInvoked == false)
            {
                base.InvokeSkill(enemy);

                float obstacleCount = Game.Config.Instance.Obstacle.Quantity;
                var boardSize = 4f;

                var battleGO = UnityEngine.GameObject.Find("Battle").gameObject;
                var victims = UnityEngine.GameObject.FindGameObjectsWithTag("Obstacle");
                var chairs = new System.Collections.ArrayList();

                foreach (var victim in victims)
                {
                    switch (victim.gameObject.name)
                    {
                        case "Chair":
                            chairs.Add(victim);
                            break;
                        case "Weight":
                            break;
                    }
                }

                // E.g. a quantity of 5 with 2 chairs present drops 3 new obstacles; if the chairs
                // meet or exceed the quantity, the count is zero or negative and nothing drops.
                obstacleCount -= chairs.Count;
                for (var i = 0; i < obstacleCount; i++)
                {
                    var obstacle = CreateObstacle(battleGO);
                    // Drawn from 0..4 and shifted by half, so x and z land in -2..2 around the
                    // centre; y 16 drops the obstacle from above.
                    var x = UnityEngine.Random.Range(0f, boardSize) - (boardSize / 2);
                    var z = UnityEngine.Random.Range(0f, boardSize) - (boardSize / 2);
                    obstacle.transform.position = new UnityEngine.Vector3(x, 16, z);
                }
                // Cleared before returning, so Hit does not route to HitSkill from this burst, and
                // the next call passes the guard and drops another batch.
                IsSkillInvoked = false;
                adStatus = EnemyAction.ActionData.None;
            }
        }

        /// <summary>
        /// The skill's hit only calls the player's speed adjustment; no damage is applied here.
        /// </summary>
        protected override void HitSkill(Enemy enemy, Player player)
        {
            player.playerSpeedAdjustment();
        }

        /// <summary>
        /// Rolls an integer 1..99 (Unity's int Range excludes the maximum) and walks the configured
        /// wrestlers, summing AppearingRatio; the first whose running total reaches the roll is
        /// spawned. E.g. with ratios 20 and 30, rolls 1-20 pick the first and 21-50 the second,
        /// while 51-99 fall through to a chair. That chair is parented under Battle, and setFall is
        /// called on its Chair component.
        /// </summary>
        UnityEngine.GameObject CreateObstacle(UnityEngine.GameObject battle)
        {
            var cumulativeValue = 0f;
            var targetValue = UnityEngine.Random.Range(1, 100);

            foreach (var blackMaskSkillWrestlerConfig in Game.Config.Instance.BlackMaskSkillWrestlers)
            {
                cumulativeValue += blackMaskSkillWrestlerConfig.AppearingRatio;

                if (targetValue <= cumulativeValue)
                {
                    return CreateEnemy(blackMaskSkillWrestlerConfig.ID);
                }
            }

            var chair = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Objects/Chair")) as UnityEngine.GameObject;
            chair.name = "Chair";
            chair.transform.SetParent(battle.transform);
            chair.GetComponent<Chair>().setFall();
            return chair;
        }

        /// <summary>
        /// Four ids use the hamster prefab and three use the bear prefab; any other id throws, so
        /// every BlackMaskSkillWrestlers entry must be one of these seven. The (0,0,0) spawn point
        /// is overwritten by the caller's drop position.
        /// </summary>
        UnityEngine.GameObject CreateEnemy(Config.Character characterId)
        {
            var character = CharacterFactory.Create(characterId);
            UnityEngine.GameObject wrestler;
            switch (character.Id)
            {
                case Game.Config.Character.Muttan:
                case Game.Config.Character.SmallWonder:
                case Game.Config.Character.BallinFuzz:
                case Game.Config.Character.WildThunder:
                    wrestler = InstantiateEnemy(UnityEngine.Resources.Load("EnemyHamster") as UnityEngine.GameObject, new UnityEngine.Vector3(0, 0, 0));
                    break;
                case Game.Config.Character.Kuma:
                case Game.Config.Character.CrazyFoot:
                case Game.Config.Character.BlackMask:
                    wrestler = InstantiateEnemy(UnityEngine.Resources.Load("EnemyBear") as UnityEngine.GameObject, new UnityEngine.Vector3(0, 0, 0));
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException("Wrestler not found");
            }
            wrestler.AddComponent(System.Type.GetType(CLASS_NAME + character.Id));
            wrestler.GetComponent<Enemy>().InitializeWithCharacter(character);
            // Rotation is frozen on all axes so physics cannot tip the dropped wrestler over.
            wrestler.GetComponent<UnityEngine.Rigidbody>().constraints =
                UnityEngine.RigidbodyConstraints.FreezeRotationX |
                UnityEngine.RigidbodyConstraints.FreezeRotationY |
                UnityEngine.RigidbodyConstraints.FreezeRotationZ;
            wrestler = initEnemyMotion(wrestler);

            return wrestler;
        }

        UnityEngine.GameObject InstantiateEnemy(UnityEngine.GameObject prefab, UnityEngine.Vector3 position)
        {
            var wrestler = UnityEngine.Object.Instantiate(prefab) as UnityEngine.GameObject;

            wrestler.transform.SetParent(UnityEngine.GameObject.Find("Battle").transform);
            wrestler.transform.position = position;

            State.Instance.SpawnEnemy(wrestler);
            return wrestler;
        }

        /// <summary>
        /// Adds an EnemyAction and calls play once for every ActionData value, with the enemy and
        /// the Player object as targets. It then resets the character's adStatus to None and
        /// returns the same object it was given.
        /// </summary>
        protected UnityEngine.GameObject initEnemyMotion(UnityEngine.GameObject enemyObject)
        {
            var enemyAction = enemyObject.AddComponent<EnemyAction>();
            var actionData = System.Enum.GetValues(typeof(EnemyAction.ActionData)) as EnemyAction.ActionData[];
            var targets = new UnityEngine.GameObject[2] { enemyObject, UnityEngine.GameObject.Find("Player") };

            foreach (var data in actionData)
            {
                enemyAction.play(data, targets);
            }
            enemyObject.GetComponent<Enemy>().Character.adStatus = EnemyAction.ActionData.None;
            return enemyObject;
        }

        protected override void stopMotion(Enemy enemy)
        {
        }

    }
}
