/*
 * Equips or removes an avatar on the player character and keeps the image beside the character in
 * step. The key is stored in Progress.SelectedEquipAvatar and also chooses the sprite. A coin
 * balance change checks the stored value again to show or hide the image.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.SaveData;

namespace Game.UI.PlayerSetting
{
	/**
	 * プレイヤー人形画像横付け
	 * */
	public class AvatarEquip : MonoBehaviour {
		public Image CharacterAvatarImage;

		void Awake() {
			// The event is static, so OnDestroy removes the handler to stop calls into a destroyed
			// component.
			Game.SaveData.Coin.OnCurrencyBalanceChanged += CurrencyBalanceChanged;
		}

		void OnDestroy() {
			Game.SaveData.Coin.OnCurrencyBalanceChanged -= CurrencyBalanceChanged;
		}
		
		/**
		 * アバターを装着
		 * */
		public void SelectAvatar(int key) {
			SetAvatarUsingKey(key);
			ChangeImageOnCharacter(key);
		}

		/**
		 * アバターを外す
		 *
		 * @remark SelectAvatar(0)を呼ぼうかとおもったが、それ用のメソッドを作る
		 * */
		public void DisarmAvatar () {
			Game.SaveData.Progress.SelectedEquipAvatar = 0;
	        ChangeImageOnCharacter(0);
		}

		/**
		 * Avatarを SelectedEquipAvatarにセット
		 * */
		private void SetAvatarUsingKey (int key) {
			AvatarState.Param[] Avatars = System.Enum.GetValues(typeof(AvatarState.Param)) as AvatarState.Param[];
			// The key indexes the values in Enum.GetValues order and the enum's integer is stored;
			// a key past the value count throws.
			AvatarState.Param avatarState = Avatars[key];
			Game.SaveData.Progress.SelectedEquipAvatar = (int)avatarState;
		}
		
		/**
		 * Avatar横付け
		 * */
		private void ChangeImageOnCharacter (int AvatarKey) {

			//Avatar画像は Resources/Avatars/ フォルダに格納されている
			//装着なしの場合は非表示
			if (AvatarKey == 0) {
				CharacterAvatarImage.gameObject.SetActive(false);

			//装着ありの場合は ファイル名からSpriteを生成して表示
			}else {
				CharacterAvatarImage.gameObject.SetActive(true);

				// Two-digit key, e.g. key 3 with Muttan loads "Avatars/Muttan/av03"; at least one
				// sprite must exist at that path.
				string Key = AvatarKey.ToString("D2");
				string AvatarPath = string.Empty;

				//キャラクタにより画像ファイルが異なる
				switch (Progress.SelectedCharacterID) {
				case (int)Config.Character.Muttan:
					AvatarPath = "Avatars/Muttan/av";
					break;
				case (int)Config.Character.BuBu:
					AvatarPath = "Avatars/Bubu/av";
					break;
				default: break;
				}

				Sprite[] Avatars = Resources.LoadAll<Sprite>(AvatarPath + Key);
				CharacterAvatarImage.sprite = Avatars[0];
				CharacterAvatarImage.enabled = true;
			}
		}

		/**
		 * Avatar状態更新（）所持金が変更されたイベントで呼ばれる
		 * */
		private void CurrencyBalanceChanged(int coin) {
			// The coin amount is ignored; only whether an avatar is equipped matters.
			if (Game.SaveData.Progress.SelectedEquipAvatar == 0) {
				CharacterAvatarImage.gameObject.SetActive(false);
			}else {
				CharacterAvatarImage.gameObject.SetActive(true);
			}
		}
	}
}
