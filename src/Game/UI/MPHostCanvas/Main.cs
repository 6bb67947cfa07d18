/*
 * Drives the multiplayer lobby screen that lists up to four competitors. Each slot is a child
 * named "1" to "4" that holds Character, CharacterName, LabelHost, ImgLoading and LabelSelf
 * objects. Init reads each player's status from MasterSync, fills and shows the slots of players
 * who joined, hides the rest, and then marks the local player's slot. Start only localizes the
 * fixed labels. Update lets a non-master client tap the screen to call MasterSync.Shout.
 */
using UnityEngine;

namespace Game.UI.MPHostCanvas
{
    public class Main : MonoBehaviour
    {
        //レーベルキー
        private const string HEADER_MATCHNUMBER = "HEADER_MATCHNUMBER";
        private const string HEADER_MP_COMPETITORS = "HEADER_MP_COMPETITORS"; 
        private const string BUTTON_MP_START = "BUTTON_MP_START";

        /// <summary>
        /// These slot children are toggled together by ChangePlayerVisible; LabelSelf is handled
        /// separately so that only the local player's slot can show it.
        /// </summary>
        private string[] childNames = new string[]{
            "Character", "CharacterName", "LabelHost", "ImgLoading"
        };

        void Start()
        {
            transform.FindChild("MatchNumberLabel")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(HEADER_MATCHNUMBER);

            transform.FindChild("BG/Header/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(HEADER_MP_COMPETITORS);
            transform.FindChild("PlayButton/Text")
                .GetComponent<UnityEngine.UI.Text>().text =
                Config.Instance.GetMessageBy(BUTTON_MP_START);

        }

        void Update()
        {
            // Any mouse or touch press counts, and the master client is excluded, so only
            // non-master clients call Shout.
            if (!PhotonNetwork.isMasterClient && Input.GetMouseButtonDown(0))
            {
                GameObject.Find("NetworkManager/MasterSync").GetComponent<Game.MultiPlayer.MasterSync>().Shout();
            }
        }

        /// <summary>
        /// playerNumber is the 1-based slot name. LabelHost is shown only in the master client's
        /// slot, and MasterSync numbers players from 0, so a master with player number 0 gets its
        /// label in slot "1".
        /// </summary>
        void ChangePlayerVisible(int playerNumber, bool visible)
        {

            foreach (string childName in childNames)
            {
                GameObject child = transform.FindChild(string.Format("{0}/{1}",playerNumber, childName)).gameObject;
                child.SetActive(visible);
                if (childName == "LabelHost")
                {

                    int masterPlayerNumber = FindObjectOfType<Game.MultiPlayer.MasterSync>().GetPlayerNumber(PhotonNetwork.masterClient.ID);
                    if (masterPlayerNumber == playerNumber-1)
                    {
                        child.SetActive(visible);
                    }
                    else {
                        child.SetActive(false);
                    }
                }
            }
            // This runs after the loop and overrides the ImgLoading state the loop set. The
            // loading image therefore ends up as the opposite of visible: a shown player hides it
            // and an empty slot shows it.
            transform.FindChild(playerNumber.ToString() + "/ImgLoading").gameObject.SetActive(!visible);
            // LabelSelf is cleared in every slot here; ShowLabelSelf turns it back on for the
            // local player at the end of Init.
            transform.FindChild(playerNumber.ToString() + "/LabelSelf").gameObject.SetActive(false);
        }

        void ShowLabelSelf()
        {
            int me = FindObjectOfType<Game.MultiPlayer.MasterSync>().GetPlayerNumber(PhotonNetwork.player.ID);
            // A player number of -1 is skipped. Otherwise the 0-based number becomes its slot
            // name, so 2 becomes "3".
            if (me != -1)
            {
                transform.FindChild((me + 1) + "/LabelSelf").gameObject.SetActive(true);
            }
        }

        void ChangeAllPlayerVisible(bool visible)
        {
            for (int i = 1; i <= 4;i++)
            {
                ChangePlayerVisible(i, visible);
            }
        }

        void SelectPlayerSprite(int gameObjectNameID, Game.MultiPlayer.Status status)
        {
            UnityEngine.UI.Text nameTextComp =transform.FindChild(gameObjectNameID+"/CharacterName").gameObject.GetComponent<UnityEngine.UI.Text>();
            nameTextComp.text = status.name;
            Transform charTran = transform.FindChild(gameObjectNameID + "/Character");
            // The sprite is looked up from the character ID and color. Character ID 2 is then
            // drawn at 0.5 scale and every other character at 0.35.
            charTran.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindCharacterImageSprite(status.characterId, status.color, 1);
            
            //表示サイズ調整
            if (status.characterId == 2)
            {
                charTran.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else
            {
                charTran.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
            }

            Transform avatarTran = charTran.transform.FindChild("Avatar");
            // An avatar value above 0 shows an overlay sprite on the character; 0 or less hides
            // the overlay.
            if (status.avator > 0)
            {
                avatarTran.gameObject.SetActive(true);
                avatarTran.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = AvatarState.FindAvatarSprite<AvatarState.Param>((Config.Character)status.characterId, (AvatarState.Param)status.avator, 0);
            }
            else
            {
                avatarTran.gameObject.SetActive(false);
            }
        }

        public void Init()
        {
            // All four slots are cleared first so nothing from an earlier call lingers; each
            // joined status then re-enables and fills its own slot.
            ChangeAllPlayerVisible(false);
            for (int i = 0; i < 4; i++)
            {
                Game.MultiPlayer.Status status = FindObjectOfType<Game.MultiPlayer.MasterSync>().GetStatus(i);
                int playerNumber = i + 1;
                if (status.ID != Game.MultiPlayer.Status.NOT_JOIN)
                {
                    ChangePlayerVisible(playerNumber, true); 
                    SelectPlayerSprite(playerNumber, status);
                }
                else
                {
                    ChangePlayerVisible(playerNumber, false);
                }
            }
            ShowLabelSelf();
        }

    }
}
