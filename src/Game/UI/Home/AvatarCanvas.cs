/*
 * Runs the avatar shop grid. In Awake it subscribes to coin balance changes, collects the child
 * AvatarPanels and places each on a fixed four-by-five layout according to its two-digit name.
 * Each time the canvas is enabled it initializes every panel and refreshes them. UpdatePanelStates
 * gives each panel its item key so it can show a price, owned or worn state, then shows the effect
 * comment of the equipped avatar. Balance changes and panel clicks trigger the same refresh.
 */
using Game.SaveData;
using Game.UI.PlayerSetting;

using UnityEngine;
using UnityEngine.UI;

namespace Game.UI.Home
{
  public class AvatarCanvas : MonoBehaviour
  {
    /// <summary>
    /// Filled in Awake, which Unity runs before OnEnable, so OnEnable can walk it.
    /// </summary>
    private AvatarPanel[] avatarPanels;

    /// <summary>
    /// Sub-window opened by the color change button.
    /// </summary>
    public HomeSubWindow panelColorChange;

    private void OnEnable()
    {
      foreach(AvatarPanel panel in avatarPanels) {
        panel.Initialize();
      }

      UpdatePanelStates();
    }

    public void OnCurrencyBalanceChanged(int coin) {
      UpdatePanelStates();
    }

    public void UpdatePanelStates()
    {
      foreach(AvatarPanel panel in avatarPanels) {
        // Item keys are "itemid_" plus the panel's id; for example, panel 7 gives "itemid_7".
        string itemIdstring = "itemid_" + panel.itemId;
        panel.UpdateState(itemIdstring);
      }

      // The character id is 1-based, so character 1 reads index 0. The equipped avatar number then
      // indexes that character's Configs.
      string comment = Config.Instance.AvatarParamConfigs
        [Game.SaveData.Progress.SelectedCharacterID - 1]
        .Configs[Game.SaveData.Progress.SelectedEquipAvatar]
        .AvatarItemParamConfig.Comment;

      // An empty comment hides the effect background; the text is set either way.
      transform.FindChild("RightWall/Avatars/AvatarEffectBG").gameObject.SetActive(comment != string.Empty);
      transform.FindChild("RightWall/Avatars/AvatarEffect").GetComponent<UnityEngine.UI.Text>().text = comment;
    }

    public void OnColorChangeClicked()
    {
      Sound.Play soundPlay = transform.root.gameObject.GetComponent<Sound.Play>();
      soundPlay.TapSound(1);
      panelColorChange.Open();
    }

    private void OnDestroy()
    {
      Coin.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
    }

    private void Awake()
    {
      // The handler is added here and removed in OnDestroy.
      Coin.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
      // Only panels found here are later initialized and refreshed.
      avatarPanels = GetComponentsInChildren<AvatarPanel>();
      foreach(AvatarPanel avatarPanel in avatarPanels) {
        // Panel names "01" to "20" map to slots out of name order; for example, "01" goes to
        // slot05 at (126, 251). A name outside this set keeps its scene position.
        switch (avatarPanel.name) {
          case "01":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot05; break;
          case "02":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot06; break;
          case "03":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot15; break;
          case "04":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot08; break;
          case "05":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot09; break;
          case "06":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot12; break;
          case "07":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot10; break;
          case "08":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot16; break;
          case "09":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot18; break;
          case "10":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot11; break;
          case "11":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot17; break;
          case "12":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot02; break;
          case "13":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot01; break;
          case "14":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot03; break;
          case "15":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot04; break;
          case "16":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot07; break;
          case "17":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot13; break;
          case "18":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot19; break;
          case "19":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot14; break;
          case "20":
            avatarPanel.GetComponent<RectTransform>().
              localPosition = slot20; break;
        }
      }
    }

    private void Start()
    {
    }

    /// <summary>
    /// The slots form a grid. Four columns sit at x 126, 316, 506 and 696, 190 apart. Five rows sit
    /// at y 445, 251, 51, -149 and -349. Slots are numbered left to right, top to bottom.
    /// </summary>
    private Vector2 slot01 = new Vector2(126, 445);
    private Vector2 slot02 = new Vector2(316, 445);
    private Vector2 slot03 = new Vector2(506, 445);
    private Vector2 slot04 = new Vector2(696, 445);
    private Vector2 slot05 = new Vector2(126, 251);
    private Vector2 slot06 = new Vector2(316, 251);
    private Vector2 slot07 = new Vector2(506, 251);
    private Vector2 slot08 = new Vector2(696, 251);
    private Vector2 slot09 = new Vector2(126, 51);
    private Vector2 slot10 = new Vector2(316, 51);
    private Vector2 slot11 = new Vector2(506, 51);
    private Vector2 slot12 = new Vector2(696, 51);
    private Vector2 slot13 = new Vector2(126, -149);
    private Vector2 slot14 = new Vector2(316, -149);
    private Vector2 slot15 = new Vector2(506, -149);
    private Vector2 slot16 = new Vector2(696, -149);
    private Vector2 slot17 = new Vector2(126, -349);
    private Vector2 slot18 = new Vector2(316, -349);
    private Vector2 slot19 = new Vector2(506, -349);
    private Vector2 slot20 = new Vector2(696, -349);
  }
}
