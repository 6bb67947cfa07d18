/*
 * Achievement check that passes once saved progress shows the Silver tournament stage cleared.
 */
using UnityEngine;
using Game.SaveData;

namespace Game.Systems.Achivement
{
    public class WinSilverTournament : MonoBehaviour, IAchivement
    {
        public bool exec()
        {
            return Progress.HasClearStage(GlobalState.PlayerWinTournament.Silver);
        }
    }
}
