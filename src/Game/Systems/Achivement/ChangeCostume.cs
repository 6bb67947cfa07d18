/*
 * Meets the costume-change achievement when the parameterless SaveData.Progress.HasColor() returns
 * true, checked on each exec call.
 */
using System;
using UnityEngine;
using Game.Sound;



/*******************************************************************************
* 実績：コスチューム変更
* 詳細：コスチュームを変更している
*********************************************************************************/
namespace Game.Systems.Achivement
{
	public class ChangeCostume : MonoBehaviour, IAchivement
	{
		public bool exec()
		{
            return SaveData.Progress.HasColor();
		}
	}
}
