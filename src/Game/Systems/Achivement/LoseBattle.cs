/*
 * Meets the achievement when saved progress has a lose record and loseBattleCnt is at least 20: 19
 * losses give false, 20 give true.
 */
using System;
using UnityEngine;
using Game.SaveData;


namespace Game.Systems.Achivement
{
    public class LoseBattle : MonoBehaviour, IAchivement
	{
        const int CHECK_LOSE_CNT = 20; ///<< 判定用敗数
		public bool exec()
		{
            if (!SaveData.Progress.HasLoseBattleScore())
            {
                return false;
            }

            int cnt= SaveData.Progress.loseBattleCnt;
            if(cnt >= CHECK_LOSE_CNT)
            {
                return true;
            }

            return false;
		}
	}
}
