/*
 * Each physics step turns this band about y so that it faces its Rope, limited to the MinAngle to
 * MaxAngle range in degrees, with IsFlipped and IsVertical offsetting the result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Battle.TheRing
{
    public class RubberBand : MonoBehaviour
    {
        public Rope Rope;
        public bool IsFlipped;
        public bool IsVertical;
        [SerializeField]
        private float MinAngle;
        [SerializeField]
        private float MaxAngle;

        public void FixedUpdate()
        {

            transform.eulerAngles = new Vector3(0, BlockAngle(), 0);
        }

        /// <summary>
        /// Atan2 gives the angle from +x toward +z, and negating it matches Unity's y rotation;
        /// flip adds 180° and vertical subtracts 90°. A rope straight along +z, unflipped and
        /// horizontal, gives 90° and a yaw of -90°.
        /// </summary>
        private float BlockAngle()
        {
            float sizeDiffZ = Rope.transform.position.z - transform.position.z;
            float sizeDiffX = Rope.transform.position.x - transform.position.x;
            float radian = Mathf.Atan2(sizeDiffZ, sizeDiffX);

            if (radian < 0 && (IsFlipped || IsVertical))
            {
                radian = 2 * Mathf.PI + radian;
            }

            if (IsVertical && !IsFlipped && System.Math.Abs(radian) < 0.001)
            {
                radian = 2 * Mathf.PI;
            }

            radian = Mathf.Max(radian, MinAngle * Mathf.Deg2Rad);
            radian = Mathf.Min(radian, MaxAngle * Mathf.Deg2Rad);

            float flipDegree = IsFlipped ? Mathf.PI : 0;
            float toVertical = IsVertical ? -(Mathf.PI / 2f) : 0;
            return (radian * -1 + flipDegree + toVertical) * Mathf.Rad2Deg;
        }
    }
}
