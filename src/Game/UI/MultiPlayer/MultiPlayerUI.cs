/*
 * Handles the multiplayer menu buttons through one component, choosing the action from the name of
 * the object it is attached to. It looks up NetworkManager in OnEnable, and UIObject and the Play
 * sound component in Start. It uses them to create or join a room, open the join screen, start a
 * match or leave multiplayer.
 */
using UnityEngine;
using Game.MultiPlayer;
using Game.UI.Sound;

namespace Game.UI.MultiPlayer
{
    public class MultiPlayerUI : MonoBehaviour
    {
        GameObject go;
        Play SoundPlayObj;
        NetworkManager networkManager;
        
        void OnEnable() {
            // The lookup runs on every enable, so a NetworkManager created after an earlier one
            // was destroyed is found again.
            networkManager = GameObject.Find("NetworkManager").gameObject.GetComponent<NetworkManager>();
        }
        
        // Use this for initialization
        void Start()
        {
            go = GameObject.Find("UIObject");
            SoundPlayObj = transform.root.gameObject.GetComponent<Play>();
        }

        /// <summary>
        /// 試合を開始する
        /// </summary>
        public void WaitStart()
        {
            // A match starts only when the master client is not alone. A lone master, or a
            // non-master client, reopens the room instead, which undoes the close done by
            // PlayButton.
            if (PhotonNetwork.isMasterClient && PhotonNetwork.playerList.Length != 1) {
                GameObject.Find("NetworkManager/MasterSync").GetComponent<Game.MultiPlayer.MasterSync>().GameStart();
            }
            else if(PhotonNetwork.room != null)
            {
                PhotonNetwork.room.open = true;
            }
            go.GetComponent<UIObject>().ResetLoading();
        }

        public void ClickButton()
        {

            switch (gameObject.name)
            {
                case "PlayButton":
                    // The room is closed during the 4-second wait before WaitStart runs, and the
                    // loading overlay is given 10 seconds.
                    PhotonNetwork.room.open = false;
                    go.GetComponent<UIObject>().SetLoading(10f);
                    Invoke("WaitStart", 4f);
                    break;
                case "CreateButton":
                    SoundPlayObj.TapSound(1);
                    networkManager.CreateServer();
                    go.GetComponent<UIObject>().SetLoading(4f);
                    break;
                case "PinEditButton":
                    SoundPlayObj.TapSound(1);
                    go.transform.FindChild("MPJoinCanvas").gameObject.SetActive(true);
                    break;
                case "JoinButton":
                    SoundPlayObj.TapSound(1);
                    UnityEngine.UI.InputField inputField = go.transform.FindChild("MPJoinCanvas/InputField").gameObject.GetComponent<UnityEngine.UI.InputField>();
                    // The typed text is parsed into the room number before the field is cleared;
                    // MPJoinCanvas enables this button only when four characters are entered.
                    networkManager.roomNum = int.Parse(inputField.text);
                    inputField.text = string.Empty;
                    networkManager.ConnectToServer();
                    go.GetComponent<UIObject>().SetLoading(4f);
                    break;
                case "CloseButton":
                    SoundPlayObj.CancelSound(1);
                    transform.parent.gameObject.SetActive(false);
                    // Closing the join screen keeps the network session. Closing any other panel
                    // that uses this component destroys the NetworkManager, if one exists, and
                    // switches back to single play.
                    if (transform.parent.gameObject.name != "MPJoinCanvas" && GameObject.Find("NetworkManager"))
                    {
                        Object.Destroy(GameObject.Find("NetworkManager").gameObject);
                        GlobalState.Instance.PlayMode = GlobalState.SINGLE_PLAY;
                    }
                    break;
            }
        }
    }
}
