/*
 * Abstract base for every wrestler's behaviour, reached from an Enemy through enemy.Character,
 * with stats read straight from the CharacterConfig passed in. A skill runs as a flag. InvokeSkill
 * sets IsSkillInvoked, Hit routes to the subclass's HitSkill only while it is set, and stopSkill
 * clears the flag, adStatus and the timer before calling the subclass's stopMotion. Physics-step
 * and collision hooks are virtual no-ops for subclasses to fill.
 */
using Game.BattleAnime;
using Game.Battle.Wrestlers.Motion.Enemys;

namespace Game.Battle.Wrestlers.Characters
{
    public abstract class Character
    {
        protected Config.CharacterConfig Config;
        protected Game.BattleAnime.Manager BattleAnimeManager;
        /// <summary>
        /// Seconds elapsed in the current skill; subclasses accumulate it in DelegateFixedUpdate,
        /// and stopSkill resets it to 0.
        /// </summary>
        protected float inviteSkillTime;

        /// <summary>
        /// Looks up the BattleAnimeManager under the BattleObject singleton's Animation child, so
        /// that scene hierarchy must exist before any character is created.
        /// </summary>
        public Character(Config.CharacterConfig config)
        {
            this.Config = config;
            IsSkillInvoked = false;
            var animation = SingletonMonoBehaviour<Game.Battle.BattleObject>.Instance.gameObject.transform.FindChild("Animation").gameObject;
            BattleAnimeManager = animation.transform.FindChild("BattleAnimeManager").GetComponent<Game.BattleAnime.Manager>();
        }

        public Config.Character Id
        {
            get
            {
                return Config.ID;
            }
        }

        public int MaxHp
        {
            get
            {
                return Config.Hp;
            }
        }

        public int AttackPower
        {
            get
            {
                return Config.AttackPower;
            }
        }

        public string LastAttackName
        {
            get
            {
                return Config.LastAttackName;
            }
        }

        public float SkillTimer
        {
            get
            {
                return Config.SkillTimer;
            }
        }

        public float ApproachSpeed
        {
            get
            {
                return Config.ApproachSpeed;
            }
        }

        public float EnemyAttackInterval
        {
            get
            {
                return Config.AttackInterval;
            }
        }

        public float EnemyAttackingTimer
        {
            get
            {
                return Config.AttackingTimer;
            }
        }

        public float EnemyAttackSpeedForce
        {
            get
            {
                return Config.AttackSpeedForce;
            }
        }

        public int EnemyAttackDamage
        {
            get
            {
                return Config.AttackDamage;
            }
        }

        public float SkillAttackTimer
        {
            get
            {
                return Config.SkillAttackTimer;
            }
        }

        public bool IsSkillInvoked
        {
            get;
            set;
        }

        /// <summary>
        /// Action sub-state; the owls use None versus Jump to decide whether to hop on approach,
        /// and stopSkill resets it to None.
        /// </summary>
        public EnemyAction.ActionData adStatus
        {
            get;
            set;
        }

        public virtual void DelegateFixedUpdate(Enemy enemy)
        {
        }

        public virtual void DelegateOnCollisionEnter(Enemy enemy, UnityEngine.Collision collision)
        {
        }

        /// <summary>
        /// Does nothing unless a skill is active, so HitSkill only runs between InvokeSkill and the
        /// flag being cleared.
        /// </summary>
        public virtual void Hit(Enemy enemy, Player player)
        {
            if (IsSkillInvoked)
            {
                HitSkill(enemy, player);
            }
        }

        /// <summary>
        /// The overrides that call this guard with IsSkillInvoked == false first, so repeat calls
        /// during an active skill are ignored.
        /// </summary>
        public virtual void InvokeSkill(Enemy enemy)
        {
            IsSkillInvoked = true;
        }

        protected abstract void HitSkill(Enemy enemy, Player player);

