/*
 * Lose-screen component whose Start and PlayLoseSound both have empty bodies.
 */
using UnityEngine;

namespace Game.UI.BattleResult
{
    public class Lose : MonoBehaviour
    {

        // Use this for initialization
        public void Start()
        {

        }

        public void PlayLoseSound()
        {
        }

    }
}
