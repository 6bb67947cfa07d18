/*
 * Builds and drives the horizontal stage list of the player-select screen. Awake widens the scroll
 * content, clones the child block named "1" once for each other configured stage, lays the clones
 * out left to right and places the tournament labels. Initialize then marks each block locked or
 * unlocked, fills in its stars and best time, and shows one belt. OnEnable picks the last unlocked
 * stage, and SelectStageBlock highlights it and stores a start and target scroll position that
 * Update eases between over later frames. Child names are stage IDs parsed as integers, so every
 * child here must be a numeric-named block.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.SaveData;

namespace Game.UI.PlayerSelect
{
	public class MatchList : MonoBehaviour {
		/// <summary>
		/// Distance between neighbouring blocks; the content width and label offsets use it too, so
		/// they stay in step.
		/// </summary>
		[SerializeField] private int ListSpacing = 200;
		/// <summary>
		/// Extra gap added after each championship block, counted once per tournament in the width
		/// and label positions.
		/// </summary>
		[SerializeField] private int TournamentBlockSpacing = 100;
		private GameObject BaseStageBlock;
		private string SelectedMatchNumber;
		private Transform selMatch;
		/// <summary>
		/// Scroll start and target set by SelectStageBlock; Update lerps x between them using
		/// transTime, which runs from 0 to 1.
		/// </summary>
		private Vector3 oldPosition;
		private Vector3 newPosition;
		private RectTransform scrollMatches;
		private float transTime;
		private bool autoSelect;
		
		private void Awake() {
			BaseStageBlock = FindBaseStageBlock();
			scrollMatches = base.transform.parent.GetComponent<RectTransform>();
			int stages = 4;
			int worlds = 6;
			// With the defaults: 200*5*4 = 4000, plus 100 + 200*3 = 700, plus 200, gives 4900, and
			// sizeDelta.x ends at 5980 after the addition below. The stage and world counts are
			// fixed here, not read from Config.
			float totalMatches = (ListSpacing * (worlds - 1) * stages) + (TournamentBlockSpacing + ListSpacing * (stages - 1)) + ListSpacing;
			float filler = 1080f;
			totalMatches += filler;
			scrollMatches.sizeDelta = new Vector2(totalMatches, scrollMatches.sizeDelta.y);
			
			Vector2 retVector = BaseStageBlock.GetComponent<RectTransform>().localPosition;
			// The template is moved to x = 540 before cloning because ShowStageBlockList starts
			// its position cursor from it.
			retVector.x = 540f;
			BaseStageBlock.GetComponent<RectTransform>().localPosition = retVector;
			ShowStageBlockList();
			
			SetTournamentLabels();
			
			Initialize();
		}
		
		public void OnEnable() {
			string unlockedStageStr = Progress.GetLastUnlockedStageId();
			int unlockedStage = int.Parse(unlockedStageStr);
			// A stored ID above the number of configured stages is lowered to that number.
			unlockedStage = Mathf.Min(Config.Instance.Stages.Length, unlockedStage);
			GlobalState.Instance.SelectedStageID = unlockedStage.ToString();
			
			autoSelect = true;
			// Awake runs before OnEnable, so the cloned blocks already exist when they are
			// searched for here.
			SelectStageBlock(GlobalState.Instance.SelectedStageID);
			
			Initialize();
		}
		
		private void Update() {
			if (autoSelect) {
				if (scrollMatches.localPosition != newPosition) {
					float tRate = 3.0f;
					transTime += Time.deltaTime * tRate;
					// At rate 3 the move takes about a third of a second; snapping to 1 past 0.95
					// makes the lerp land exactly on newPosition, which lets the else branch end
					// the animation.
					if (transTime > 0.95f) {
						transTime = 1.0f;
					}
					scrollMatches.localPosition = new Vector3(Mathf.Lerp(oldPosition.x, newPosition.x, transTime), newPosition.y, newPosition.z);
				}
				else {
					autoSelect = false;
				}
			}
		}
		
		//Set the stage selected 
		public void SelectStageBlock(string matchNumString) {
			// Each child needs "Selected" and "SelectedEffect" children; the match is scaled to
			// 1.2 and highlighted, and the rest go back to scale 1.
			foreach (Transform stage_obj in gameObject.transform) {
				Transform selected = stage_obj.transform.Find("Selected");
				Transform selectedEffect = stage_obj.transform.Find("SelectedEffect");
				
				if (stage_obj.name == matchNumString) {
					stage_obj.GetComponent<RectTransform>().localScale = new Vector3(1.2f, 1.2f, 1.2f);
					selected.gameObject.SetActive(true);
					selectedEffect.gameObject.SetActive(true);
					SelectedMatchNumber = matchNumString;
					selMatch = transform.FindChild(SelectedMatchNumber);
					oldPosition = scrollMatches.localPosition;
					// Scrolling by the negated block x brings the block to the scroll origin, e.g.
					// a block at x = 740 gives a target x of -740.
					newPosition = new Vector3(-1f * selMatch.localPosition.x, oldPosition.y, oldPosition.z);
					transTime = 0;
					autoSelect = true;
				}
				else {
					stage_obj.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
					selected.gameObject.SetActive(false);
					selectedEffect.gameObject.SetActive(false);
				}
			}
		}
		
		//Refresh the blocks when you come back from wrestling
		public void Initialize() {
			string unlockedStageStr = Progress.GetLastUnlockedStageId();
			int unlockedStage = int.Parse(unlockedStageStr);
			
			foreach (Transform stageBlock in gameObject.transform) {
				// In debug mode every block shows unlocked, whatever the progress.
				if (Config.Instance.DebugMode) {
					stageBlock.transform.Find("Locked").gameObject.SetActive(false);
					stageBlock.transform.Find("Unlocked").gameObject.SetActive(true);
				}
				else {
					// isUnlocked is true when the block is reachable (id <= last unlocked), and that
					// value switches "Unlocked" on.
					bool isUnlocked = int.Parse(stageBlock.name) <= unlockedStage;
					stageBlock.transform.Find("Locked").gameObject.SetActive(!isUnlocked);
					stageBlock.transform.Find("Unlocked").gameObject.SetActive(isUnlocked);
				}
				
				//Check the time records and set them.
				float stageRecord = Progress.GetRecord(stageBlock.name);
				
				// A record of zero or less means no time is stored, so all stars and the time text
				// are cleared.
				if (stageRecord <= 0) {
					stageBlock.transform.Find("Star1").gameObject.SetActive(false);
					stageBlock.transform.Find("Star2").gameObject.SetActive(false);
					stageBlock.transform.Find("Star3").gameObject.SetActive(false);
					stageBlock.transform.Find("Time").GetComponentInChildren<Text>().text = string.Empty;
				}
				else {
					// Stars compare the floored record, so 30.7 counts as 30 and earns a star with
					// threshold 30. Stars are only switched on in this branch.
					float time = Mathf.Floor(stageRecord);
					if (time <= Config.Instance.StarConfigs[0].Time) {
						stageBlock.transform.Find("Star1").gameObject.SetActive(true);
					}
					if (time <= Config.Instance.StarConfigs[1].Time) {
						stageBlock.transform.Find("Star2").gameObject.SetActive(true);
					}
					if (time <= Config.Instance.StarConfigs[2].Time) {
						stageBlock.transform.Find("Star3").gameObject.SetActive(true);
					}
					// One decimal is kept, e.g. 12.34 is shown as "0:12.3".
					stageBlock.transform.Find("Time").GetComponentInChildren<Text>().text = "0:" + stageRecord.ToString("00.0");
				}
			}
			
			GameObject belts = GameObject.Find("UIObject/PlayerSelectCanvas/BlockWrestler/Belts").gameObject;
			foreach (Transform child in belts.transform) {
				child.gameObject.SetActive(false);
			}
			
			// Belt by raw last unlocked ID: below 7 none, 7–12 belt 1, 13–18 belt 2, 19–24 belt 3,
			// exactly 25 belt 4, above 25 none.
			if (unlockedStage < 7) {
				// Do nothing
			}
			else if (unlockedStage < 13) {
				belts.transform.FindChild("1").gameObject.SetActive(true);
			}
			else if (unlockedStage < 19) {
				belts.transform.FindChild("2").gameObject.SetActive(true);
			}
			else if (unlockedStage < 25) {
				belts.transform.FindChild("3").gameObject.SetActive(true);
			}
			else if (unlockedStage == 25) {
				belts.transform.FindChild("4").gameObject.SetActive(true);
			}
		}
		
		//Search the first stage block
		private GameObject FindBaseStageBlock() {
			foreach (Transform block_obj in base.transform) {
				if (block_obj.name == "1") {
					return block_obj.gameObject;
				}
			}
			
			// Without a block named "1" there is no template, and Awake stops here.
			throw new System.ApplicationException("Base stage not found");
		}
		
		//Show the stage block list
		private void ShowStageBlockList() {
			Vector3 pos = BaseStageBlock.transform.localPosition;
			// Stage "1" is the template itself. pos is passed by reference, so each call continues
			// from where the previous one stopped.
			foreach (Config.StageConfig stage in Config.Instance.Stages) {
				if (stage.ID == "1") {
					continue;
				}
				
				ShowStageBlock(stage, ref pos);
			}
		}
		
		private void SetTournamentLabels() {
			Transform bronze = base.transform.parent.FindChild("Bronze");
			Transform silver = base.transform.parent.FindChild("Silver");
			Transform gold = base.transform.parent.FindChild("Gold");
			Transform platinum = base.transform.parent.FindChild("Platinum");
			Transform champBubu = base.transform.parent.FindChild("GetBubu");
			
			float yPos = base.transform.parent.FindChild("Bronze").localPosition.y;
			float xPos = 540f;
			bronze.localPosition = new Vector2(xPos, yPos);
			// Each tournament starts 6 spacings and one more gap to the right, e.g. silver at 540
			// + 1200 + 100 = 1840.
			silver.localPosition = new Vector2(xPos + (ListSpacing * 6) + (TournamentBlockSpacing * 1), yPos);
			gold.localPosition = new Vector2(xPos + (ListSpacing * 12) + (TournamentBlockSpacing * 2), yPos);
			platinum.localPosition = new Vector2(xPos + (ListSpacing * 18) + (TournamentBlockSpacing * 3), yPos);
			if (!Progress.HasGainSubPlayer(2)) {
				// With the defaults this is 540 + 4600 + 180 + 300 = 5620.
				champBubu.localPosition = new Vector2(xPos + (ListSpacing * 23) + 180f + (TournamentBlockSpacing * 3), -37f);
			}
			else {
				champBubu.gameObject.SetActive(false);
			}
		}
		
		//Show the block added to the stage list
		private void ShowStageBlock(Config.StageConfig stage, ref Vector3 position) {
			GameObject stageBlock = Instantiate(BaseStageBlock, BaseStageBlock.transform.position, BaseStageBlock.transform.rotation) as GameObject;
			// The stage ID becomes the name that Initialize parses and SelectStageBlock matches.
			stageBlock.name = stage.ID;
			stageBlock.transform.SetParent(gameObject.transform, false);
			stageBlock.transform.FindChild("MatchNumber").GetComponent<Text>().text = stage.Name;
			// The cursor advances before placing, so the first clone lands one spacing to the
			// right of the template.
			position.x += ListSpacing;
			stageBlock.transform.localScale = new Vector3(1f, 1f, 1f);
			stageBlock.transform.localPosition = position;
			
			if (stage.IsChampionMatch) {
				stageBlock.transform.FindChild("Championship").gameObject.SetActive(true);
				//Check Stage and set
				string unlockedStageStr = Progress.GetLastUnlockedStageId();
				int unlockedStage = int.Parse(unlockedStageStr);
				// The championship marker stays only on stages whose ID is at or above the last
				// unlocked one.
				if (int.Parse(stage.ID) < unlockedStage) {
					stageBlock.transform.FindChild("Championship").gameObject.SetActive(false);
				}
				// The gap comes after the championship block and shifts every later block to the
				// right.
				position.x += TournamentBlockSpacing;
			}
		}
	}
}
