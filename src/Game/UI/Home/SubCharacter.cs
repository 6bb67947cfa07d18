/*
 * Tints this object's image white once HasGainSubPlayer(2) is true; until then it keeps its scene
 * color.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.SaveData;

namespace Game.UI.Home
{
	public class SubCharacter : MonoBehaviour
	{

		public void Start()
		{
			Image subCharacter = this.gameObject.GetComponent<Image> ();
			if (Progress.HasGainSubPlayer (2)) {
				subCharacter.color = Color.white;
			}
		}

	}
}
