/*
 * Returns avatar icon sprites for the selected character. It loads the Muttan and Bubu icon sheets
 * once, on first use, and indexes them by item id.
 */
using UnityEngine;

public class AvatarImageManager : MonoBehaviour {
	static Sprite[] muttan;
	static Sprite[] bubu;

	static bool initialized = false;

	static void Initialize ()
	{
		if (Debug.isDebugBuild) {Debug.Log("AvatarImageManager::Initialize");}
		//ここでアバター用画像アセット取得して入れる
		muttan = Resources.LoadAll<Sprite>("UI/Images/Muttan/avIcons");
		bubu = Resources.LoadAll<Sprite>("UI/Images/Bubu/avIcons");
		initialized = true;
	}

	/// <summary>
	/// アバター画像を切り替えて返す
	/// </summary>
	/// <param name="itemId">Item identifier.</param>
	public static Sprite GetSprite(int itemId)
	{
		if (! initialized)
		{
			Initialize ();
		}

		// Any character other than Muttan or BuBu logs an error and falls back to the Bubu icons.
		// itemId must lie within the loaded array.
		switch ((Game.Config.Character)Game.SaveData.Progress.SelectedCharacterID ) {

			//SelectedCharacterIDがムッタンの場合
			case Game.Config.Character.Muttan:
				return muttan[itemId];

			//SelectedCharacterIDがブブの場合
			case Game.Config.Character.BuBu:
				return bubu[itemId];

			//どちらのcharacterにも属していない場合
			default:
			Debug.LogError("AvatarImageManager SelectedCharacterID ERROR");
			return bubu[itemId];
		}
}
}
