/*
 * Meets the name-change achievement when SaveData.Progress.HasName() returns true, checked on each
 * exec call.
 */
using System;
using UnityEngine;
using Game.Sound;



/*******************************************************************************
* 実績：名前変更
* 詳細：名前を変更している
*********************************************************************************/
namespace Game.Systems.Achivement
{
	public class ChangeName : MonoBehaviour, IAchivement
	{
		public bool exec()
		{
            return SaveData.Progress.HasName();
		}
	}
}
