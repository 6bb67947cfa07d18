/*
 * Achievement check that passes once saved progress shows the Platinum tournament stage cleared.
 */
using UnityEngine;
using Game.SaveData;

namespace Game.Systems.Achivement
{
    public class WinPlatinumTournament : MonoBehaviour, IAchivement
    {
        public bool exec()
        {
            return Progress.HasClearStage(GlobalState.PlayerWinTournament.Platinum);
        }
    }
}
