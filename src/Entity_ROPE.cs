/*
 * Unity asset of rope physics tuning: elasticity, leverage force, return speed, and the multiplier
 * applied to the return force on a hit.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_ROPE : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float Elasticity;						// 弾力性		
		public float LeveragePower;						// てこの力			
		public float ReturnSpeed;						// 戻ってくる速さ		
		public float MultiplyReturnForceRatio;			// ヒット時反応(倍率)		
	}
}
