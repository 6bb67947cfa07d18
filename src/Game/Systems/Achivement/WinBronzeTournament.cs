/*
 * Achievement check that passes once saved progress shows the Bronze tournament stage cleared.
 */
using UnityEngine;
using Game.SaveData;

namespace Game.Systems.Achivement
{
    public class WinBronzeTournament : MonoBehaviour, IAchivement
    {
        public bool exec()
        {
            return Progress.HasClearStage(GlobalState.PlayerWinTournament.Bronze);
        }
    }
}
