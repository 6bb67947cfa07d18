/*
 * Fills the tournament win screen each time it is enabled. The header shows the tier name for the
 * selected stage, the character and avatar sprites come from the saved selection, and a crowd
 * cheer plays. If Progress records that tier as cleared, the stage's configured win coin amount is
 * added to the saved coins and shown. PlayWinJingle plays the win sound together with a second
 * cheer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Game.UI.Sound;
using Game.SaveData;

namespace Game.UI.TournamentWin
{
	/// <summary>
	/// Battle Result UI.
	/// </summary>
	public class TournamentWin : MonoBehaviour
	{
		private Text CoinAmountText;

		private Game.UI.Sound.Play SoundPlayObj;

		private int _coin;

		void Start ()
		{
			SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
		}

		public void OnEnable ()
		{
			string stageName = string.Empty;

			string stageID = GlobalState.Instance.SelectedStageID;
			// Only stage IDs 6, 12, 18 and 24 get a tier name; any other ID leaves the header text
			// empty.
			if (stageID == "6")
			{
				stageName = "BRONZE";
			}
			else if (stageID == "12")
			{
				stageName = "SILVER";
			}
			else if (stageID == "18")
			{
				stageName = "GOLD";
			}
			else if (stageID == "24")
			{
				stageName = "PLATINUM";
			}

			CoinAmountText = gameObject.transform.FindChild ("CoinAmount").GetComponent<Text> ();
			// CoinAmountText must be found before _getTournamentWinCoin writes to it. When no
			// coins are granted, the text keeps what it already shows.
			_getTournamentWinCoin ();
			transform.FindChild ("Header/Text").GetComponent<Text> ().text = stageName;
			
			GameObject playerObj = transform.FindChild ("CharacterImage").gameObject;
			GameObject avatarObj = playerObj.transform.FindChild ("Avatar").gameObject;
			playerObj.GetComponent<Image> ().sprite = player_image;
			// With no avatar sprite the avatar Image is turned off, so no empty or old sprite is
			// shown.
			if (avatar_image != null)
			{
				avatarObj.GetComponent<Image> ().enabled = true;
				avatarObj.GetComponent<Image> ().sprite = avatar_image;
			}
			else 
			{
				avatarObj.GetComponent<Image> ().enabled = false;
			}

			// The sound component is fetched again here because Unity runs OnEnable before Start
			// on the first activation, when the field is still null.
			SoundPlayObj = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
			SoundPlayObj.crowdCheer (1);
		}

		public void PlayWinJingle ()
		{
			SoundPlayObj.battleWinSound (1);
			SoundPlayObj.crowdCheer (2);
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

		// トーナメントコインを取得
		private void _getTournamentWinCoin ()
		{
			// Coins depend on the matching tier being cleared; for example, stage 12 grants coins
			// only if Silver is cleared. Any other stage ID returns with none.
			switch (GlobalState.Instance.SelectedStageID) {
			case "6":
				if (Progress.HasClearStage (GlobalState.PlayerWinTournament.Bronze)) {
					_getTournamentWinCoinConfig ();
				}
				break;
			case "12":
				if (Progress.HasClearStage (GlobalState.PlayerWinTournament.Silver)) {
					_getTournamentWinCoinConfig ();
				}
				break;
			case "18":
				if (Progress.HasClearStage (GlobalState.PlayerWinTournament.Gold)) {
					_getTournamentWinCoinConfig ();
				}
				break;
			case "24":
				if (Progress.HasClearStage (GlobalState.PlayerWinTournament.Platinum)) {
					_getTournamentWinCoinConfig ();
				}
				break;
			default:
				return;
			}
		}

		// トーナメントクイアのコイン数を保存
		private void _getTournamentWinCoinConfig ()
		{
			// The first stage whose ID matches supplies TournamentWinCoin. With no match, nothing
			// is added and the text is left as it is.
			foreach (Config.StageConfig stage in Config.Instance.Stages)
			{
				if (GlobalState.Instance.SelectedStageID == stage.ID)
				{
					_coin = stage.itemConfig.TournamentWinCoin;
					Coin.AddToTournamentWin (_coin);
					CoinAmountText.text = Convert.ToString(_coin); 
					break;
				}
			}
		}
	}
}
