/*
 * Unity asset defining the speed gauge: its minimum and maximum, and the gauge thresholds for the
 * slow, normal, fast and fever states, the same four states named by the damage ratios in
 * Entity_PLAYERS.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_SPEED : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float Minimum;												// 速度計スピード最小値		
		public float Maximum;												// 速度計スピード最大値		
		public float SlowThreshold;											// スローの速度計の閾値			
		public float NormalThreshold;										// ノーマルの速度計の閾値		
		public float FastThreshold;											// ファストの速度計の閾値		
		public float FeverThreshold;										// フィバーの速度計の閾値			
	}
}
