/*
 * Localizes the pause screen's button and header captions in Start. It shows a banner ad whenever
 * the screen is enabled and hides it again when the screen is disabled.
 */
using UnityEngine;

/// <summary>
/// ポーズ画面
/// </summary>
public class PauseCanvas : MonoBehaviour
{
    //レーベルキー
    private const string BUTTON_EXIT_MATCH = "BUTTON_EXIT_MATCH";
    private const string BUTTON_CONTINUE_MATCH = "BUTTON_CONTINUE_MATCH";
    private const string HEADER_PAUSE = "HEADER_PAUSE";
    
    /// <summary>
    /// Set in OnApplicationQuit, which Unity calls before objects are disabled on shutdown, so
    /// OnDisable skips hiding the banner while the application quits.
    /// </summary>
    bool applicationQuit;
    
    void Start()
    {
        transform.FindChild("GiveUpButton/Text")
            .GetComponent<UnityEngine.UI.Text>().text = Game.Config.Instance.GetMessageBy(BUTTON_EXIT_MATCH);
        transform.FindChild("ContinueButton/Text")
            .GetComponent<UnityEngine.UI.Text>().text =
            Game.Config.Instance.GetMessageBy(BUTTON_CONTINUE_MATCH);
        transform.FindChild("Header/Text")
            .GetComponent<UnityEngine.UI.Text>().text =
            Game.Config.Instance.GetMessageBy(HEADER_PAUSE);
    }

    void OnEnable() {
        
        // バナー広告表示
        AdManager.Instance.ShowBannerAd();
    }

    void OnApplicationQuit () 
    {
        applicationQuit = true;
    }
    void OnDisable() {
        if(!applicationQuit) AdManager.Instance.HideBannerAd();
    }
}
