/*
 * Motion states an avatar item can show. Values run from 1 (normal) to 6 (charge), and Main.change
 * casts raw motion ints to them.
 */
using UnityEngine;

namespace Game.Battle.Avatar.Items
{
    public class Const : MonoBehaviour
    {
        public enum MotionParam
        {
            normal = 1,
            damage,
            win,
            lose,
            attack,
            charge
        };
    }
}
