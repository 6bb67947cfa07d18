using System;
using UnityEngine;
using UnityEngine.UI;
using Game.SaveData;

namespace Game.UI.TournamentWinAll
{
	public class TournamentWinAll : MonoBehaviour
	{
		public void Awake ()
		{
		}

		/// <summary>
		/// Images are refreshed on every enable, so a character or colour chosen since the last
		/// showing appears. The avatar Image is hidden when no avatar sprite is selected.
		/// </summary>
		public void OnEnable ()
		{

			GameObject kaesuPlayer = transform.FindChild("Character1").gameObject;
			GameObject kaesuAvatar = kaesuPlayer.transform.FindChild ("Avatar").gameObject;

			kaesuPlayer.GetComponent<Image> ().sprite = player_image;
			if (avatar_image != null)
			{
				kaesuAvatar.GetComponent<Image> ().enabled = true;
				kaesuAvatar.GetComponent<Image> ().sprite = avatar_image;
			}
			else 
			{
				kaesuAvatar.GetComponent<Image> ().enabled = false;
			}
		}

		private Sprite player_image
		{
			get{
				return AvatarState.FindCharacterImageSprite(Progress.SelectedCharacterID,(int)Progress.SelectedPlayerColor, 3);
			}
		}
		private Sprite avatar_image
		{
			get{
				return AvatarState.FindSelectedAvatarSprite(2);
			}
		}
	}
}
