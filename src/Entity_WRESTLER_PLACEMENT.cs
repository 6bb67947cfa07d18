/*
 * Unity asset giving, per placement ID, the position of each of four wrestlers as separate X, Y
 * and Z float fields. A reader needing a Vector3 must build it from the three fields, and a fifth
 * wrestler would need three more fields rather than a list entry.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_WRESTLER_PLACEMENT : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;												// ID		
		public float Wrestler1_X;									// レスラー1の位置_X		
		public float Wrestler1_Y;									// レスラー1の位置_Y		
		public float Wrestler1_Z;									// レスラー1の位置_Z		
		public float Wrestler2_X;									// レスラー2の位置_X		
		public float Wrestler2_Y;									// レスラー2の位置_Y		
		public float Wrestler2_Z;									// レスラー2の位置_Z		
		public float Wrestler3_X;									// レスラー3の位置_X		
		public float Wrestler3_Y;									// レスラー3の位置_Y		
		public float Wrestler3_Z;									// レスラー3の位置_Z		
		public float Wrestler4_X;									// レスラー4の位置_X		
		public float Wrestler4_Y;									// レスラー4の位置_Y		
		public float Wrestler4_Z;									// レスラー4の位置_Z		
	}
}
