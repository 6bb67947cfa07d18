/*
 * Writes the configured HEADER_MP message into the attached Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Language.MultiPlayer.Message{
	public class Canvas : MonoBehaviour {
		private const string MESSAGE="HEADER_MP";
		void Start () {
			gameObject.GetComponent<Text>().text = Config.Instance.GetMessageBy(MESSAGE);
		}
	}
}
