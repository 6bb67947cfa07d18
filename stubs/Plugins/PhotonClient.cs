// The client side of the Photon stand-in: the connection to the relay (stubs/Relay) named by
// Resources/PhotonServerSettings.json, the lobby and room state, the networked views, and PUN's
// callbacks. Nothing runs on another thread: a handler object reads the relay's lines in its
// Update and calls the game's scripts there, as PUN's own handler does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using UnityEngine;

internal class PhotonClient
{
	public bool Connected;
	public ConnectionState State = ConnectionState.Disconnected;
	public Room Room;
	public PhotonPlayer Me = new PhotonPlayer(-1);
	public PhotonPlayer Master;
	public readonly List<PhotonPlayer> Players = new List<PhotonPlayer>();

	TcpClient tcp;
	readonly List<byte> received = new List<byte>();
	readonly Queue<Action> pending = new Queue<Action>();
	int awaiting;
	readonly Dictionary<int, PhotonView> views = new Dictionary<int, PhotonView>();
	readonly Dictionary<int, string> lastSent = new Dictionary<int, string>();
	int lastViewId, frames;
	GameObject handler;

	/// <summary>A callback by message to every active script, delivered in the handler's next Update.</summary>
	void Later(string message, params object[] args) { pending.Enqueue(() => Engine.Broadcast(message, args)); }

