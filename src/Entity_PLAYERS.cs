/*
 * Unity asset with a serialized Param row per player skill set, holding major and minor skill
 * chances, ceiling-attack damage, giant duration, the speed gauge range, base damage multipliers
 * for the slow, normal, fast and fever states, and jump height and timing. The gauge Minimum and
 * Maximum fields also appear in Entity_SPEED.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_PLAYERS : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;										// ID		参照用
		public string Name;									// スキル名		
		public int MajorSkillProbability;					// 大技出現確率		
		public int MinorSkillProbability;					// 小技出現確率		
		public int MajorSPAttackCeilingDamage;				// 大技スマブラ時天井攻撃ダメージ		
		public float GiantTime;								// 大力ジャイアント時間		
		public float Minimum;								// 速度計スピード最小値		
		public float Maximum;								// 速度計スピード最大値		
		public float SlowDamageRatio;						// スロー時基礎ダメージ倍率		
		public float NormalDamageRatio;						// 通常時基礎ダメージ倍率		
		public float FastDamageRatio;						// ファスト時基礎ダメージ倍率		
		public float FeverDamageRatio;						// フィーバー時基礎ダメージ倍率		
		public float JumpHeight;							// ジャンプ高さ		
		public float JumpGlide;								// ジャンプ滑空時間		
		public float JumpUp;								// ジャンプ上昇時間		
	}
}
