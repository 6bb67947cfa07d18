/*
 * Unity asset of camera tuning rows: seconds to switch views for major, ceiling and minor skills,
 * plus a major-skill camera distance.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_CAMERA : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float SwitchingTimeAtMajarSkill;							// 大技切替時間(秒)		
		public float SwitchingTimeAtCeiling;							// 天井技切替時間(秒)		
		public float SwitchingTimeAtMinorSkill;							// 小技切替時間(秒)		
		public float MajarSkillDistance;								// 大技カメラ距離		
	}
}
