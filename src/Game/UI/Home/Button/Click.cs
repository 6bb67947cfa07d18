/*
 * Handles every home-screen button that carries this component, choosing the action by the
 * object's name. Start caches the UI root, its sound player, HomeCanvas and the name-change panel,
 * then writes the saved player and skill names onto the poster. The actions switch canvases, start
 * multiplayer by spawning a NetworkManager and setting the play mode, swap the selected character,
 * edit and save names, or show Game Center achievements and leaderboards.
 */
using Game.SaveData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.UI.Home.Button
{
  public class Click : MonoBehaviour, IPointerClickHandler
  {
    private GameObject        go;
    private Sound.Play        SoundPlayObj;
    // HomeCanvasのオブジェクト
    private GameObject        homeObj;
    private GameObject        PanelObj;
    
    private const string AVATAR_CANVAS_NAME = "AvatarCanvas";
    private const string HOME_CANVAS_NAME = "HomeCanvas";
    private const string PANEL_NAME_CHANGE_NAME = "PanelNameChange";
    
    /// <summary>
    /// Pass-through to the saved progress, so reads and writes go straight to Progress.
    /// </summary>
    private string _player_name
      {
        get { return Progress.PlayerName; }
        set { Progress.PlayerName = value; }
      }
    private string _player_skill_name
      {
        get { return Progress.SkillName; }
        set { Progress.SkillName = value; }
      }
    
    private void Start()
    {
      go = transform.root.gameObject;
      SoundPlayObj = go.GetComponent<Sound.Play>();
      homeObj = go.transform.FindChild(HOME_CANVAS_NAME).gameObject;
      PanelObj = homeObj.transform.FindChild(PANEL_NAME_CHANGE_NAME).gameObject;
      _UpdatePosterName();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
      _click();
    }

    private void _click()
    {
      // Names not listed fall to the default and do nothing.
      switch(gameObject.name) {
      case "TournamentButton":
        SoundPlayObj.TapSound(1);
        GameObject uiCamera = GameObject.Find("UICamera");
        // The UI camera is turned off before switching to player select.
        uiCamera.GetComponent<Camera>().enabled = false;
        go.transform.FindChild(HOME_CANVAS_NAME).gameObject.SetActive(false);
        go.transform.FindChild(AVATAR_CANVAS_NAME).gameObject.SetActive(false);
        go.transform.FindChild("PlayerSelectCanvas").gameObject.SetActive(true);
        break;
        
      case "MultiplayerButton":
        SoundPlayObj.TapSound(1);
        Object.Instantiate(Resources.Load("NetworkManager", typeof(Object)));
        // Win uses this play mode to choose its multiplayer win animation.
        GlobalState.Instance.PlayMode = GlobalState.MULTI_PLAY;
        go.GetComponent<UIObject>().SetLoading(10.0f);
        break;
      case "SwitchCharacterButton":
        SoundPlayObj.TapSound(1);
        go.transform.FindChild(AVATAR_CANVAS_NAME).gameObject.SetActive(false);
        go.transform.FindChild(HOME_CANVAS_NAME).gameObject.SetActive(false);
        // Both canvases are turned off before the character swap and back on after it. Turning
        // them back on runs AvatarCanvas.OnEnable, which rebuilds its tiles for the new character.
        Progress.playerChange(Progress.SelectedSubCharacterID);
        go.transform.FindChild(AVATAR_CANVAS_NAME).gameObject.SetActive(true);
        go.transform.FindChild(HOME_CANVAS_NAME).gameObject.SetActive(true);
        _UpdatePosterName();
        break;
        
      case "NameButton":
        SoundPlayObj.TapSound(1);
        PanelObj.SetActive(true);
        // The inputs start from the saved names; only SaveButton writes them back.
        PanelObj.transform.FindChild("NameInput").GetComponent<InputField>().text = _player_name;
        PanelObj.transform.FindChild("SkillInput").GetComponent<InputField>().text = _player_skill_name;
        break;
        
      case "SaveButton":
        SoundPlayObj.TapSound(1);
        // PanelObj is looked up again before the inputs are read.
        PanelObj = homeObj.transform.FindChild(PANEL_NAME_CHANGE_NAME).gameObject;
        _player_name = PanelObj.transform.FindChild("NameInput").GetComponent<InputField>().text;
        _player_skill_name = PanelObj.transform.FindChild("SkillInput").GetComponent<InputField>().text;
        _UpdatePosterName();
        PanelObj.SetActive(false);
        // Reports progress 1 to Game Center after each save.
        Game.Systems.GameCenter.Instance.reportProgress(1);
        break;
        
      case "DontSaveButton":
        PanelObj = homeObj.transform.FindChild(PANEL_NAME_CHANGE_NAME).gameObject;
        PanelObj.SetActive(false);
        break;

      case "TrophyButton":
        // The loading overlay is reset right after the Game Center view is requested.
        go.GetComponent<UIObject>().SetLoading(4);
        Game.Systems.GameCenter.Instance.showAchivements();
        go.GetComponent<UIObject>().ResetLoading();
        break;

      case "RankingButton":
        go.GetComponent<UIObject>().SetLoading(4);
        Game.Systems.GameCenter.Instance.showLeaderboard();
        go.GetComponent<UIObject>().ResetLoading();
        break;

      default:
        break;
      }
    }

    private void _UpdatePosterName()
    {
      // ネーム変更
      go.transform.FindChild("HomeCanvas/NameButton/WrestlerName").GetComponent<Text>().text = _player_name;
      // スキル名変更
      go.transform.FindChild("HomeCanvas/NameButton/SkillName").GetComponent<Text>().text = _player_skill_name;

      // Called after every poster update, including the one in Start. AvatarCanvas subscribes to
      // Coin.OnCurrencyBalanceChanged.
      Coin.CurrencyBalanceChanged();
    }
  }
}
