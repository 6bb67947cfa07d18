/*
 * Meets the all-costume achievement only when saved progress reports HasColor for each of the five
 * listed player colors.
 */
using System;
using System.Collections;
using UnityEngine;
using Game.Sound;



/*******************************************************************************
* 実績：全コスチューム変更
* 詳細：全コスチュームを変更している
*********************************************************************************/
namespace Game.Systems.Achivement
{
	public class ChangeAllCostume : MonoBehaviour, IAchivement
	{
		public bool exec()
		{
			ArrayList colorList = new ArrayList();
            colorList.Add(GlobalState.PlayerColor.Black);
            colorList.Add(GlobalState.PlayerColor.Blue);
            colorList.Add(GlobalState.PlayerColor.Green);
            colorList.Add(GlobalState.PlayerColor.Pink);
            colorList.Add(GlobalState.PlayerColor.Yellow);

            // Returns false at the first missing color, so if Blue is absent the loop checks Black
            // and Blue and stops; only all five present gives true. Each boxed enum is cast to int
            // for HasColor.
            for (int i = 0; i < colorList.Count; i++)
            {
                if (!SaveData.Progress.HasColor((int)colorList[i]))
                {
                    return false;
                }
            }

            return true;
		}
	}
}
