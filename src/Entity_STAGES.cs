/*
 * Unity asset with a serialized Param row per stage: its ID, a name held as an int, a
 * champion-match flag, four challenger character IDs, the item-throw chances, coin range and fall
 * time also found in Entity_MULTI_ITEM, and the coins awarded for a tournament win.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_STAGES : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public int ID;												// ID		
		public int Name;											// ステージ名		
		public bool IsChampionMatch;								// チャンピオンマッチか		
		public int EnemyCharacterID_0;								// チャレンジャー1		
		public int EnemyCharacterID_1;								// チャレンジャー2		
		public int EnemyCharacterID_2;								// チャレンジャー3		
		public int EnemyCharacterID_3;								// チャレンジャー4		
		public int HeartThrowRnd;									// ハート投げる確率		
		public int SpeedUpThrowRnd;									// スピード投げる確率		
		public int SunflowerSeedThrowRnd;							// ヒマワリのタネ投げる確率		
		public int CoinThrowRnd;									// コイン投げる確率		
		public int GainCoinMax;										// ゲットコイン値MAX		
		public int GainCoinMin;										// ゲットコイン値MIN		
		public float ThrowTime;										// アイテム次元から地面に落ちてくるのにかかる時間の最小		
		public int TournamentWinCoin;								// トーナメントでの勝利コイン数		
	}
}
