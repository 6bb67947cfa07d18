/*
 * One shop tile for an avatar item whose id is the object's two-digit name. UpdateState, called by
 * AvatarCanvas, sorts the item into wearing, owned, affordable or unaffordable, and redraws the
 * tile only when that category changes. OnClick acts on the last state. An unowned item fills and
 * opens the purchase panel, an owned item is equipped, and the worn one is removed; after
 * equipping or removing, the canvas refreshes every tile.
 */
using Game.UI.PlayerSetting;
using Game.SaveData;

using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

namespace Game.UI.Home
{
  public class AvatarPanel : MonoBehaviour
  {
    public enum State
    {
      Undefined,
      CanPurchase,
      CannotPurchase,
      Own,
      Wearing,
    }

    /// <summary>
    /// Set by Initialize. Awake and UpdateState call Initialize only while this is false, while
    /// AvatarCanvas calls it directly.
    /// </summary>
    private bool      initialized;
    private Image      image;
    private Image      coinImage;
    private Text       price;

    public Sprite      buyableBg;
    public Sprite      notBuyableBg;
    public Sprite      ownBg;
    public Sprite      wearing;

    public PanelBuyAvatar   panelBuyAvatar;

    /// <summary>
    /// Overwritten from the object name in Initialize; for example, "07" becomes 7.
    /// </summary>
    public int           itemId;

    private AvatarIcon avatarIcon;
    private bool hasItem;
    private AvatarCanvas avatarCanvas;
    /// <summary>
    /// Starts as Undefined, the enum's first value. UpdateState never picks Undefined, so the first
    /// call always redraws.
    /// </summary>
    private State currentState;

    private void Awake()
    {
      if(!initialized) {
        Initialize();
      }

      // The AvatarCanvas under the UIObject singleton, used after a click to refresh all tiles.
      avatarCanvas = SingletonMonoBehaviour<UIObject>.Instance.GetComponentInChildren<AvatarCanvas>();
    }

    public void Initialize()
    {
      initialized = true;
      image = GetComponent<Image>();
      avatarIcon = GetComponentInChildren<AvatarIcon>();
      coinImage = transform.FindChild("CoinIcon").GetComponent<Image>();
      price = transform.FindChild("Price").GetComponent<Text>();

      itemId = int.Parse(gameObject.name);
      // Requires children named CoinIcon and Price and a child AvatarIcon.
      avatarIcon.SetIcon(itemId);
    }

    public void UpdateState(string itemIdstring)
    {
      if(!initialized) {
        Initialize();
      }

      hasItem = Avator.IsHave(itemIdstring);

      State nextState = State.Undefined;

      if(hasItem) {
        // The equipped avatar number is formatted with two digits to match panel names; for
        // example, 7 becomes "07".
        if (name == Progress.SelectedEquipAvatar.ToString("D2")){
          nextState = State.Wearing;
        } else {
          nextState = State.Own;
        } 
      }
      else {
        if (Avator.CanAfford(itemIdstring)) {
          nextState = State.CanPurchase;
        } else {
          nextState = State.CannotPurchase;
        }
      }

      // A tile whose category is unchanged keeps its current sprite, price and colours.
      if (currentState != nextState) {
        currentState = nextState;

        switch(currentState) {
        case State.CanPurchase:
          image.sprite = ownBg;
          coinImage.gameObject.SetActive(true);
          coinImage.GetComponent<Image>().color = new Color(1, 1, 1);
          price.gameObject.SetActive(true);
          price.text = Avator.Amount(itemIdstring).ToString();
          price.color = new Color(1, 1, 1);
          // Priced tiles lift the icon to y 15, while owned and worn tiles put it back at 0.
          avatarIcon.transform.localPosition = new Vector2(0, 15);
          break;
        case State.CannotPurchase:
          image.sprite = ownBg;
          coinImage.gameObject.SetActive(true);
          // Unaffordable items grey the coin to half brightness and tint the price red.
          coinImage.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
          price.gameObject.SetActive(true);
          price.text = Avator.Amount(itemIdstring).ToString();
          price.color = new Color(1, 0.5f, 0.5f);
          avatarIcon.transform.localPosition = new Vector2(0, 15);
          break;
        case State.Own:
          image.sprite = ownBg;
          avatarIcon.transform.localPosition = new Vector2(0, 0);
          coinImage.gameObject.SetActive(false);
          price.gameObject.SetActive(false);
          break;
        case State.Wearing:
          image.sprite = wearing;
          avatarIcon.transform.localPosition = new Vector2(0, 0);
          coinImage.gameObject.SetActive(false);
          price.gameObject.SetActive(false);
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
      AvatarEquip            parent = transform.parent.GetComponent<AvatarEquip>();

      switch (currentState) {
      case State.CanPurchase:
      case State.CannotPurchase:
        panelBuyAvatar.mainImage.sprite = AvatarImageManager.GetSprite(itemId);
        panelBuyAvatar.buttonText.text = price.text;
        panelBuyAvatar.currentItemId = itemId;
        string itemIdstring = "itemid_" + itemId;
        // The buy button is enabled only when the coins cover the price, rechecked at click time
        // rather than taken from the stored state.
        panelBuyAvatar.transform.FindChild("BuyButton").GetComponent<UnityEngine.UI.Button>().interactable = Avator.CanAfford(itemIdstring);
        panelBuyAvatar.Open();
        if (currentState == State.CanPurchase) {
          panelBuyAvatar.SetButtonState(true);
        } else {
          panelBuyAvatar.SetButtonState(false);
        }
        
        // Unlike AvatarCanvas, this looks up the comment by this tile's item id, not by the
        // equipped avatar.
        string comment = Config.Instance.AvatarParamConfigs
          [Game.SaveData.Progress.SelectedCharacterID - 1]
          .Configs[itemId]
          .AvatarItemParamConfig.Comment;

        SingletonMonoBehaviour<UIObject>.Instance.transform.FindChild("HomeCanvas/PanelBuyAvatar/AvatarEffect").GetComponent<UnityEngine.UI.Text>().text = comment;
        
        break;
      case State.Own:
        parent.SelectAvatar(itemId);
        avatarCanvas.UpdatePanelStates();
        break;
      case State.Wearing:
        parent.DisarmAvatar();
        avatarCanvas.UpdatePanelStates();
        break;
      case State.Undefined:
      default:
        Debug.LogError("State is undefined");
        break;
      }
    }
  }
}
