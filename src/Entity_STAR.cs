/*
 * Unity asset of rows pairing a star count with an elapsed time in seconds.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_STAR : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int Star;									// 星の数		
		public float Time;									// 経過時間(秒)		
	}
}
