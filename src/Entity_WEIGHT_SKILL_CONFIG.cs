/*
 * Unity asset tuning a weight skill: applied force, the attack-power reference for coin gain,
 * damage in giant mode and to the opponent, maximum stay time and opponent swap time.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_WEIGHT_SKILL_CONFIG : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float Force;													// Force値		
		public int AttackPower;												// コインの獲得量の攻撃力参照値		
		public int GiantDamage;												// ジャイアンツ時のダメージ値		
		public int EnemyDamage;												// 相手ダメージ値		
		public float WaitTime;												// とどまってる時間の最大		
		public float EnemyMoveWaitTime;										// 相手の入れ替え時間		
	}
}
