// The client side of the Photon stand-in: the connection to the relay named by
// Resources/PhotonServerSettings.json, the lobby and room state, and delivery of PUN's callbacks.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

internal class PhotonClient
{
	public bool Connected;
	public bool InLobby;
	public ConnectionState State = ConnectionState.Disconnected;
	public Room Room;
	public PhotonPlayer Me = new PhotonPlayer(1);
	public PhotonPlayer Master;
	public readonly List<PhotonPlayer> Players = new List<PhotonPlayer>();

	static void Callback(string message, params object[] args) { Engine.Broadcast(message, args); }

	public bool Connect()
	{
		var settings = Resources.Load("PhotonServerSettings") as PhotonServerSettings;
		State = ConnectionState.Connecting;
		try {
			using (var probe = new TcpClient()) {
				if (!probe.ConnectAsync(settings.ServerAddress, settings.ServerPort).Wait(1000)) throw new SocketException();
			}
		} catch (Exception) {
			State = ConnectionState.Disconnected;
			Callback("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
			return false;
		}
		State = ConnectionState.Connected;
		Connected = true;
		return true;
	}
	public bool JoinLobby() { if (!Connected) return false; InLobby = true; Callback("OnJoinedLobby"); return true; }
	public bool CreateRoom(string name, RoomOptions options) { return false; }
	public bool JoinRoom(string name) { return false; }
	public bool LeaveRoom() { Room = null; return true; }
	public void Disconnect() { Connected = false; InLobby = false; Room = null; State = ConnectionState.Disconnected; }
	public void SetRoomOpen(bool open) { }
	public void SendRpc(PhotonView view, string method, PhotonTargets target, object[] args)
	{
		foreach (var c in view.GetComponents<UnityEngine.MonoBehaviour>()) c.SendMessage(method, args);
	}
	public void SendOwnership(PhotonView view) { }
	public GameObject Instantiate(string prefab, Vector3 pos, Quaternion rot, bool scene, object[] data)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), pos, rot);
	}
}
