// Stand-in for Photon PUN (classic 1.x API): a game's server is not rebuilt. The starts on this
// machine meet through a small relay (stubs/Relay) whose address and port come from
// Resources/PhotonServerSettings.json. Only the members the game calls; callbacks reach the
// game's scripts by message, as in PUN.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum DisconnectCause
{
	DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServerTimeout, DisconnectByServerLogic, Exception,
	InvalidAuthentication, MaxCcuReached, InvalidRegion, SecurityExceptionOnConnect, DisconnectByClientTimeout, InternalReceiveException
}

public class PhotonServerSettings : ScriptableObject
{
	public string ServerAddress = "127.0.0.1";
	public int ServerPort = 5055;
}

public class PhotonPlayer
{
	public readonly int ID;
	public string name = "";
	public bool isMasterClient { get { return PhotonNetwork.masterClient == this; } }
	public PhotonPlayer(int id) { ID = id; }
	public override string ToString() { return "#" + ID; }
}

public class RoomInfo
{
	public string name { get; internal set; }
	public byte maxPlayers { get; internal set; }
}

public class Room : RoomInfo
{
	internal bool isOpen = true, isVisible = true;
	public bool open { get { return isOpen; } set { isOpen = value; PhotonNetwork.Net.SetRoomOpen(value); } }
	/// <summary>
	/// Setting visible only changes the local flag and sends nothing to the relay, unlike open; in
	/// PUN, changing a room's visibility is sent to the server.
	/// </summary>
	public bool visible { get { return isVisible; } set { isVisible = value; } }
}

public class RoomOptions
{
	public bool isVisible = true;
	public bool isOpen = true;
	public byte maxPlayers;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonMessageInfo
{
	public PhotonPlayer sender;
	public double timestamp;
}

public class PhotonStream
{
	readonly List<object> data;
	int read;
	public bool isWriting { get; private set; }
	public PhotonStream(bool write, object[] incoming) { isWriting = write; data = incoming == null ? new List<object>() : incoming.ToList(); }
	public void SendNext(object obj) { data.Add(obj); }
	public object ReceiveNext() { return read < data.Count ? data[read++] : null; }
	public void Serialize(ref int value) { if (isWriting) SendNext(value); else value = Convert.ToInt32(ReceiveNext()); }
	public void Serialize(ref float value) { if (isWriting) SendNext(value); else value = Convert.ToSingle(ReceiveNext()); }
	public void Serialize(ref string value) { if (isWriting) SendNext(value); else value = (string)ReceiveNext(); }
	public void Serialize(ref bool value) { if (isWriting) SendNext(value); else value = (bool)ReceiveNext(); }
	internal object[] ToArray() { return data.ToArray(); }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	public int viewID;
	public int ownerId;
	public ViewSynchronization synchronization = ViewSynchronization.UnreliableOnChange;
	public Component observed; // a Transform sends its place; the object's scripts with OnPhotonSerializeView send theirs
	public bool isMine { get { return !PhotonNetwork.connected || (ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID); } }
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { PhotonNetwork.Net.SendRpc(this, methodName, target, parameters); }
	public void TransferOwnership(PhotonPlayer newOwner) { ownerId = newOwner.ID; PhotonNetwork.Net.SendOwnership(this); }
}

public static class PhotonViewExtensions
{
	public static PhotonView GetPhotonView(this GameObject go) { return go.GetComponent<PhotonView>(); }
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public static class PhotonNetwork
{
	internal static readonly PhotonClient Net = new PhotonClient();
	public static string gameVersion { get; set; }
	public static bool connected { get { return Net.Connected; } }
	public static ConnectionState connectionState { get { return Net.State; } }
	public static bool inRoom { get { return Net.Room != null; } }
	public static Room room { get { return Net.Room; } }
	public static PhotonPlayer player { get { return Net.Me; } }
	public static PhotonPlayer masterClient { get { return Net.Master; } }
	public static bool isMasterClient { get { return !connected || (Net.Master != null && Net.Master == Net.Me); } }
	public static PhotonPlayer[] playerList { get { return Net.Players.ToArray(); } }

	public static bool ConnectUsingSettings(string version) { gameVersion = version; return Net.Connect(); }
	public static bool JoinLobby() { return Net.JoinLobby(); }
	/// <summary>
	/// The lobby argument is ignored here, while in PUN it picks the lobby the room is listed in.
	/// </summary>
	public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby) { return Net.CreateRoom(roomName, options ?? new RoomOptions()); }
	public static bool JoinRoom(string roomName) { return Net.JoinRoom(roomName); }
	public static bool LeaveRoom() { return Net.LeaveRoom(); }
	public static void Disconnect() { Net.Disconnect(); }
	/// <summary>
	/// The group argument is ignored here, while PUN uses it as the object's interest group.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) { return Net.Instantiate(prefabName, position, rotation, false); }
	/// <summary>
	/// Group and data are both ignored, so the new views carry no instantiation data, unlike PUN,
	/// where data reaches photonView.instantiationData.
	/// </summary>
	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data) { return Net.Instantiate(prefabName, position, rotation, true); }
}
