/*
 * Tracks purchased player colours per selected character in PlayerPrefs. It uses the same key
 * scheme as Avator items, but every colour has a fixed price.
 */
using UnityEngine;

namespace Game.SaveData
{
	public static class PlayerColor
	{
		public const string PlayerColor_KEY = "PlayerColor_";

		public static void BuyItem(string itemId) {
			FlurryManager.logEvent (FlurryManager.EventId.PlayerColor_BuryItem.ToString () + int.Parse(itemId.Replace (PlayerColor_KEY, string.Empty)) + "_" + SaveData.Progress.SelectedCharacterID);
			Coin.Sub (Amount (itemId));
			PlayerPrefs.SetInt (itemId + "_" + SaveData.Progress.SelectedCharacterID, 1);
		}

		public static bool CanAfford(string itemId) {
			if (Coin.Get () >= Amount (itemId)) {
				return true;
			} else {
				return false;
			}
		}
		public static bool IsHave(string itemId) {
			// Colour 1, e.g. "PlayerColor_1", counts as owned without a purchase.
			if (int.Parse (itemId.Replace (PlayerColor_KEY, string.Empty)) == 1) {
				return true;
			}
			return PlayerPrefs.GetInt (itemId + "_" + SaveData.Progress.SelectedCharacterID, 0) == 1;
		}
		public static int Amount(string itemId) {
			// Every colour costs 100 coins, whatever the id.
			return 100;
		}
	}
}
