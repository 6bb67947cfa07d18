/*
 * On Start, sets the Yes button's label to the Config message for watching a movie.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.SaveData;

namespace Game.UI.WatchAd
{
	public class Loaded : MonoBehaviour
	{
		private const string BUTTON_WATCH_MOVIE = "BUTTON_WATCH_MOVIE";

		void Start ()
		{
			transform.FindChild ("YesButton/Text").GetComponent<Text>().text = Config.Instance.GetMessageBy(BUTTON_WATCH_MOVIE);
		}
	}
}