	public bool Connect()
	{
		if (!handler) {
			handler = new GameObject("PhotonMono");
			handler.AddComponent<PhotonHandler>();
		}
		var settings = Resources.Load("PhotonServerSettings") as PhotonServerSettings;
		State = ConnectionState.Connecting;
		try {
			tcp = new TcpClient { NoDelay = true };
			if (!tcp.ConnectAsync(settings.ServerAddress, settings.ServerPort).Wait(1000)) throw new SocketException();
		} catch (Exception) {
			Drop();
			Later("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
			return false;
		}
		// The connection is made synchronously, waiting up to one second, and success queues no
		// callback; PUN connects in the background and then calls OnConnectedToPhoton.
		State = ConnectionState.Connected;
		Connected = true;
		return true;
	}
	public bool JoinLobby() { if (!Connected) return false; Later("OnJoinedLobby"); return true; }
	public bool CreateRoom(string name, RoomOptions options)
	{
		if (!Connected || Room != null) return false;
		return Request(new JsonObject { ["op"] = "create", ["room"] = name, ["max"] = (int)options.maxPlayers, ["open"] = options.isOpen });
	}
	public bool JoinRoom(string name) { return Connected && Room == null && Request(new JsonObject { ["op"] = "join", ["room"] = name }); }
	public bool LeaveRoom()
	{
		if (Room == null) return false;
		Send(new JsonObject { ["op"] = "leave" });
		LeftRoom();
		Later("OnLeftRoom");
		return true;
	}
	public void Disconnect()
	{
		if (!Connected) return;
		Drop();
		Later("OnDisconnectedFromPhoton");
	}
	public void SetRoomOpen(bool open) { Send(new JsonObject { ["op"] = "open", ["value"] = open }); }

	/// <summary>Closes the connection and forgets the room and its views, without callbacks.</summary>
	public void Drop()
	{
		tcp?.Close();
		tcp = null;
		received.Clear();
		awaiting = 0;
		Connected = false;
		State = ConnectionState.Disconnected;
		LeftRoom();
	}

	void LeftRoom()
	{
		Room = null;
		Master = null;
		Players.Clear();
		Me = new PhotonPlayer(-1);
		views.Clear();
		lastSent.Clear();
	}

	// ---- RPCs, instantiation, ownership ----
	public void SendRpc(PhotonView view, string method, PhotonTargets target, object[] args)
	{
		bool toMaster = target == PhotonTargets.MasterClient;
		if (toMaster && PhotonNetwork.isMasterClient) { Execute(view, method, args); return; }
		// sent before it runs here, as PUN does, so what it sends in turn reaches the others after it
		var list = new JsonArray();
		foreach (var a in args) list.Add(Encode(a));
		Send(new JsonObject { ["op"] = "rpc", ["view"] = view.viewID, ["method"] = method, ["target"] = toMaster ? "MasterClient" : "Others", ["args"] = list });
		// Only All and AllViaServer run on the sender. AllBuffered and AllBufferedViaServer go out
		// only as Others, whereas PUN runs them on the sender too, and PUN runs AllViaServer only
		// when the server echoes it back.
		if (target == PhotonTargets.All || target == PhotonTargets.AllViaServer) Execute(view, method, args);
	}

	static void Execute(PhotonView view, string method, object[] args)
	{
		foreach (var c in view.GetComponents<UnityEngine.MonoBehaviour>()) Engine.CallMessage(c, method, args);
	}

	public void SendOwnership(PhotonView view) { Send(new JsonObject { ["op"] = "owner", ["view"] = view.viewID, ["owner"] = view.ownerId }); }

	public GameObject Instantiate(string prefab, Vector3 pos, Quaternion rot, bool scene)
	{
		if (Room == null) { Debug.LogError("PhotonNetwork.Instantiate " + prefab + " outside a room"); return null; }
		var template = (GameObject)Resources.Load(prefab);
		var ids = new JsonArray();
		foreach (var v in template.GetComponentsInChildren<PhotonView>(true)) ids.Add((scene ? 0 : Me.ID * 1000) + ++lastViewId);
		var m = new JsonObject { ["op"] = "inst", ["prefab"] = prefab, ["views"] = ids, ["owner"] = scene ? 0 : Me.ID, ["scene"] = scene,
			["pos"] = Encode(pos), ["rot"] = Encode(rot) };
		Send(m);
		return Create(m);
	}

	/// <summary>Instantiates a networked prefab with the view ids, owner and creator of an instantiation.</summary>
	GameObject Create(JsonObject m)
	{
		var template = (GameObject)Resources.Load((string)m["prefab"]);
		var templateViews = template.GetComponentsInChildren<PhotonView>(true);
		var ids = m["views"].AsArray().Select(v => (int)v).ToArray();
		// the ids are set on the prefab while it is copied, so the views hold them from Awake on
		for (int i = 0; i < templateViews.Length; i++) {
			templateViews[i].viewID = ids[i];
			templateViews[i].ownerId = (int)m["owner"];
		}
		var go = (GameObject)UnityEngine.Object.Instantiate(template, (Vector3)Decode((string)m["pos"]), (Quaternion)Decode((string)m["rot"]));
		foreach (var v in templateViews) { v.viewID = 0; v.ownerId = 0; }
		foreach (var v in go.GetComponentsInChildren<PhotonView>(true)) views[v.viewID] = v;
		// No OnPhotonInstantiate message goes to the new object's scripts, whereas PUN sends one
		// on every client that creates it.
		return go;
	}

	PhotonView View(int id) { return views.TryGetValue(id, out var v) && v ? v : null; }

	// ---- the frame: the relay's lines, the callbacks, the observed views ----
	public void Service()
	{
		Receive();
		for (int n = pending.Count; n > 0 && pending.Count > 0; n--) pending.Dequeue()();
		// Streams go out every sixth frame rather than at PUN's timed send rate, and an unchanged
		// stream is skipped in every mode but Off, while PUN's Unreliable mode sends every time.
		if (Room != null && ++frames % 6 == 0) SendStreams();
	}

	/// <summary>Reads what has come; while a create or join waits for its answer, waits for it (up to 3 s).</summary>
	void Receive()
	{
		var until = DateTime.UtcNow.AddSeconds(3);
		var buffer = new byte[65536];
		while (tcp != null) {
			bool waiting = awaiting > 0;
			// While a create or join waits for its answer, this loop holds the frame for up to
			// three seconds, unlike PUN, whose service does not wait for replies.
			if (!tcp.Client.Poll(waiting ? 100000 : 0, SelectMode.SelectRead)) {
				if (waiting && DateTime.UtcNow < until) continue;
				awaiting = 0;
				break;
			}
			int n;
			try { n = tcp.Client.Receive(buffer); } catch (Exception) { n = 0; }
			if (n == 0) { Lost(); return; }
			for (int i = 0; i < n; i++) {
				if (buffer[i] != (byte)'\n') { received.Add(buffer[i]); continue; }
				var m = (JsonObject)JsonNode.Parse(Encoding.UTF8.GetString(received.ToArray()));
				received.Clear();
				if ((string)m["op"] == "joined" || ((string)m["op"]).EndsWith("Failed")) awaiting--;
				pending.Enqueue(() => Handle(m));
			}
		}
	}

	void Lost()
	{
		Drop();
		Later("OnConnectionFail", DisconnectCause.DisconnectByServerLogic);
		Later("OnDisconnectedFromPhoton");
	}

	void Handle(JsonObject m)
	{
		switch ((string)m["op"]) {
		case "joined":
			Me = new PhotonPlayer((int)m["me"]);
			Players.Clear();
			foreach (var id in m["players"].AsArray()) Players.Add((int)id == Me.ID ? Me : new PhotonPlayer((int)id));
			Master = Players.First(p => p.ID == (int)m["master"]);
			Room = new Room { name = (string)m["room"], maxPlayers = (byte)(int)m["max"] };
			if (Master == Me) Engine.Broadcast("OnCreatedRoom");
			Engine.Broadcast("OnJoinedRoom");
			break;
		case "createFailed": Engine.Broadcast("OnPhotonCreateRoomFailed", (object)new object[] { (short)32766, (string)m["msg"] }); break;
		case "joinFailed": Engine.Broadcast("OnPhotonJoinRoomFailed", (object)new object[] { (short)32758, (string)m["msg"] }); break;
		}
		if (Room == null) return;
		switch ((string)m["op"]) {
		case "entered": {
			var p = new PhotonPlayer((int)m["id"]);
			Players.Add(p);
			lastSent.Clear();
			Engine.Broadcast("OnPhotonPlayerConnected", p);
			break;
		}
		case "left": {
			var p = Players.FirstOrDefault(x => x.ID == (int)m["id"]);
			Players.Remove(p);
			if (p != null) Engine.Broadcast("OnPhotonPlayerDisconnected", p);
			break;
		}
		case "master":
			Master = Players.First(p => p.ID == (int)m["id"]);
			Engine.Broadcast("OnMasterClientSwitched", Master);
			break;
		case "inst": Create(m); break;
		case "owner": { var v = View((int)m["view"]); if (v) v.ownerId = (int)m["owner"]; break; }
		case "rpc": { var v = View((int)m["view"]); if (v) Execute(v, (string)m["method"], m["args"].AsArray().Select(a => Decode((string)a)).ToArray()); break; }
		case "ser": {
			var v = View((int)m["view"]);
			if (v) Serialize(v, new PhotonStream(false, m["data"].AsArray().Select(a => Decode((string)a)).ToArray()), (int)m["from"]);
			break;
		}
		}
	}

	/// <summary>An observed view's stream: the scripts' OnPhotonSerializeView, then an observed Transform's place.</summary>
	void Serialize(PhotonView view, PhotonStream stream, int sender)
	{
		// The timestamp is the receiver's local Time.time, not the sending time on the server
		// clock as in PUN.
		var info = new PhotonMessageInfo { sender = Players.FirstOrDefault(p => p.ID == sender), timestamp = Time.time };
		// Every script on the view's object is called, not only the observed component as in PUN.
		foreach (var c in view.GetComponents<UnityEngine.MonoBehaviour>()) Engine.CallMessage(c, "OnPhotonSerializeView", new object[] { stream, info });
		if (view.observed is Transform t) {
			if (stream.isWriting) { stream.SendNext(t.position); stream.SendNext(t.rotation); }
			else { t.position = (Vector3)stream.ReceiveNext(); t.rotation = (Quaternion)stream.ReceiveNext(); }
		}
	}

	void SendStreams()
	{
		foreach (var v in views.Values.ToArray()) {
			if (!v || !v.isMine || v.synchronization == ViewSynchronization.Off) continue;
			var stream = new PhotonStream(true, null);
			Serialize(v, stream, Me.ID);
			var data = new JsonArray();
			foreach (var d in stream.ToArray()) data.Add(Encode(d));
			string text = data.ToJsonString();
			if (stream.ToArray().Length == 0 || (lastSent.TryGetValue(v.viewID, out var last) && last == text)) continue;
			lastSent[v.viewID] = text;
			Send(new JsonObject { ["op"] = "ser", ["view"] = v.viewID, ["data"] = data });
		}
	}

	bool Request(JsonObject m)
	{
		if (!Send(m)) return false;
		awaiting++;
		return true;
	}

	bool Send(JsonObject m)
	{
		if (tcp == null) return false;
		try { tcp.Client.Send(Encoding.UTF8.GetBytes(m.ToJsonString() + "\n")); return true; }
		catch (Exception) { return false; }
	}

	// ---- values on the wire keep their type: "i:3", "f:0.5", "s:text", "b:1", "v:x,y,z", "q:x,y,z,w", "n:" ----
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	static string Encode(object v)
	{
		switch (v) {
		case null: return "n:";
		case int i: return "i:" + i.ToString(inv);
		case float f: return "f:" + f.ToString("R", inv);
		case bool b: return b ? "b:1" : "b:0";
		case string s: return "s:" + s;
		case Vector3 p: return "v:" + string.Join(",", new[] { p.x, p.y, p.z }.Select(x => x.ToString("R", inv)));
		case Quaternion q: return "q:" + string.Join(",", new[] { q.x, q.y, q.z, q.w }.Select(x => x.ToString("R", inv)));
		}
		// Only these seven kinds cross the wire; PUN also carries types such as byte, long,
		// double, arrays and Hashtable, which throw here.
		throw new ArgumentException("PhotonStream cannot send a " + v.GetType().Name);
	}
	static object Decode(string s)
	{
		string v = s.Substring(2);
		Func<float[]> floats = () => v.Split(',').Select(x => float.Parse(x, inv)).ToArray();
		switch (s[0]) {
		case 'i': return int.Parse(v, inv);
		case 'f': return float.Parse(v, inv);
		case 'b': return v == "1";
		case 's': return v;
		case 'v': { var a = floats(); return new Vector3(a[0], a[1], a[2]); }
		case 'q': { var a = floats(); return new Quaternion(a[0], a[1], a[2], a[3]); }
		}
		return null;
	}
}

/// <summary>The object PUN keeps in the scene to run the connection in the frame loop.</summary>
internal class PhotonHandler : UnityEngine.MonoBehaviour
{
	void Awake() { DontDestroyOnLoad(gameObject); }
	void Update() { PhotonNetwork.Net.Service(); }
	// the program ends (or starts afresh): the connection goes with it
	void OnDestroy() { PhotonNetwork.Net.Drop(); }
}
