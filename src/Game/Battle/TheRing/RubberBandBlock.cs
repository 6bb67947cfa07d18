/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Battle.TheRing
{
    public class RubberBandBlock : MonoBehaviour
    {
    }
}
