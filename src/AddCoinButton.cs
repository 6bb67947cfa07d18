/*
 * Opens the linked coin store window on click and plays a tap sound through the sound Play
 * component that Start fetches from the root object.
 */
using UI = UnityEngine.UI;
using Game.UI.CoinStore;
using UnityEngine;
using Behaviour = UnityEngine.MonoBehaviour;
using Game.UI.Sound;
using Progress = Game.SaveData.Progress;

public class AddCoinButton : Behaviour {

	public CoinStoreUI window;
	private Game.UI.Sound.Play SoundPlayObj;

	// Use this for initialization
	private void Start () {
		SoundPlayObj = this.transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
	}

    public void ClickAddCoin () {
        // An unassigned window is logged and the click ends before any sound plays.
        if(window == null) {
            Debug.LogError ("window is not attached");
            return;
        }
        //思慮のためのウィンドウを出す
        window.gameObject.SetActive (true);
		SoundPlayObj.TapSound (1);
    }

}
