/*
 * Unity asset storing a serialized Param row per avatar, pairing its IDs and display text with the
 * timer, attack, HP and coin bonuses it adds and the coins it costs. The list starts out empty.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_AVATAR_MUTTAN : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;						// ID		
		public int AvatarId;				// アバターID		
		public string AvatarName;			// アバター名		
		public int AvatarTypeId;			// アバタータイプID		
		public string Comment;				// アバター説明		
		public float FeverAddTimer;			// フィーバータイム加算秒		
		public float AttackAddPower;		// 攻撃力加算値		
		public float HpAdd;					// HP加算値		
		public float JumpingAddTimer;		// 浮遊時間加算秒		
		public int CoinAddRate;				// コイン加算割合		
		public int CoinPrice;				// コイン費用		
	}
}
