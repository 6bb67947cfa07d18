/*
 * Leaderboard value: the saved battle record for key "24", times 1000 and floored, so 12.3456
 * becomes 12345.
 */
using UnityEngine;

namespace Game.Systems.Leaderboards.Besttime
{
    public class Blackmask : MonoBehaviour, ILeaderboards
    {
        public long exec()
        {
            float recordBattle = Game.SaveData.Progress.getRecordBattle("24");

            return System.Convert.ToInt64(Mathf.Floor(recordBattle * 1000));
        }

    }
}
