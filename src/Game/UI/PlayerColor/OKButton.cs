/*
 * Closes the color screen. Start caches the root's Play component, and Click plays the tap sound
 * and deactivates UIObject/PlayerColorCanvas.
 */
using UnityEngine;
using Game.UI.Sound;

namespace Game.UI.PlayerColor
{
    /**
     * OKを押した時の動作
     */
    public class OKButton : MonoBehaviour
    {
        Play SoundPlayObj;

		private void Start()
		{
			SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
		}

        public void Click()
        {
            SoundPlayObj.TapSound(1);
            GameObject.Find("UIObject/PlayerColorCanvas").gameObject.SetActive(false);
        }
    }
}
