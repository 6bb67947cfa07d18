/*
 * Keeps the coin balance in PlayerPrefs under one key. Every change goes through Add or Sub, which
 * save immediately and raise OnCurrencyBalanceChanged with the new total. Add caps the balance at
 * GlobalState.MaxFundage.
 */
using UnityEngine;
using System;

namespace Game.SaveData
{
	/// <summary>
	/// コイン保存、読み込み
	/// </summary>
	public static class Coin
	{
		public const string COIN_KEY = "AW_Coin";

		/// <summary>
		/// NoticeViewの表示更新のために使用
		/// </summary>
		/// <value>The on currency balance changed.</value>
		public static System.Action<int> OnCurrencyBalanceChanged = delegate (int obj) {};

		public static int Get () {
			return PlayerPrefs.GetInt (COIN_KEY, 0);
		}

		public static bool AddToAdColony (int coin) {
			if (Add(coin)) {
				return true;
			}
			return false;
		}

		public static bool AddToBattle () {
			int coin = GlobalState.Instance.BattleGetCoin;
			// The pending battle reward is cleared before adding, so it is used once even if Add
			// refuses it.
			GlobalState.Instance.BattleGetCoin = 0;
			if (Add(coin)) {
				return true;
			}
			return false;
		}
		public static bool AddToTournamentWin (int coin) {
			if (Add(coin)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// コインを使用する時に呼び出す
		/// </summary>
		/// <returns>使用する量が負の場合はfalseを返す</returns>
		/// <param name="coin">使用する量</param>
		public static bool Sub (int coin) {
			// Only negative amounts are refused; the balance itself is not checked here.
			if (coin < 0) {
				return false;
			}

			PlayerPrefs.SetInt (COIN_KEY, PlayerPrefs.GetInt (COIN_KEY, 0) - coin);
			PlayerPrefs.Save ();
			OnCurrencyBalanceChanged (PlayerPrefs.GetInt (COIN_KEY, 0));
			return true;
		}

		/// <summary>
		/// コインを獲得する時に呼び出す
		/// </summary>
		/// <returns>獲得数が負の場合はfalseを返す</returns>
		/// <param name="coin">獲得したコイン数</param>
		private static bool Add (int coin) {
			// マイナス引数
			if (coin < 0) {
				return false;
			}
			// 上限
			if (Get () + coin > GlobalState.MaxFundage) {
				// For example, with a balance of 900 and a cap of 1000, adding 300 makes coin 100.
				// A balance already above the cap gives 0.
				coin = Math.Max (0, GlobalState.MaxFundage - Get ());
			}
			// debug
			if (Debug.isDebugBuild) {
				Debug.Log ("Coin: " + PlayerPrefs.GetInt (COIN_KEY, 0) + "+addCoin: " + coin);
			}
			PlayerPrefs.SetInt (COIN_KEY, PlayerPrefs.GetInt (COIN_KEY, 0) + coin);
			PlayerPrefs.Save ();
			OnCurrencyBalanceChanged (PlayerPrefs.GetInt (COIN_KEY, 0));
			return true;
		}

		/// <summary>
		/// デバック用 コインを 1000 追加する。
		/// </summary>
		public static bool DebugAdd1000 () {
			if (Add (1000)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// デバック用 コインを 0 にする
		/// </summary>
		public static bool DebugCoin0 () {
			// Subtracting the whole balance leaves 0. A negative balance is refused by Sub and
			// left as it is.
			if (Sub (PlayerPrefs.GetInt (COIN_KEY, 0))) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// NoticeViewのコイン枚数表示更新に使用
		/// </summary>
		public static void CurrencyBalanceChanged() {
			OnCurrencyBalanceChanged (PlayerPrefs.GetInt (COIN_KEY, 0));
		}
	}
}
