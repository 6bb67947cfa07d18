/*
 * Sets the multiplayer menu's header and the PinEditButton and CreateButton captions once, in
 * Start, using the localized message Config returns for each label key.
 */
using UnityEngine;

namespace Game.UI.MultiPlayer
{
    public class MPCanvas : MonoBehaviour
    {
        /// <summary>
        /// These are label keys passed to Config.GetMessageBy, not display text.
        /// </summary>
        private const string HEADER_MP = "HEADER_MP";
        private const string BUTTON_JOIN_ROOM = "BUTTON_JOIN_ROOM";
        private const string BUTTON_CREATE_ROOM = "BUTTON_CREATE_ROOM";

        void Start()
        {
            transform.FindChild("BG/Header/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(HEADER_MP);

            transform.FindChild("PinEditButton/Text")
                .GetComponent<UnityEngine.UI.Text>().text = 
                Config.Instance.GetMessageBy(BUTTON_JOIN_ROOM);
            transform.FindChild("CreateButton/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(BUTTON_CREATE_ROOM);
        }
    }

}
