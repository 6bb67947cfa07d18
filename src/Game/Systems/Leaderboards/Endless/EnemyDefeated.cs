/*
 * Leaderboard value read directly from the saved endless-mode enemy-defeated score.
 */
using UnityEngine;

namespace Game.Systems.Leaderboards.Endless
{
    public class EnemyDefeated : MonoBehaviour, ILeaderboards
    {
        public long exec()
        {
            return Game.SaveData.Progress.getEndlessEnemyDefeatedScore();
        }
    }
}
