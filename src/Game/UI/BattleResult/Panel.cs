/*
 * Drives the battle result panel. ShowResults fills the stage header and best time and resets the
 * timer and stars. panelDisplayDone starts the count, and Update then runs the shown time down
 * from 60 toward the battle's result time, lighting each star as the count passes its threshold.
 * OnEnable writes each star's time limit into the Rating labels. A lost battle shows "-" instead
 * of a time.
 */
using UnityEngine;
using System;
using Progress = Game.SaveData.Progress;
using Sound = Game.UI.Sound;

namespace Game.UI.BattleResult {
	using UI = UnityEngine.UI;

	public class Panel : MonoBehaviour {

		private Sound.Play SoundPlayObj;
		public GameObject currentTimeGo;
		private UI.Text currentTimeString;
		public GameObject star1;
		public GameObject star2;
		public GameObject star3;
		private float tempTime;
		private float currentTimeNum;
		private bool panelDisplayed = false;
		private bool star1Showed = false;
		private bool star2Showed= false;
		private bool star3Showed= false;
		private string thisTournName;
		
		// Use this for initialization
		public void Start () {
			SoundPlayObj = this.transform.root.gameObject.GetComponent<Sound.Play>();
		}

		public void OnEnable(){
			for (int i = 0; i < Config.Instance.StarConfigs.Length; i++) {
				Config.StarConfig starConfig = Config.Instance.StarConfigs [i];

				// Each StarConfig's Star value names a child under Rating, whose LabelSecs text
				// becomes ":" plus that star's time.
				GameObject starGo = gameObject.transform.FindChild ("Rating").transform.FindChild (Convert.ToString(starConfig.Star)).transform.FindChild("LabelSecs").gameObject;
				starGo.GetComponent<UI.Text> ().text = ":" + Convert.ToString(starConfig.Time);

			}

		}
		
		// Update is called once per frame
		public void Update () {
			// 1 ~ 3
			if (panelDisplayed && Game.Battle.State.Instance.HasWon) {
				// Steps shrink as the gap closes: 0.6 per frame above 10 seconds, 0.3 above 2 and
				// 0.1 above 0.1, then a snap to the exact result. For example, from 60 toward 25.3
				// the count drops 0.6 per frame until the gap reaches 10.
				if (tempTime > currentTimeNum) {
					if (tempTime - currentTimeNum > 10) {
						tempTime = tempTime - 0.6f;
					} else if (tempTime - currentTimeNum > 2 && tempTime - currentTimeNum <= 10) {
						tempTime = tempTime - 0.3f;
					} else if (tempTime - currentTimeNum > 0.1f && tempTime - currentTimeNum <= 2) {
						tempTime = tempTime - 0.1f;
					} else {
						tempTime = currentTimeNum;
					}
				}

				var newTime = FormatTime (tempTime);
				currentTimeString.text = newTime;
				// Stars compare the floored count, so with a star time of 30 the star appears once
				// the count shows 30.9 or below; each Showed flag keeps its sound to one play.
				if (Mathf.Floor (tempTime) <= Config.Instance.StarConfigs [0].Time && !star1Showed) {
					star1.SetActive (true);
					SoundPlayObj.rankUpSound (2);
					star1Showed = true;
				}
				if (Mathf.Floor (tempTime) <= Config.Instance.StarConfigs [1].Time && !star2Showed) {
					star2.SetActive (true);
					SoundPlayObj.rankUpSound (2);
					star2Showed = true;
				}
				if (Mathf.Floor (tempTime) <= Config.Instance.StarConfigs [2].Time && !star3Showed) {
					star3.SetActive (true);
					SoundPlayObj.rankUpSound (1);
					star3Showed = true;
				}
			} else if (Game.Battle.State.Instance.HasWon) {
				currentTimeString.text = "0:00.0";
			} else {
				currentTimeString.text = "-";
			}
		}

		private void ResetUI(){
			panelDisplayed = false;
			currentTimeString.text = "0:00.0";
			tempTime = 60f;
			star1.SetActive (false);
			star2.SetActive (false);
			star3.SetActive (false);
			star1Showed = false;
			star2Showed = false;
			star3Showed = false;
		}

		public void ShowResults(){
			currentTimeString = currentTimeGo.GetComponent<UI.Text> ();
			ResetUI ();

			var selectedStageID = GlobalState.Instance.SelectedStageID;
			currentTimeNum = Game.Battle.State.Instance.ResultTime;
			int s_num = int.Parse (GlobalState.Instance.SelectedStageID);
			// s_num / 6 is already integer division: stage 12 gives tournament 2 and stageNumber
			// 0, which becomes 6, so the header reads SILVER : 6.
			var tournament = Mathf.FloorToInt ((float)(s_num / 6));
			var stageNumber = s_num - (tournament * 6);
			if (stageNumber == 0) {
				stageNumber = 6;
			}

			if (s_num <= 6) {
				thisTournName = "BRONZE";
			} else if (s_num <= 12) {
				thisTournName = "SILVER";
			} else if (s_num <= 18) {
				thisTournName = "GOLD";
			} else if (s_num <= 24) {
				thisTournName = "PLATINUM";
			} else {
				thisTournName = string.Empty;
			}

			transform.FindChild ("Header/Text").GetComponent<UI.Text> ().text = thisTournName + " : " + stageNumber;

			// A stored record takes precedence; without one, a win shows this battle's time and a
			// loss shows "-".
			if (Progress.HasRecord (selectedStageID)) {
				transform.FindChild ("BestTime").GetComponentInChildren<UI.Text> ().text = FormatTime (Progress.getRecordBattle (selectedStageID));
			} else if (Game.Battle.State.Instance.HasWon) {
				transform.FindChild ("BestTime").GetComponentInChildren<UI.Text> ().text = FormatTime (currentTimeNum);
			} else {
				transform.FindChild ("BestTime").GetComponentInChildren<UI.Text> ().text = "-";
			}
		}

		/// <summary>
		/// Always prefixes "0:", so 25.34 shows as 0:25.3 and 75 as 0:75.0.
		/// </summary>
		private string FormatTime(float time) {
			return "0:" + time.ToString ("00.0");
		}

		public void panelDisplayDone(){
			panelDisplayed = true;
		}
	}
}
