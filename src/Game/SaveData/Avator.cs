/*
 * Stores Avator item purchases per selected character in PlayerPrefs. An item id is the prefix
 * plus an index, e.g. "itemid_3", and the index selects the price in the character's config.
 * Ownership is saved under the id plus the character, e.g. "itemid_3_2".
 */
using System;
using UnityEngine;

namespace Game.SaveData
{
	/// <summary>
	/// アバター保存、読み込み
	/// </summary>
	public static class Avator
	{
		public const string AVATOR_KEY = "itemid_";

		public static void BuyItem(string itemId) {
			FlurryManager.logEvent (FlurryManager.EventId.Avator_BuryItem.ToString () + int.Parse(itemId.Replace (AVATOR_KEY, string.Empty)) + "_" + SaveData.Progress.SelectedCharacterID);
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
			return PlayerPrefs.GetInt (itemId + "_" + SaveData.Progress.SelectedCharacterID, 0) == 1;
		}
		public static int Amount(string itemId) {
			// Character IDs are offset by one here, so character ID 2 reads config entry 1.
			return Config.Instance.AvatarParamConfigs [SaveData.Progress.SelectedCharacterID - 1].Configs [int.Parse (itemId.Replace (AVATOR_KEY, string.Empty))].AvatarItemParamConfig.CoinPrice;
		}
	}
}
