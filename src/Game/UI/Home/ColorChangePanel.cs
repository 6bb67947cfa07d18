/*
 * One buyable color slot in the color-change panel. The slot's object name is parsed as the
 * color's item ID. UpdateState sorts the slot into wearing, owned, affordable or unaffordable from
 * save data, then redraws the background, price and buy button. OnClick acts on that stored state:
 * it buys or selects the color, saves it as the selected player color, closes the parent panel and
 * reports progress. PanelColorChange calls Initialize and UpdateState on each slot directly, so a
 * slot can be used before its own Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home
{

    public class ColorChangePanel : MonoBehaviour
    {

        /// <summary>
        /// Lets Initialize run from either Awake or an outside caller; Initialize does not check
        /// this flag, so calling it again directly just looks up the references again.
        /// </summary>
        private bool initialized = false;

        public enum State
        {
            Undefined,
            CanPurchase,
            CannotPurchase,
            Own,
            Wearing
        }

        public Sprite buyableBg;
        public Sprite notBuyableBg;
        public Sprite ownBg;
        public Sprite wearing;
        public PanelBuyAvatar panelBuyAvatar;

        Image image;

        Image coinIcon;
        GameObject button;
        Text price;

        public int itemId;
        public PlayerColor.PlayerColorUI playerColorUI;
        /// <summary>
        /// Starts as Undefined, so the first UpdateState always finds a change and draws the slot.
        /// </summary>
        private State currentState = State.Undefined;

        void Awake ()
        {
            if (!initialized)
            {
                Initialize();
            }
        }

        public void Initialize()
        {
            initialized = true;
            image = GetComponent<Image> ();
            price = transform.FindChild ("Button/Text").GetComponent<Text> ();
            // The object name must be a plain integer such as "4"; any other name makes int.Parse
            // throw a FormatException.
            itemId = int.Parse (this.gameObject.name);
            button = transform.FindChild ("Button").gameObject;
            coinIcon = transform.FindChild ("Button/CoinIcon").GetComponent<Image> ();
        }

        public void UpdateState(string itemIdString)
        {
            if (!initialized)
            {
                Initialize();
            }

            bool bought = Game.SaveData.PlayerColor.IsHave(itemIdString);
            State newState = State.Undefined;

            if (bought)
            {
				// A bought color counts as worn when this object's name equals the selected
				// color's number, for example name "2" while SelectedPlayerColor casts to 2.
				if (name == ((int)Game.SaveData.Progress.SelectedPlayerColor).ToString ()) {
					newState = State.Wearing;
				} else {
					newState = State.Own;
				}
            }
            else
            {
                if (Game.SaveData.PlayerColor.CanAfford(itemIdString))
                {
                    newState = State.CanPurchase;
                }
                else
                {
                    newState = State.CannotPurchase;
                }
            }

            // The slot is redrawn only when its state changes, and the price text is written only
            // then, so a new price with an unchanged state is not shown.
            if (currentState != newState)
            {

                currentState = newState;

                price.text = Game.SaveData.PlayerColor.Amount(itemIdString).ToString();

                switch (currentState)
                {
                    case State.CanPurchase:
                        // Affordable and unaffordable slots share one background and differ only
                        // in tint: white price and icon, or red price and gray icon.
                        image.sprite = ownBg;
                        price.color = Color.white;
                        coinIcon.color = Color.white;
                        button.SetActive (true);
                        price.gameObject.SetActive (true);
                        break;
                    case State.CannotPurchase:
                        image.sprite = ownBg;
                        price.color = Color.red;
                        coinIcon.color = Color.gray;
                        button.SetActive (true);
                        price.gameObject.SetActive (true);
                        break;
                    case State.Own:
                        image.sprite = ownBg;
                        button.SetActive (false);
                        price.gameObject.SetActive (false);
                        break;
                    case State.Wearing:
                        image.sprite = wearing;
                        button.SetActive (false);
                        price.gameObject.SetActive (false);
                        break;
                    case State.Undefined:
                    default:
                        Debug.LogError("State is undefined");
                        break;
                }
            }
        }

        public void OnClick()
        {
            switch (currentState)
            {
                case State.CanPurchase:
                    // Uses the same "PlayerColor_" prefix that PanelColorChange passes to
                    // UpdateState.
                    string itemIdString = "PlayerColor_" + itemId.ToString ();
                    Game.SaveData.Progress.SelectedPlayerColor = (GlobalState.PlayerColor)itemId;
                    Game.SaveData.PlayerColor.BuyItem (itemIdString);
                    playerColorUI.Open ();
                    FindObjectOfType<PanelColorChange> ().Close ();
                    Game.Systems.GameCenter.Instance.reportProgress (3);
                    Game.Systems.GameCenter.Instance.reportProgress (4);
                    break;
                // Taps on unaffordable or already worn slots do nothing.
                case State.CannotPurchase:
                    break;
                case State.Own:
                    Game.SaveData.Progress.SelectedPlayerColor = (GlobalState.PlayerColor)itemId;
					FindObjectOfType<PanelColorChange> ().Close ();
					// The balance is unchanged here; the event is raised so that its subscribers,
					// such as the portraits and the color panel, redraw with the new color.
					Game.SaveData.Coin.CurrencyBalanceChanged();
					Game.Systems.GameCenter.Instance.reportProgress (3);
					Game.Systems.GameCenter.Instance.reportProgress (4);
                    break;
                case State.Wearing:
                    break;
                case State.Undefined:
                default:
                    Debug.LogError("State is undefined");
                    break;
            }
        }
    }
}
