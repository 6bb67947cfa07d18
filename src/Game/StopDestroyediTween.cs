/*
 * Stops iTween animations on this GameObject when it is destroyed, except while the application is
 * quitting.
 */
using UnityEngine;

namespace Game
{
	public class StopDestroyediTween : MonoBehaviour
	{
		bool isQuitting;

		void OnApplicationQuit()
		{
			isQuitting = true;
		}
		
		void OnDestroy()
		{
			if (!isQuitting)
			{
				iTween.Stop(gameObject);
			}
		}
	}

}// namespace Game
