/*
 * Builds and sends a social share post about the last battle when Share is tapped, and switches
 * the button label to Japanese on Japanese systems. The message names the player and the first
 * enemy, gives the enemy count, the result time and the iPhone and Android texts, and flips who
 * defeats whom on a loss. A saved screenshot goes with the post when one exists. The share is then
 * reported to the battle state and to Flurry.
 */
using UnityEngine;
using Progress = Game.SaveData.Progress;
using Config = Game.Config;
using Battle = Game.Battle;
using System.IO;

namespace Game.UI.BattleResult {
	using UI = UnityEngine.UI;

	public class Share : MonoBehaviour{
		// Use this for initialization
		public void Start(){
			if(Application.systemLanguage == SystemLanguage.Japanese){
				transform.FindChild("Text").GetComponent<UI.Text>().text = "知らせる";
			}
		}
		
		public void Tap(){
			string enemyName;
			string messageBody;
			string playerName = Progress.PlayerName;

			var stageConfig = Config.Instance.StageAt (GlobalState.Instance.SelectedStageID);
			var enemyId = stageConfig.EnemyCharacterID_0;
			var enemyConfig = Config.Instance.CharacterAt (enemyId);
			enemyName = enemyConfig.Name;

			// The first empty enemy slot sets the count: no second enemy gives "1", no fourth
			// gives "3", and all four filled gives "4".
			string number = (stageConfig.EnemyCharacterID_1 == Config.Character.None ? "1"
				: stageConfig.EnemyCharacterID_2 == Config.Character.None ? "2"
				: stageConfig.EnemyCharacterID_3 == Config.Character.None ? "3"
				: "4");

			string result_time = Game.Battle.State.Instance.ResultTime.ToString("0:00.0");
			string messageForiPhone = "https://apps.example/ios";
			string messageForAndroid = "https://apps.example/android";

			string ShareText = " iPhone " + messageForiPhone + " Android " + messageForAndroid;
			if (Game.Battle.State.Instance.HasWon) {//プレイヤー勝利
				if (Application.systemLanguage == SystemLanguage.Japanese) {
					messageBody = "#" + playerName + " は " + enemyName + "(x" + number + ") を" + result_time + " で倒した！ #animalwrestler" + ShareText;
				} else {
					messageBody = "#" + playerName + " squashes " + enemyName + "(x" + number + ") in " + result_time + "! #animalwrestler" + ShareText;
				}
			} else {//プレイヤー敗北
				if (Application.systemLanguage == SystemLanguage.Japanese) {
					messageBody = "#" + playerName + " は " + enemyName + "(x" + number + ") に" + result_time + " で倒された！ #animalwrestler" + ShareText;
				} else {
					messageBody = "#" + enemyName + "(x" + number + ") squashes " + playerName + " in " + result_time + "! #animalwrestler" + ShareText;
				}
			}
			string capturedFilePath;
			// Matches the screenShot.png name that Flash.FlashDone captures; without the file, the
			// share is sent with a null image path.
			var file_path = Application.persistentDataPath + "/screenShot.png";
			if (File.Exists (file_path)) {
				capturedFilePath = file_path;
			} else {
				capturedFilePath = null;
			}
			SocialConnector.Share (messageBody, null, capturedFilePath);

			Game.Battle.State.Instance.shareButtonKey ();
			FlurryManager.logEvent (FlurryManager.EventId.Share.ToString());
		}
	}
}
