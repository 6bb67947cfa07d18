/*
 * The avatar purchase dialog. SetButtonState records whether the current item is affordable and
 * tints the button to match. OnClick then either just closes the dialog, or buys and equips the
 * item, refreshes the avatar list, plays a coin sound and opens the GetAvatarCanvas pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.SaveData;

public class PanelBuyAvatar : HomeSubWindow {

    //現在セレクトしているアイテムのIDを格納
    public int currentItemId;

    bool _canPurchase;

    private Game.UI.Home.AvatarCanvas avatarCanvas;

	private Game.UI.PlayerSetting.AvatarEquip avatarList;
	private Image coin;

    public void Awake()
    {
        avatarCanvas = Game.UI.UIObject.Instance.GetComponentInChildren<Game.UI.Home.AvatarCanvas>();
		avatarList = FindObjectOfType<Game.UI.PlayerSetting.AvatarEquip> ();
		coin = transform.FindChild ("BuyButton/CoinIcon").GetComponent<Image>();
    }

    public void SetButtonState(bool canPurchase)
    {
        _canPurchase = canPurchase;
        if ( canPurchase )
        {
            buttonText.color = Color.white;
			coin.color = Color.white;
        }
        else
        {
            // A pale red on the button text and coin icon marks an item the player cannot afford.
            buttonText.color = new Color(1, 0.5f,0.5f);
			coin.color = new Color(1, 0.5f,0.5f);
        }
    }

    public void OnClick()
	{
        if( _canPurchase )
        {
            Close();

            Avator.BuyItem("itemid_" + currentItemId);
			// Selection runs before GetAvatarCanvas is opened, and that canvas's OnEnable reads
			// Progress.SelectedEquipAvatar for its effect text.
			avatarList.SelectAvatar(currentItemId);
			avatarCanvas.UpdatePanelStates();
            this.transform.root.gameObject.GetComponent<Game.UI.Sound.Play>().coinSound(2);

            GetAvatarCanvas avatarGetWindow = Game.UI.UIObject.Instance.transform.FindChild("GetAvatarCanvas").GetComponent<GetAvatarCanvas>();
            avatarGetWindow.Open();
            avatarGetWindow.mainImage.sprite = AvatarImageManager.GetSprite( currentItemId );
        }
        else
        {
            Close();
		}
    }

}
