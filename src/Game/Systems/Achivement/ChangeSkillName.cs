/*
 * Meets the skill-name achievement when SaveData.Progress.HasSkillName() returns true, checked on
 * each exec call.
 */
using System;
using UnityEngine;
using Game.Sound;



/*******************************************************************************
* 実績：必殺名変更
* 詳細：必殺名を変更している
*********************************************************************************/
namespace Game.Systems.Achivement
{
	public class ChangeSkillName : MonoBehaviour, IAchivement
	{
		public bool exec()
		{
            return SaveData.Progress.HasSkillName();
		}
	}
}
