/*
 * Unity asset whose rows hold an obstacle damage value and a simultaneous punch-sound count.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_OBSTACLE : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int Damage;
		public int Quantity;												// 周辺のパンチ音同時に鳴らす数			
	}
}
