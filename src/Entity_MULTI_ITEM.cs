/*
 * Unity asset of item-throw settings per ID: chances of throwing hearts, speed-ups, sunflower
 * seeds and coins, the coin gain range, and the minimum time a thrown item takes to land.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_MULTI_ITEM : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;												// ID		
		public int HeartThrowRnd;									// ハート投げる確率		
		public int SpeedUpThrowRnd;									// スピード投げる確率		
		public int SunflowerSeedThrowRnd;							// ヒマワリのタネ投げる確率		
		public int CoinThrowRnd;									// コイン投げる確率		
		public int GainCoinMax;										// ゲットコイン値MAX		
		public int GainCoinMin;										// ゲットコイン値MIN		
		public float ThrowTime;										// アイテム次元から地面に落ちてくるのにかかる時間の最小		
	}
}
