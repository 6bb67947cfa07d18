/*
 * Achievement check that passes once saved progress shows the Gold tournament stage cleared.
 */
using UnityEngine;
using Game.SaveData;

namespace Game.Systems.Achivement
{
    public class WinGoldTournament : MonoBehaviour, IAchivement
    {
        public bool exec()
        {
            return Progress.HasClearStage(GlobalState.PlayerWinTournament.Gold);
        }
    }
}
