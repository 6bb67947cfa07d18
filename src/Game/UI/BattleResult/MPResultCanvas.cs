/*
 * Multiplayer result screen built on BattleResultUI. SetResultData stores the per-slot status and
 * result arrays and the local player number. Show then adds the coins, plays the win or lose
 * sound, clears the wrestlers and lays out the ranking. Each slot is drawn on the panel pair for
 * its rank, so the table is ordered by rank, not by slot. SetResultData has to run before Show,
 * because ShowMPResults reads both arrays.
 */
using UnityEngine;
using Game.MultiPlayer;

namespace Game.UI.BattleResult
{
	public class MPResultCanvas : BattleResultUI
	{
		private const string HEADER_MP_RESULTS = "HEADER_MP_RESULTS";
		private const string BUTTON_MP_DONE = "BUTTON_MP_DONE";
		private Status[] statusArray;
		private Result[] resultArray;
		private int myNumber;
		
		public MPResultCanvas ()
		{
			
		}
		
		void Start ()
		{
			transform.FindChild ("Header/Text").GetComponent<UnityEngine.UI.Text> ().text = Config.Instance.GetMessageBy (HEADER_MP_RESULTS);
			transform.FindChild ("DoneButton/Text").GetComponent<UnityEngine.UI.Text> ().text = Config.Instance.GetMessageBy (BUTTON_MP_DONE);
		}
		
		void OnEnable ()
		{
			SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild ("BattleCutsceneCanvas").gameObject.SetActive (false);
		}
		
		/// <summary>
		/// Replaces the base OnDisable: it looks the camera up again to stop rotation and leaves
		/// the coin panel as it is.
		/// </summary>
		public override void OnDisable ()
		{
			GameObject cameraObject = GameObject.Find ("Main Camera");
			if (cameraObject) {
				cameraObject.GetComponent<GameCamera> ().IsRotation = false;
			}
		}
		
		public override void Show ()
		{
            // Logs the MP50COMPLETE event through FlurryManager each time results are shown.
            FlurryManager.logEvent(FlurryManager.EventId.MP50COMPLETE.ToString());
			
			// Coins are added whether the match was won or lost.
			SaveData.Coin.AddToBattle ();
			GameObject cameraObject = GameObject.Find ("Main Camera");
			
			cameraObject.GetComponent<AudioSource> ().Stop ();
			// The sound player is fetched here because the base Awake assigns it only in single
			// play.
			SoundPlayObj = gameObject.transform.root.gameObject.GetComponent<Sound.Play> ();
			if (Game.Battle.State.Instance.HasWon) {
				SoundPlayObj.battleWinSound (1);
			} else {
				SoundPlayObj.battleLoseSound (2);
				SoundPlayObj.battleLoseSound (4);
			}
			Game.Battle.State.Instance.CleanUpWrestlers ();
			
			ShowMPResults ();	
		}
		
		/// <summary>
		/// Rank 1 gets character variant 3 and other ranks variant 4, the same variants as the
		/// single-player win and lose portraits; GetAvatarSprite splits avatar variants 2 and 3 the
		/// same way.
		/// </summary>
		private Sprite GetCharacterSprite (int characterId, int color, int rank)
		{
			if (rank == 1) {
				return AvatarState.FindCharacterImageSprite (characterId, color, 3);
			} else {
				return AvatarState.FindCharacterImageSprite (characterId, color, 4);
			}
		}
		
		private Sprite GetAvatarSprite (int characterId, int avator, int rank)
		{
			if (rank == 1) {
				return AvatarState.FindAvatarSprite<AvatarState.Param> ((Config.Character)characterId, (AvatarState.Param)avator, 2);
			} else {
				return AvatarState.FindAvatarSprite<AvatarState.Param> ((Config.Character)characterId, (AvatarState.Param)avator, 3);
			}
		}
		
		private bool isMine (int i, int myNumber)
		{
			if (i == myNumber) {
				return true;
			} else {
				return false;
			}
		}
		
		private void ShowMPResults ()
		{
			// All four rank panels start hidden, so a rank nobody holds stays hidden.
			for (int i = 1; i <= 4; i++) {
				transform.FindChild ("PanelCanvas/Rank" + i).gameObject.SetActive (false);
				transform.FindChild ("PanelCanvas/RankStats" + i).gameObject.SetActive (false);
			}
			
			for (int i = 0; i < 4; i++) {
				Status status = statusArray [i];
				Result result = resultArray [i];
				
				// A rank of 0 ends the whole method, so slots after the first unranked one are not
				// drawn; two slots with the same rank write to the same panels.
				if (result.rank == 0) {
					return;
				}
				GameObject playerPanel = transform.FindChild ("PanelCanvas/Rank" + result.rank).gameObject;
				GameObject statsPanel = transform.FindChild ("PanelCanvas/RankStats" + result.rank).gameObject;
				
				playerPanel.SetActive (true);
				statsPanel.SetActive (true);
				if (status.characterId == 2) {
					playerPanel.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
				} else {
					playerPanel.transform.localScale = new Vector3 (0.4f, 0.4f, 0.4f);
				}
				//Me
				playerPanel.transform.FindChild ("MeIcon").gameObject.SetActive (isMine (i, myNumber));
				//Name
				statsPanel.transform.FindChild ("Name").GetComponent<UnityEngine.UI.Text> ().text = status.name;
				
				//solidColor
				playerPanel.GetComponent<UnityEngine.UI.Image>().sprite = GetCharacterSprite (status.characterId, status.color, result.rank);
				
				//Avator
				if (status.avator != 0) {
					playerPanel.transform.FindChild ("Avatar").gameObject.SetActive (true);
					playerPanel.transform.FindChild ("Avatar").GetComponent<UnityEngine.UI.Image>().sprite = GetAvatarSprite (status.characterId, status.avator, result.rank);
				} else {
					playerPanel.transform.FindChild ("Avatar").gameObject.SetActive (false);
				}
				
				//HP
				statsPanel.transform.FindChild ("HP").GetComponent<UnityEngine.UI.Text> ().text = result.finalHp.ToString ();
				//Time
				statsPanel.transform.FindChild ("WinTime").GetComponent<UnityEngine.UI.Text> ().text = ":" + ((int)result.survivingTime).ToString () + ".0";
				//Coins
				statsPanel.transform.FindChild ("Coins").GetComponent<UnityEngine.UI.Text> ().text = result.getCoin.ToString ();
			}
		}
		
		public void SetResultData (Status[] statusArray, Result[] resultArray)
		{
			this.myNumber = FindObjectOfType<NetworkManager> ().GetPlayerNum;

			this.statusArray = new Status[4];
			for (int i = 0; i < statusArray.Length; i++) {
				this.statusArray [i] = new Status ();
			}
			this.resultArray = new Result[4];
			for (int i = 0; i < resultArray.Length; i++) {
				this.resultArray [i] = new Result ();
			}

			// The fields end up as the caller's own arrays; ShowMPResults reads indexes 0 to 3, so
			// each needs at least four entries.
			this.statusArray = statusArray;
			this.resultArray = resultArray;
		}
	}
}
