/*
 * One side of the ring's rope, which the player drags and then lets go of. Start works out from
 * BasePullPosition which side the rope is on, how far the grab point may slide along it and how
 * far it may be pulled outward. Pull then places the rope inside those limits with its paired
 * SpringJoint slackened. Release either pushes the rope back toward the spring or eases it home
 * while the spring stiffness ramps back. It also plays stretch and release sounds, flickers a tint
 * on its second material, shows electric lines, and passes part of its velocity to the player on
 * contact.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game.Battle.Wrestlers;
using Game.UI.HowToPlay;
using Game.Sound;

namespace Game.Battle.TheRing
{
    public class Rope : MonoBehaviour
    {
        [SerializeField]
        private Vector3 BasePullPosition;

        public enum RopeEffectFase
        {
            FASE_First = 0,
            FASE_Second = 1
        }

        /// <summary>
        /// Clamp bounds for Pull. On the axis across the rope only the outward side is extended by
        /// the elasticity, while the bounds on the axis along the rope come from StartPosition and
        /// EndPosition.
        /// </summary>
        private float MinX;
        private float MaxX;
        private float MinZ;
        private float MaxZ;

        private float shiftAmount;
        private float slideLength;

        /// <summary>
        /// Stiffness read from the spring in Start; ChangeSpring scales it back in after a pull.
        /// </summary>
        private float Spring;

        /// <summary>
        /// Position at release; OnCollisionEnter uses it to weaken the push the farther the player
        /// is from it.
        /// </summary>
        private Vector3 releasePosition;
        /// <summary>
        /// Where the stretch sound last played; a new one plays only after the rope moves more than
        /// RopePullSoundLag from here.
        /// </summary>
        private Vector3 LastPlayedSoundEffectPosition;

        private Manager soundManager;

        private ElectricityLine3D[] electricity3DLines;
        private Color effectiveColor;
        private RopeEffectFase effectFase;

        private float beforeVelocity;

        public Vector3 StartPosition
        {
            get;
            set;
        }

        public Vector3 PullPower
        {
            get;
            private set;
        }

        public Vector3 PullPosition
        {
            get
            {
                return BasePullPosition + PullPower;
            }
        }

        public Vector3 EndPosition
        {
            get;
            set;
        }

        /// <summary>
        /// True while the rope is more than 0.2 units from its spring and the spring has some
        /// stiffness.
        /// </summary>
        public bool IsRepelling
        {
            get
            {
                return RepelForce.magnitude > 0.2f &&
                FindSpring().spring > 0;
            }
        }

        /// <summary>
        /// Vector from the rope to its paired spring, used as the direction of the push back on
        /// release.
        /// </summary>
        private Vector3 RepelForce
        {
            get
            {
                return FindSpring().transform.position -
                    transform.position;
            }
        }

        public Config.Direction Direction
        {
            get;
            private set;
        }

        private LineRenderer Line
        {
            get;
            set;
        }

        public void Start()
        {
            LastPlayedSoundEffectPosition = BasePullPosition;

            shiftAmount = 0.5f;
            slideLength = 1.2f;

            float elasticity = Config.Instance.Rope.Elasticity;
            // A base whose x is zero lies on the north or south side, any other base on east or
            // west, and the sign picks the side. For example, a base of (0,0,4) is North, with
            // StartPosition (-4,0,4), EndPosition (4,0,4), MinX (-4+0.5)*1.2 = -4.2, MaxX
            // (4-0.5)*1.2 = 4.2, and the z pull offset limited to between 0 and the elasticity.
            if (BasePullPosition.x == 0)
            {
                if (BasePullPosition.z > 0)
                {
                    Direction = Config.Direction.North;
                    MaxZ += elasticity;
                    StartPosition = BasePullPosition + new Vector3(BasePullPosition.z * -1.0f, 0, 0);
                    EndPosition = BasePullPosition + new Vector3(BasePullPosition.z, 0, 0);
                }
                else
                {
                    Direction = Config.Direction.South;
                    MinZ -= elasticity;
                    StartPosition = BasePullPosition + new Vector3(BasePullPosition.z, 0, 0);
                    EndPosition = BasePullPosition + new Vector3(BasePullPosition.z * -1.0f, 0, 0);
                }

                MinX = (StartPosition.x + shiftAmount) * slideLength;
                MaxX = (EndPosition.x - shiftAmount) * slideLength;
            }
            else
            {
                if (BasePullPosition.x > 0)
                {
                    Direction = Config.Direction.East;
                    MaxX += elasticity;
                    StartPosition = BasePullPosition + new Vector3(0, 0, BasePullPosition.x * -1.0f);
                    EndPosition = BasePullPosition + new Vector3(0, 0, BasePullPosition.x);
                }
                else
                {
                    Direction = Config.Direction.West;
                    MinX -= elasticity;
                    StartPosition = BasePullPosition + new Vector3(0, 0, BasePullPosition.x);
                    EndPosition = BasePullPosition + new Vector3(0, 0, BasePullPosition.x * -1.0f);
                }

                MinZ = (StartPosition.z + shiftAmount) * slideLength;
                MaxZ = (EndPosition.z - shiftAmount) * slideLength;
            }

            Line = GetComponent<LineRenderer>();

            // A sound manager is added to this object at start rather than looked up.
            soundManager = this.gameObject.AddComponent<Manager>();
            Spring = FindSpring().spring;

            effectFase = RopeEffectFase.FASE_First;

            GetElectricity();
            // The tint colour of the second material is kept so that later opacity changes replace
            // only its alpha.
            effectiveColor = renderer.materials[1].GetColor("_TintColor");
        }

        public void ResetRope()
        {
            transform.position = BasePullPosition;
        }

        public void Update()
        {
            // Keeps the line renderer's second point on the rope's current position.
            Line.SetPosition(1, transform.position);
        }

        /// <summary>
        /// Maps the input to an offset from BasePullPosition. The spring is slackened first so it
        /// does not pull against the set position, then pos.x drives world x and pos.y drives world
        /// z, each scaled and clamped.
        /// </summary>
        public void Pull(Vector3 pos)
        {
            iTween.Init(this.gameObject);

            //ロープの硬さの調整
            SpringJoint spring = FindSpring();
            spring.spring = 0;

            float power = Config.Instance.Rope.LeveragePower;

            float x = pos.x * power;
            x = Mathf.Min(x, MaxX);
            x = Mathf.Max(x, MinX);

            float y = pos.y * power;
            y = Mathf.Min(y, MaxZ);
            y = Mathf.Max(y, MinZ);

            // The outward component is divided by (along² / 6.25 + 1), so it shrinks as the grab
            // point moves along the rope: at an along offset of 2.5 the outward offset is halved,
            // and at 0 it is unchanged.
            if (Direction == Config.Direction.East ||
                Direction == Config.Direction.West)
            {
                x /= Mathf.Abs(Mathf.Pow(y, 2) / 6.25f) + 1;
            }
            else
            {
                y /= Mathf.Abs(Mathf.Pow(x, 2) / 6.25f) + 1;
            }

            PullPower = new Vector3(x, 0, y);
            transform.position = PullPosition;

            float dist = Vector3.Distance(LastPlayedSoundEffectPosition, PullPosition);
            if (dist > Config.Instance.Game.RopePullSoundLag)
            {
                soundManager.strechSound();
                LastPlayedSoundEffectPosition = PullPosition;
            }

            // Only the first pull after a release starts the first-phase flicker, because
            // FlickerFirstFase switches the phase to Second.
            if (effectFase == RopeEffectFase.FASE_First)
            {
                FlickerFirstFase();
            }
        }

        /// <summary>
        /// The sound plays only in battle. A smooth release moves the rope home over 3 seconds
        /// while the spring eases from 0 back to full stiffness; otherwise the rope gets an instant
        /// velocity toward its spring, scaled by ReturnSpeed, and the spring recovers in 0.3
        /// seconds.
        /// </summary>
        public void Release(bool isSmooth = false)
        {
            if (State.Instance.IsInBattle)
            {
                //ロープの戻る音
                soundManager.ropeReleaseSound();
            }

            releasePosition = transform.position;

            if (isSmooth)
            {
                //ロープの硬さを最小値にしてから、だんだん硬くしてBasePositionに戻す
                iTween.MoveTo(gameObject, BasePullPosition, 3f);
                iTween.ValueTo(gameObject, iTween.Hash(
                    "from", 0,
                    "to", 1,
                    "time", 3f,
                    "onupdate", "ChangeSpring"));
            }
            else
            {
                Vector3 opposite = RepelForce * Config.Instance.Rope.ReturnSpeed;
                GetComponent<Rigidbody>().AddForce(opposite, ForceMode.VelocityChange);
                iTween.ValueTo(gameObject, iTween.Hash(
                    "from", 0,
                    "to", 1,
                    "time", 0.3f,
                    "onupdate", "ChangeSpring"));
            }

            // While the how-to-play canvas is open, the release is reported to it under this
            // rope's name.
            if (GameObject.FindWithTag("UIRoot").transform.FindChild("HowToPlayCanvas").gameObject.activeSelf)
            {
                var howToPlay = GameObject.FindWithTag("UIRoot").transform.FindChild("HowToPlayCanvas").GetComponent<HowToPlayCanvas>();
                howToPlay.SuccessTrigger(name);
            }

            // Release ends any flicker and hides the electric lines, so the next Pull starts the
            // cycle again.
            effectFase = RopeEffectFase.FASE_First;
            ResetFlickerTextureOpacity();
        }


        //ロープに当たった際に起こすイベント
        public void DischargeEnergy(float dist)
        {
            float dischargePercentage = dist / 7;

            if (dischargePercentage > 0.3f && effectFase == RopeEffectFase.FASE_First)
            {
                FlickerSecondFase();
                ShootElectricity(0.2f);
            }
            else if (dischargePercentage < 0.3f)
            {
                ShootElectricity(0.5f);
                if (effectFase == RopeEffectFase.FASE_Second)
                {
                    SetFlickerTextureOpacity(0.3f);
                }
            }
        }

        /// <summary>
        /// Public because iTween calls it by name on each flicker update.
        /// </summary>
        public void UpdateFlickerHandler(float opacity)
        {
            SetFlickerTextureOpacity(opacity);
        }

        private void FlickerFirstFase()
        {
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0.25f,
                "to", 0.5f,
                "time", 0.5f,
                "loopType", "pingpong",
                "name", "flickerFirstFase",
                "onupdate", "UpdateFlickerHandler"));
            effectFase = RopeEffectFase.FASE_Second;
        }

        private void FlickerSecondFase()
        {
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0.5f,
                "to", 0.8f,
                "time", 0.5f,
                "loopType", "pingpong",
                "name", "flickerSecondFase",
                "onupdate", "UpdateFlickerHandler"));
        }

        private void SetFlickerTextureOpacity(float value)
        {
            renderer.materials[1].SetColor("_TintColor", new Color(effectiveColor.r, effectiveColor.g, effectiveColor.b, value));
        }

        /// <summary>
        /// Both flicker tweens are stopped by name before clearing, otherwise they would keep
        /// overwriting the opacity.
        /// </summary>
        private void ResetFlickerTextureOpacity()
        {
            iTween.StopByName(gameObject, "flickerFirstFase");
            iTween.StopByName(gameObject, "flickerSecondFase");
            
            SetFlickerTextureOpacity(0f);
            ResetElectricity();
        }

        private void GetElectricity()
        {
            // Requires a child named ElectricLines; every ElectricityLine3D under it is cached
            // once.
            GameObject ElectricityParent = transform.FindChild("ElectricLines").gameObject;
            electricity3DLines = ElectricityParent.transform.GetComponentsInChildren<ElectricityLine3D>();
        }

        private void ShootElectricity(float alpha)
        {
            foreach (ElectricityLine3D line in electricity3DLines)
            {
                line.color = new Color(line.color.r, line.color.g, line.color.b, alpha);
            }
        }

        private void ResetElectricity()
        {
            ShootElectricity(0f);
        }

        /// <summary>
        /// iTween calls this by name, with val from 0 to 1 scaling the stiffness saved in Start.
        /// </summary>
        private void ChangeSpring(float val)
        {
            FindSpring().spring = val * Spring;
        }

        private SpringJoint FindSpring()
        {
            // The spring is a sibling under the same parent, named like this rope with Rope
            // replaced by Spring.
            string twinName = name.Replace("Rope", "Spring");
            return transform.parent.FindChild(twinName).GetComponent<SpringJoint>();
        }

        // マウス押しながら衝突したら処理を無視する
        private void OnCollisionEnter(Collision col)
        {
            // Contacts while the left mouse button is held are ignored, so a rope still being
            // dragged does not push the player.
            if (Input.GetMouseButton(0)) return;

            if (col.gameObject.tag == "PlayerTag")
            {
                // In a multiplayer battle only the locally owned player is pushed.
                if (State.Instance.IsInMultiBattle &&
                    !col.gameObject.GetComponent<PhotonView>().isMine) return;

                // The added velocity is a tenth of the rope's velocity divided by the player's
                // distance from the release point; at distance 2 the player gains 5% of it.
                col.rigidbody.velocity += rigidbody.velocity * 0.1f /
                    Vector3.Distance(col.transform.position, releasePosition);
            }
        }
    }
}
