/*
 * Offline player wrestler for single play. Each frame it stops while paused, runs the shared
 * update, and reads jump input during battle or before the tutorial is completed. NormalAttack
 * resolves a hit against the enemy's skill and charge state, and it can recoil damage onto the
 * player at slow speed. Speed changes also show UI text. Damage runs only in single play, is
 * ignored during fever, and once the player is down it hands every standing enemy to
 * State.DownPlayer.
 */
using System;
using UnityEngine;
using Game.Battle.Avatar;
using Game.Battle.Wrestlers.Speeds;
using Game.SaveData;
using Game.Battle.TheRing;
using Game.BattleAnime.Player;
using static Game.Battle.Wrestlers.Motion.Enemys.EnemyAction;
using Game.Battle.Wrestlers.Characters;
using Game.UI;
using Game.Battle.Wrestlers.Motion.Players.Action;

namespace Game.Battle.Wrestlers
{
    public class PlayerSingle : Player
    {
        public PlayerSingle()
            : base()
        {
            // none
        }

        public override void Update()
        {
            if( State.Instance.GamePauses ) return;
            base.Update();

            // Input is still read outside battle while the tutorial isn't completed; it returns
            // only when out of battle and the tutorial is done.
            if (!State.Instance.IsInBattle && Progress.CompletesTutorial)
            {
                return;
            }

            InputJump();
        }

        protected override void NormalAttack(Wrestler wrestler)
        {
            int damage = Speed.CalculateDamage(AttackPower);
            
            // While the enemy's skill is active, fever breaks through it: damage is dealt, the
            // skill is stopped, and the code goes on below. Without fever, only a jumping hit on
            // SilverTurtle gets through, and the method always returns early.
            if (wrestler.Character.IsSkillInvoked == true)
            {
                if(Speed.IsFever())
                {
                    wrestler.Damage(damage);

                    wrestler.Character.stopSkill( wrestler.gameObject.GetComponent<Enemy> () );
                }
                else
                {
                    if(wrestler.Character.Id == Config.Character.SilverTurtle)
                    {
                        if (this.IsJumping)
                        {
                            // カメーのバリアーは破壊できる.
                            wrestler.Damage(damage);
                            Animation.damage ( 0 , wrestler.gameObject , this.gameObject , wrestler.gameObject.transform.position);

                            // ガード解除.
                            wrestler.Character.stopSkill( wrestler.gameObject.GetComponent<Enemy> () );
                        }
                    }
                    return;
                }
            }
            else
            {
                wrestler.Damage(damage);
            }
            
            // At slow speed the player takes the same amount as recoil, e.g. if CalculateDamage
            // gives 5, both sides take 5; the recoil goes through this class's Damage, so giant
            // form replaces it.
            if (Speed.IsSlow())
            {
                Animation.damage ( 1 , wrestler.gameObject , this.gameObject , wrestler.gameObject.transform.position);
                this.Damage(damage);
            }

            // A charging enemy is interrupted only by fast or fever speed; at slow or normal speed
            // against a charging enemy, no hit animation plays here.
            if (wrestler.Character.adStatus == ActionData.Charging)
            {
                if( Speed.IsFast() || Speed.IsFever() )
                {
                    wrestler.Character.adStatus = ActionData.None;
                    Animation.damage ( 0 , wrestler.gameObject , this.gameObject , wrestler.gameObject.transform.position);
                }
            }
            else
            {
                if(Speed.IsFever())
                {
                    Animation.special ( BattleAnime.Const.SPECIAL_TAIATARI_MOTION , wrestler.gameObject , this.gameObject );
                }
                else
                {
                    Animation.damage ( 0 , wrestler.gameObject , this.gameObject , wrestler.gameObject.transform.position);
                }
            }


        }

        protected override void ChangeSpeedNormal()
        {
            base.ChangeSpeedNormal();
            SingletonMonoBehaviour<UIObject>.Instance.gameObject.GetComponent<UIObject>().SetTextCanvas(UIObject.TextCanvas.Good);
        }

        protected override void ChangeSpeedFast()
        {
            base.ChangeSpeedFast();
            SingletonMonoBehaviour<UIObject>.Instance.gameObject.GetComponent<UIObject>().SetTextCanvas(UIObject.TextCanvas.Great);
        }

        protected override void ChangeSpeedFever()
        {
            base.ChangeSpeedFever();
            GameObject.Find("Battle").transform.FindChild("PyroTech").gameObject.SetActive(true);
            SingletonMonoBehaviour<UIObject>.Instance.gameObject.GetComponent<UIObject>().SetTextCanvas(UIObject.TextCanvas.Fever);
        }

        public override void Damage(int damage)
        {
            // タイプ間違い等で呼び出されたら抜ける. SingleMode時は 他Modeと 絶対 一緒にしない.
            if (GlobalState.Instance.PlayMode != GlobalState.SINGLE_PLAY)
            {
                if (Debug.isDebugBuild)
                {
                    Debug.Log("GlobalState.Instance.PlayMode != GlobalState.SINGLE_PLAY");
                }
                return;
            }

            // Fever makes the player immune to all damage.
            if (Speed.IsFever())
            {
                return;
            }

            // Giant form replaces any incoming amount with the fixed GiantDamage from config.
            if( transform.FindChild("PlayerActionObject").GetComponent<Game.Battle.Wrestlers.Motion.Players.Action.Giant>().IsGiant){
                damage = Config.Instance.WeightSConfig.GiantDamage;
            }

            base.Damage(damage);
            if (IsDown() == false) return ;

            // This runs on every Damage call once the player is down; each Enemy-tagged object
            // that isn't down is passed to State.DownPlayer.
            foreach( GameObject go in GameObject.FindGameObjectsWithTag("Enemy") ){
                Enemy enemy = go.GetComponent<Enemy>();
                if( !enemy.IsDown() ){
                    State.Instance.DownPlayer( enemy );
                }
            }
        }

        public override void Jump()
        {
            if (!IsJumping)
            {
                IsJumping = true;
                soundManager.jumpSound();
                // Unlike the multiplayer version, the jump runs locally through Jumping.
                Jumping();
            }
        }
    }
}
