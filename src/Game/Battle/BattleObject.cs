/*
 * Keeps one BattleObject alive across scene loads and caches the ring box transform found at a
 * fixed child path below it.
 */
using UnityEngine;

namespace Game.Battle
{
    public class BattleObject : SingletonMonoBehaviour<BattleObject>
    {
        [System.NonSerialized]
        public Transform theRingBox;

        // Use this for initialization
        private void Awake()
        {
            // A duplicate destroys only this component and leaves its GameObject in place.
            if (this != Instance)
            {
                Destroy(this);
                return;
            }

            DontDestroyOnLoad(this.gameObject);

            Init();
        }

        private void Init()
        {
            theRingBox = transform.FindChild("Battle/TheRing/TheRingBox");
        }
    }
}
