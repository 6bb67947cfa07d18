/*
 * Room-number entry screen for joining a multiplayer game. Awake caches the input field and join
 * button, which OnEnable and OnGUI both depend on. OnEnable clears any earlier entry each time the
 * screen is shown, and Start localizes the captions. OnGUI keeps the join button enabled only
 * while exactly four characters are entered.
 */
using UnityEngine;

namespace Game.UI.MultiPlayer
{
    public class MPJoinCanvas : MonoBehaviour
    {
        private const string HEADER_MP_JOIN = "HEADER_MP_JOIN";
        private const string INFO_ENTER_HOST_NUM = "INFO_ENTER_HOST_NUM";
        private const string BUTTON_MP_JOIN = "BUTTON_MP_JOIN";

        private UnityEngine.UI.InputField inputField;
        private UnityEngine.UI.Button joinButton;
        
        void Awake()
        {
            inputField = transform.FindChild("InputField").gameObject.GetComponent<UnityEngine.UI.InputField>();
            joinButton = transform.FindChild("JoinButton").gameObject.GetComponent<UnityEngine.UI.Button>();
        }

        /// <summary>
        /// 表示時に部屋番号を初期化する
        /// </summary>
        public void OnEnable()
        {
            // Both the displayed text component and the field's value are cleared, so no stale
            // digits are shown or submitted.
            inputField.textComponent.text = string.Empty;
            inputField.text = string.Empty;
        }
        void Start()
        {
            transform.FindChild("BG/Header/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(HEADER_MP_JOIN);
            transform.FindChild("InfoText")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(INFO_ENTER_HOST_NUM);
            transform.FindChild("JoinButton/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(BUTTON_MP_JOIN);
        }

        /// <summary>
        /// 部屋番号を入力しているかの確認
        /// </summary>
        void OnGUI()
        {
            // OnGUI runs for every GUI event, so the button state follows the input continuously;
            // for example, 3 or 5 characters disable it.
            joinButton.interactable =  inputField.text.Length == 4;
        }
    }
}
