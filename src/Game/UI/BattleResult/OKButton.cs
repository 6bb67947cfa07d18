/*
 * Closes the battle result screen and sends the player onward when OK is tapped. Start caches the
 * UIObject root and the sound player, so Tap relies on Start having run. Tap hides the battle and
 * its canvases. In multiplayer it returns home and destroys the NetworkManager object. In single
 * play it shows an interstitial ad, then either plays a tournament-win ending or returns home.
 * PlayMode is set back to single play on every tap.
 */
using System;
using Config = Game.Config;
using Progress = Game.SaveData.Progress;
using UI = UnityEngine.UI;
using UnityEngine;
using Sound = Game.UI.Sound;
using GlobalState = Game.GlobalState;

namespace Game.UI.BattleResult {

	public class OKButton : MonoBehaviour{
		private GameObject go;
		private Sound.Play SoundPlayObj;
		// Use this for initialization
		public void Start() {
			go = GameObject.Find("UIObject");
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Sound.Play>();
		}

		public void Tap() {

			SoundPlayObj.TapSound(1);
			// バトルを非表示にする
			var battleObj = GameObject.Find ("BattleObject").gameObject;
			var battleHideObj = battleObj.transform.FindChild ("Battle").gameObject;
			battleHideObj.SetActive (false);
			// 以上
			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				// hide mp result canvas
				go.transform.FindChild ("MPResultCanvas").gameObject.SetActive (false);
			} else {
				go.transform.FindChild ("BattleResultCanvas").gameObject.SetActive (false);
			}
			go.transform.FindChild ("BattleCutsceneCanvas").gameObject.SetActive (false);
			go.transform.FindChild ("BattleCanvas").gameObject.SetActive (false);

			if (GlobalState.Instance.PlayMode == GlobalState.MULTI_PLAY) {
				ReturnToPlayerSelect ();
				if (UnityEngine.GameObject.Find ("NetworkManager")) {
					Destroy (UnityEngine.GameObject.Find ("NetworkManager").gameObject);
				}
			} else {
				AdManager.Instance.ShowInterstitialAd ();
				// _isChampionMatch also records the belt, so a true result leads to the ending
				// instead of the home screen; that path leaves HomeCanvas and AvatarCanvas hidden.
				if (_isChampionMatch ()) {
					ChampionMatchEnding ();
				} else {
					ReturnToPlayerSelect ();
				}
			}
			GlobalState.Instance.PlayMode = GlobalState.SINGLE_PLAY;
		}

		/// <summary>
		/// Returns true only for a won champion-match stage whose belt is not yet recorded, and
		/// stores that belt in Progress.ClearStageWinBelt as a side effect. Stage "6" maps to
		/// Bronze, "12" to Silver, "18" to Gold and "24" to Platinum. For example, winning stage 12
		/// a second time finds Silver already cleared and returns false. Any other stage ID returns
		/// false.
		/// </summary>
		private bool _isChampionMatch() {
			var stageConfig = Config.Instance.StageAt (GlobalState.Instance.SelectedStageID);
			if (!Game.Battle.State.Instance.HasWon) {
				return false;
			}
			if (!stageConfig.IsChampionMatch) {
				return false;
			}

			switch (GlobalState.Instance.SelectedStageID) {
			case "6":
				if (Progress.HasClearStageBelt (GlobalState.PlayerWinTournament.Bronze)) {
					return false;
				}
				Progress.ClearStageWinBelt = GlobalState.PlayerWinTournament.Bronze;
				return true;
			case "12":
				if (Progress.HasClearStageBelt (GlobalState.PlayerWinTournament.Silver)) {
					return false;
				}
				Progress.ClearStageWinBelt = GlobalState.PlayerWinTournament.Silver;
				return true;
			case "18":
				if (Progress.HasClearStageBelt (GlobalState.PlayerWinTournament.Gold)) {
					return false;
				}
				Progress.ClearStageWinBelt = GlobalState.PlayerWinTournament.Gold;
				return true;
			case "24":
				if (Progress.HasClearStageBelt (GlobalState.PlayerWinTournament.Platinum)) {
					return false;
				}
				Progress.ClearStageWinBelt = GlobalState.PlayerWinTournament.Platinum;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stage "24" builds a fresh TournamentWinAllCanvas from Resources and parents it to
		/// UIObject; every other stage reuses the TournamentWinCanvas child already under UIObject.
		/// </summary>
		private void ChampionMatchEnding() {
			switch (GlobalState.Instance.SelectedStageID) {
			case "24":
				var tournamentWinAll = GameObject.Instantiate (Resources.Load ("UI/Canvas/TournamentWinAllCanvas")) as GameObject;
				tournamentWinAll.gameObject.name = "TournamentWinAllCanvas";
				tournamentWinAll.transform.SetParent (go.transform);
				return;
			}
			var tournamentWin = go.transform.FindChild ("TournamentWinCanvas").gameObject;
			tournamentWin.SetActive (true);
		}

		/// <summary>
		/// Restarts the menu music on the Main Camera's AudioSource, shows the home and avatar
		/// canvases, re-enables the UI camera and stops the sound player.
		/// </summary>
		private void ReturnToPlayerSelect() {
			// back to home
			GameObject mc = GameObject.Find ("Main Camera");
			AudioSource audioBgm = mc.GetComponent<AudioSource> ();
			audioBgm.clip = (AudioClip)Resources.Load ("Sound/bgm/animal_menuBGM");
			audioBgm.Play ();
			go.transform.FindChild ("HomeCanvas").gameObject.SetActive (true);
			go.transform.FindChild ("AvatarCanvas").gameObject.SetActive (true);

			GameObject gameCamera = GameObject.Find ("UICamera");
			gameCamera.GetComponent<Camera> ().enabled = true;
			SoundPlayObj.stop();
		}
	}
}
