/*
 * On each enable, shows the saved character's sprite on Character1. When an avatar sprite exists
 * it is shown on Character1's Avatar child; otherwise that Image is turned off.
 */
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

		public void OnEnable ()
		{

			GameObject playerObj = transform.FindChild("Character1").gameObject;
			GameObject avatarObj = playerObj.transform.FindChild ("Avatar").gameObject;

			playerObj.GetComponent<Image> ().sprite = player_image;
			// avatar_image is a property, so this check and the assignment below each run the
			// lookup again.
			if (avatar_image != null)
			{
				avatarObj.GetComponent<Image> ().enabled = true;
				avatarObj.GetComponent<Image> ().sprite = avatar_image;
			}
			else 
			{
				avatarObj.GetComponent<Image> ().enabled = false;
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
