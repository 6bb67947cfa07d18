/*
 * Keeps a text field from being left empty. Start records its initial text, ValueChange mirrors
 * edits into inputText, and Check puts the initial text back when the field has been emptied.
 */
using UnityEngine;

namespace Game.UI.PlayerSetting
{
	public class InputCheck : MonoBehaviour
	{
		public UnityEngine.UI.Text inputText;
		private string defaultText;

		// Use this for initialization
		void Start ()
		{
			defaultText = GetComponent<UnityEngine.UI.InputField> ().text;
		}

		public void ValueChange ()
		{
			inputText.text = GetComponent<UnityEngine.UI.InputField> ().text;
		}

		public void Check ()
		{
			if (GetComponent<UnityEngine.UI.InputField> ().text.Length == 0) {
				GetComponent<UnityEngine.UI.InputField> ().text = defaultText;
			}
		}
	}
}
