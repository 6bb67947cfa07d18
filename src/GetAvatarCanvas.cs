/*
 * The pop-up that announces a newly bought avatar. On enable it shows the localized header and the
 * effect comment set up for the selected character and equipped avatar. On disable it plays a tap
 * sound, unless the application is quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.UI;


public class GetAvatarCanvas : HomeSubWindow
{

    const string HEADER_GET_AVATAR = "HEADER_GET_AVATAR";

    private Game.UI.Sound.Play SoundPlayObjSub;

    private bool isApplicationQuit = false;


    void OnEnable()
    {

        transform.FindChild("Header/Text").GetComponent<Text>().text = Game.Config.Instance.GetMessageBy(HEADER_GET_AVATAR );

        // SelectedCharacterID is one-based, hence the minus one; SelectedEquipAvatar indexes that
        // character's configs directly.
        string effect = Game.Config.Instance.AvatarParamConfigs[Game.SaveData.Progress.SelectedCharacterID - 1].Configs[Game.SaveData.Progress.SelectedEquipAvatar].AvatarItemParamConfig.Comment;
        transform.FindChild("AvatarEffect").GetComponent<Text>().text = effect;

    }

    void OnApplicationQuit()
    {
        // Unity calls OnApplicationQuit before it disables objects at shutdown, so this flag stops
        // OnDisable from playing a sound then.
        isApplicationQuit = true;
    }

    void OnDisable()
    {

        if (isApplicationQuit)
            return;

        SoundPlayObjSub = transform.root.gameObject.GetComponent<Game.UI.Sound.Play>();
        SoundPlayObjSub.TapSound(1);

    }
}
