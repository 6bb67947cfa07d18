/*
 * Hosts the player's Catch, Throw and Giant components on a child object and routes play calls to
 * them by action. Awake creates the child, maps each ActionData value to a class name and adds the
 * matching type. play looks the type up again and calls the IAction overload, with or without the
 * object array.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Battle.Wrestlers.Motion.Players.Action;

namespace Game.Battle.Wrestlers.Motion.Players
{
	public class PlayerAction : MonoBehaviour
	{
		private const string CLASS_NAME			= "Game.Battle.Wrestlers.Motion.Players.Action.";
		/// <summary>
		/// Player.InputJump finds this child by the same name to read Giant.IsGiant, so the two
		/// must match.
		/// </summary>
		private const string GAMEOBJECT_NAME	= "PlayerActionObject";

		// プレイヤーキャラクターアクション
		public enum ActionData {
			/// <summary>
			/// Values start at 1 and serve as the class_dict keys below.
			/// </summary>
			Catch = 0x1,
			Throw = 0x2,
			Giant = 0x3,
		}

		private GameObject ActionObj;
		private Dictionary<int, string> class_dict = new Dictionary<int, string>();

		public void Awake() {
			ActionObj = new GameObject();
			ActionObj.name = GAMEOBJECT_NAME;
			ActionObj.transform.parent = this.gameObject.transform;

			_classSetting();
			_classAdd();
		}

		// 抽象クラス名設定(PlayerActionクラス)
		private void _classSetting() {
			class_dict.Add((int)ActionData.Catch, "Catch");
			class_dict.Add((int)ActionData.Throw, "Throw");
			class_dict.Add((int)ActionData.Giant, "Giant");
		}

		// PlayerActionオブジェクトにディクショナリーの中に入った抽象クラス名のオブジェクトを配置
		private void _classAdd() {
			// エレメント名で再生するメソッドを登録
			foreach(KeyValuePair<int, string> kv in class_dict) {
				ActionObj.AddComponent(System.Type.GetType(CLASS_NAME + kv.Value));
			}
		}

		// 引数なしのアクション再生メソッド
		public void play(ActionData ad) {
			_play((int)ad);
		}

		// 引数ありのアクション再生メソッド
		public void play(ActionData ad, GameObject[] gos) {
			_play((int)ad, gos);
		}

		// 単一アクション再生メソッド
		private void _play(int flag) {
			IAction act = null;
			// An ActionData value missing from class_dict throws at this lookup.
			act = ActionObj.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[flag])) as IAction;
			act.play();
		}

		private void _play(int flag, GameObject[] gos) {
			IAction act = null;
			act = ActionObj.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[flag])) as IAction;
			act.play(gos);
		}
	}
}