        /// <summary>
        /// Rescales the velocity to exactly the given magnitude, speeding up slow bodies as well as
        /// slowing fast ones: (3,0,4) with speed 10 becomes (6,0,8). A zero velocity or zero speed
        /// is left unchanged, which avoids dividing by zero.
        /// </summary>
        protected void LimitSpeed(Enemy enemy, float speed)
        {
            var rb = enemy.GetComponent<UnityEngine.Rigidbody>();
            if (rb.velocity.magnitude != 0 && speed != 0)
            {
                rb.velocity *= speed / rb.velocity.magnitude;
            }
        }

        /// <summary>
        /// Spawns Item/&lt;name&gt; at the enemy and throws it with a force whose x and z are each
        /// 60..89 with a random sign and whose y is 30.
        /// </summary>
        void CreateDropItem(Enemy enemy, string name)
        {
            var item = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Item/" + name)) as UnityEngine.GameObject;
            item.name = name;
            item.transform.SetParent(UnityEngine.GameObject.Find("Battle").transform);
            item.transform.position = enemy.gameObject.transform.position;
            float x = UnityEngine.Random.Range(60, 90) * (UnityEngine.Random.Range(0, 2) > 0 ? 1 : -1);
            float z = UnityEngine.Random.Range(60, 90) * (UnityEngine.Random.Range(0, 2) > 0 ? 1 : -1);
            var direction = new UnityEngine.Vector3(x, 30, z);

            item.GetComponent<UnityEngine.Rigidbody>().AddForce(direction);
        }

        #region motion
        // 管理人の独特なモーション
        public virtual void specialMovement(Enemy enemy)
        {
        }

        // プレイヤーに接近
        public virtual void approach(Enemy enemy, Player player)
        {
            // Moves a fixed step in the XZ plane only; atan2 gives just the heading, so distance
            // and height difference don't change the step. E.g. ApproachSpeed 5 at fixedDeltaTime
            // 0.02 moves 0.1 units per call.
            var speed = ApproachSpeed * UnityEngine.Time.fixedDeltaTime;
            var position = player.transform.position - enemy.transform.position;
            var angle = UnityEngine.Mathf.Atan2(position.z, position.x);
            enemy.transform.position += new UnityEngine.Vector3(UnityEngine.Mathf.Cos(angle) * speed, 0f
                    , UnityEngine.Mathf.Sin(angle) * speed);
        }

        // プレイヤーから離れる
        public virtual void backaway(Enemy enemy, Player player)
        {
            // Same step as approach, subtracted so the enemy moves straight away from the player.
            var speed = ApproachSpeed * UnityEngine.Time.fixedDeltaTime;
            var position = player.transform.position - enemy.transform.position;
            var angle = UnityEngine.Mathf.Atan2(position.z, position.x);
            enemy.transform.position -= new UnityEngine.Vector3(UnityEngine.Mathf.Cos(angle) * speed, 0f
                    , UnityEngine.Mathf.Sin(angle) * speed);
        }

        // プレイヤーに攻撃
        public virtual void attack(Enemy enemy, Player player)
        {
            BattleAnimeManager.faceChange(Const.CHARACTER_FACE_ATTACK_MOTION, enemy.gameObject);
            // The impulse scales with the unnormalised offset, so the enemy lunges twice as hard
            // at a player twice as far away.
            var direction = player.transform.position - enemy.transform.position;
            direction *= enemy.Character.EnemyAttackSpeedForce;
            enemy.GetComponent<UnityEngine.Rigidbody>().AddForce(direction, UnityEngine.ForceMode.Impulse);
        }

        // 攻撃前のチャージ
        public virtual void charge(Enemy enemy)
        {
            BattleAnimeManager.charge(enemy.gameObject);
        }

        // 攻撃前のチャージを止める
        public virtual void chargeStop(Enemy enemy)
        {
            BattleAnimeManager.chargeStop(enemy.gameObject);
        }

        abstract protected void stopMotion(Enemy enemy);

        /// <summary>
        /// Clears all skill state before calling the subclass's stopMotion, so stopMotion already
        /// sees IsSkillInvoked as false.
        /// </summary>
        public virtual void stopSkill(Enemy enemy)
        {
            IsSkillInvoked = false;
            adStatus = EnemyAction.ActionData.None;
            inviteSkillTime = 0;
            stopMotion(enemy);
        }
        #endregion
    }
}
