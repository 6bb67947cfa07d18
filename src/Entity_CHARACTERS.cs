/*
 * Unity asset with a serialized Param row per character, grouping its identity (numeric ID,
 * program-use enum string, display name), base HP and attack power, the timers and intervals in
 * seconds that pace skills and ordinary attacks, and general-purpose force and damage values.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_CHARACTERS : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;																// ID	参照可能		
		public string Enum;															// enum(プログラム用)		
		public string Name;															// キャラクター名称		
		public int Hp;																// Hp		
		public int AttackPower;														// AttackPower		
		public float SkillTimer;													// スキル用タイマー		
		public float SkillAttackTimer;												// スキル中の攻撃間隔		
		public string SkillName;													// スキル名（処理用）		
		public string LastAttackName;												// ラストアタック名（処理用）		
		public float ApproachSpeed;													// 接近スピード		
		public float AttackInterval;												// 攻撃間隔（秒）		
		public float AttackingTimer;												// 攻撃時間（秒）		
		public float AttackSpeedForce;												// Force値（汎用）		
		public int AttackDamage;													// Damage値（汎用）		
	}
}
