/*
 * Hosts one component per enemy action on a child object and sends play calls to it. Awake creates
 * the child and fills class_dict from every ActionData value with that value's enum name. It then
 * adds the type whose full name is CLASS_NAME plus that name. play builds the same type name,
 * finds the component and calls IAction.play with the object array.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.Battle.Wrestlers.Motion.Enemys.Action;

namespace Game.Battle.Wrestlers.Motion.Enemys
{
	public class EnemyAction : MonoBehaviour {
		private const string CLASS_NAME			= "Game.Battle.Wrestlers.Motion.Enemys.Action.";
		private const string GAMEOBJECT_NAME	= "EnemyActionObject";

		// 敵キャラクターアクション
		public enum ActionData {
			None,
			Attack,
			Jump,
			Charge,
			Charging,
			Skill,
			Catch,
			Throw,
			Down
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

		// 抽象クラス名設定(EnemyActionクラス)
		private void _classSetting() {
			// ActionData列挙型を元に、EnemyActionのdictionaryに値を格納
			foreach(ActionData class_flag in (ActionData[])System.Enum.GetValues(typeof(ActionData))) {
				// Keys are the enum's integer values, 0 for None up to 8 for Down, so a cast
				// ActionData indexes the dictionary directly.
				class_dict.Add((int)class_flag, class_flag.ToString());
			}
		}

		private void _classAdd() {
			// EnemyActionオブジェクトにディクショナリーの中に入った抽象クラス名のオブジェクトを配置
			foreach(KeyValuePair<int, string> kv in class_dict) {
				ActionObj.AddComponent(System.Type.GetType(CLASS_NAME + kv.Value));
			}
		}

		// 引数ありのアクション再生メソッド
		public void play(ActionData ad, GameObject[] gos) {
			_play((int)ad, gos);
		}

		// 単一アクション再生メソッド
		private void _play(int flag, GameObject[] gos) {
			IAction act = null;
			act = ActionObj.GetComponent(System.Type.GetType(CLASS_NAME + class_dict[flag])) as IAction;
			act.play(gos);
		}
	}
}
