/*
 * Unity asset mapping each avatar type ID to the name of a particle effect.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_AVATAR_TYPE : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;						// ID		
		public string Effect;				// パーティクル名		
	}
}
