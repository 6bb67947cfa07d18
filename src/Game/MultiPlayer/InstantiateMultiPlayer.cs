/*
 * On the master client only, spawns one networked player object for each Photon player. It gives
 * ownership to that player and initializes the object with the number MasterSync holds for the
 * player's ID. Other clients spawn nothing.
 */
using UnityEngine;
using Game.Battle.Wrestlers;

namespace Game.MultiPlayer{
	public class InstantiateMultiPlayer : MonoBehaviour {

		public GameObject PlayerPrefab;
		
        protected PhotonView photonView;
		
		void Awake(){
			// Needs an object named NetworkManager present, or Awake throws.
			transform.SetParent (GameObject.Find("NetworkManager").gameObject.transform);
			name = "InstantiateMultiPlayer";
            photonView = GetComponent<PhotonView>();
		}

		public void Create(){
			var masterSync = GameObject.FindWithTag("NetworkManager").transform.FindChild("MasterSync").GetComponent<MasterSync>();

			if (PhotonNetwork.isMasterClient) {
				foreach(PhotonPlayer player in PhotonNetwork.playerList){
					var newObj = PhotonNetwork.Instantiate(PlayerPrefab.name, Vector3.zero, Quaternion.identity, 0);

					var playerNumber = masterSync.GetPlayerNumber (player.ID);
					newObj.GetPhotonView ().TransferOwnership (player);
					newObj.GetComponent<PlayerMulti>().Init(playerNumber);
				}
			}
		}

	}
}
