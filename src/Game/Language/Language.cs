/*
 * Writes the Config message for key into the attached Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.Language{
	public class Language : MonoBehaviour {
		public string key;
		void Start () {
			var text = GetComponent<Text> ();
			text.text = Config.Instance.GetMessageBy (key);
		}
	}
}
