/*
 * Unity asset whose serialized Param rows each hold an integer min and max bound.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_ADCOLONY_GAIN_COIN : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int max;						// max		
		public int min;						// min		
	}
}
