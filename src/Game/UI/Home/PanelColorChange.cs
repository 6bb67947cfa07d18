/*
 * The pop-up that lists six player colors. Awake collects the ColorChangePanel slots and the six
 * preview images under children named "1" to "6", and subscribes to coin balance changes. Each
 * enable re-initializes the slots, places their previews for the selected character, loads each
 * color's first sprite and refreshes every slot's state. Any later balance change refreshes the
 * states again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home
{

    public class PanelColorChange : HomeSubWindow
    {
        private ColorChangePanel[] colorPanels;
        private Image[] colorImage = new Image[6];

        void Awake ()
        {

            // Filled here so the inherited rectTransform field is set before the panel is first
            // enabled.
            rectTransform = GetComponent<RectTransform>();

            // Subscribed in Awake and removed in OnDestroy, so slots also refresh while the
            // panel is hidden.
            Game.SaveData.Coin.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
            // Called without an argument, GetComponentsInChildren returns only slots that are
            // active at this moment, and only those are refreshed later.
            colorPanels = GetComponentsInChildren<ColorChangePanel>();
            for (var i = 1; i <= 6; i++)
            {
                colorImage [i - 1] = transform.FindChild (i.ToString() + "/Image").GetComponent<Image> ();
            }
        }

        void Start()
        {

        }

        void OnDestroy ()
        {
            Game.SaveData.Coin.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
        }

        void OnEnable ()
        {
            foreach (ColorChangePanel colorPanel in colorPanels)
            {
                colorPanel.Initialize ();

				// Character ID 2 gets larger previews, at scale 0.65 and offset to (13, 51); every
				// other ID uses scale 0.5 at the origin.
				if ( Game.SaveData.Progress.SelectedCharacterID == 2 )
				{
					colorPanel.transform.FindChild("Image").transform.localScale = new Vector2 (0.65f, 0.65f);
					colorPanel.transform.FindChild("Image").transform.localPosition = new Vector2 (13f, 51f);
				}
				else
				{
					colorPanel.transform.FindChild("Image").transform.localScale = new Vector2 (0.5f, 0.5f);
					colorPanel.transform.FindChild("Image").transform.localPosition = new Vector2 (0f, 0f);
				}

            }
            for (var i = 1; i <= 6; i++)
            {
                // Each preview takes the first sprite of its color's sheet; spriteSetting returns
                // null outside 1 to 6, but this loop asks only for 1 to 6.
                colorImage [i - 1].sprite = spriteSetting (i) [0];
            }

            UpdatePanelStates();
        }

        public void OnCurrencyBalanceChanged(int coin)
        {
            UpdatePanelStates();
        }

        private void UpdatePanelStates()
        {
            foreach (ColorChangePanel colorPanel in colorPanels)
            {
                colorPanel.UpdateState("PlayerColor_" + colorPanel.itemId);
            }
        }

        private Sprite[] spriteSetting(int color)
        {
            // Character ID 1 maps to prefix "1" and every other ID to "5"; for example, ID 1 with
            // color 4 loads "Characters/chara010104".
            string character = Game.SaveData.Progress.SelectedCharacterID == 1 ? "1" : "5";
            switch (color)
            {
                case 1:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0101");
                case 2:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0102");
                case 3:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0103");
                case 4:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0104");
                case 5:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0105");
                case 6:
                    return Resources.LoadAll<Sprite> ("Characters/chara0" + character + "0106");
                default:
                    return null;
            }
        }
    }
}
