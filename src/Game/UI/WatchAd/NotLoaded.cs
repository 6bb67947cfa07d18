/*
 * On Start, sets the InfoText label to the Config message for a video that has not loaded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.WatchAd
{
	public class NotLoaded : MonoBehaviour
	{
		private const string INFO_VIDEO_NOT_LOADED = "INFO_VIDEO_NOT_LOADED";

		void Start ()
		{
			transform.FindChild ("InfoText").GetComponent<Text>().text = Config.Instance.GetMessageBy(INFO_VIDEO_NOT_LOADED);
		}
	}
}
