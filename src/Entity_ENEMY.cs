/*
 * Unity asset whose serialized Param rows each hold only an enemy approach speed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_ENEMY : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float ApproachSpeed;													// 接近スピード		
	}
}
