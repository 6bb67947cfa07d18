/*
 * Shows one store item's name and price on its labels.
 */
using UnityEngine;
using UI = UnityEngine.UI;
using Game.UI.CoinStore;
using Behaviour = UnityEngine.MonoBehaviour;

public class MarketListItemUI : Behaviour {

    public UI.Text itemNameLabel;

    public UI.Text priceLabel;

    public UI.Button button;

    // Use this for initialization
    private void Start () {
    }

    public void SetItemInfo(string itemName, string priceAndCurrency) {
        itemNameLabel.text = itemName;

        // An empty price string only logs a warning, so the price label keeps whatever text it
        // had; the name is still written.
        if(priceAndCurrency == string.Empty) {
            Debug.LogWarning("failed to fetch price");
        }
        else {
            priceLabel.text = priceAndCurrency;
        }
    }
}
