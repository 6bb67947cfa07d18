/*
 * Unity asset of localized text rows, each pairing a numeric ID and lookup key with a message.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_LANGUAGE : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;								// ID		
		public string key;							// キー		
		public string message;						// メッセージ		
	}
}
