/*
 * Unity asset of match timing settings: time limits for normal, player-versus-player and endless
 * play, the rope charge cycle and its random spread, fever duration, and a rope-pull sound cutoff
 * lag.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Entity_GAME : ScriptableObject
{
	public List<Param> param = new List<Param> ();

	[Serializable]
	public class Param{
		public float Timer;															// 制限時間		
		public float MPTimer;														// 対人戦制限時間		
		public float EndlessTimer;													// エンドレス用制限時間		
		public float ChargeTimer;													// 溜め用ひっぱり一周する時間(秒)		
		public float ChargeRandomTimer;												// 溜め用ランダムの幅		
		public float FeverTimeSeconds;												// フィーバータイム秒		
		public float RopePullSoundLag;												// 長いひっぱりカットアウトラグ	
	}
}
