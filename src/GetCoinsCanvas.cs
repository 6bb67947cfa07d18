/*
 * Sets the header from the HEADER_GET_COINS message on Start and plays the coin sound each time
 * the canvas is enabled; CoinStoreUI fills coinAmount before enabling it.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using Game.UI.CoinStore;
using Behaviour = UnityEngine.MonoBehaviour;
using Game;
using Game.UI.Sound;

public class GetCoinsCanvas : Behaviour {
	private const string HEADER_GET_COINS = "HEADER_GET_COINS";

    public UI.Text coinAmount;

    private void Start() {
		transform.FindChild("Header/Text").GetComponent<UI.Text>().text = Config.Instance.GetMessageBy(GetCoinsCanvas.HEADER_GET_COINS);
    }

    private void OnEnable() {
		Game.UI.Sound.Play SoundPlayObj = this.transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
		SoundPlayObj.coinSound (1);
    }
}
