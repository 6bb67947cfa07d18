// Stand-in for Photon's server (a game's server is not rebuilt): a relay on this machine that keeps
// rooms by name, the players in each with their ids, the master client, and passes on what the
// clients send (RPCs, instantiations, ownership, observed views' streams). One JSON object a line
// over TCP; the client side is stubs/Plugins/PhotonClient.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

/// <summary>
/// Acts as a game relay under one lock: Accept starts a thread per connection, and each Serve
/// thread parses one JSON object a line and handles it while holding gate. A peer is in at most one
/// room at a time. Player ids in a room count up from 1, and the first player is master; when the
/// master leaves, the lowest remaining id takes over, and an empty room is dropped. Instantiation
/// messages are cached and replayed to players who join later, except the non-scene ones of players
/// who have left.
/// </summary>
public class RelayServer
{
	class Peer
	{
		public TcpClient Tcp;
		public Stream Stream;
		public Room Room;
		public int Id;
	}

	class Room
	{
		public string Name;
		public int Max;
		public bool Open = true;
		public int NextId = 1;
		public int Master;
		public readonly List<Peer> Peers = new List<Peer>();
		// instantiations, kept for players who join later (as Photon's room cache)
		public readonly List<JsonObject> Cache = new List<JsonObject>();
	}

	readonly TcpListener listener;
	readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	readonly List<Peer> peers = new List<Peer>();
	readonly object gate = new object();
	public Action<string> Log = line => { };
	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	/// <summary>A relay on that address and port (0: a free port, read back from Port).</summary>
	public RelayServer(string address, int port) { listener = new TcpListener(IPAddress.Parse(address), port); }

	public void Start()
	{
		listener.Start();
		new Thread(Accept) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Stop();
		lock (gate) foreach (var p in peers) p.Tcp.Close();
	}

	void Accept()
	{
		try {
			while (true) {
				var peer = new Peer { Tcp = listener.AcceptTcpClient() };
				peer.Tcp.NoDelay = true;
				peer.Stream = peer.Tcp.GetStream();
				lock (gate) peers.Add(peer);
				new Thread(() => Serve(peer)) { IsBackground = true }.Start();
			}
		} catch (Exception) { }
	}

	void Serve(Peer peer)
	{
		try {
			var reader = new StreamReader(peer.Stream, Encoding.UTF8);
			string line;
			while ((line = reader.ReadLine()) != null)
				lock (gate) Handle(peer, (JsonObject)JsonNode.Parse(line));
		} catch (Exception) { }
		lock (gate) { Leave(peer); peers.Remove(peer); }
		peer.Tcp.Close();
	}

	void Handle(Peer peer, JsonObject m)
	{
		string op = (string)m["op"];
		var room = peer.Room;
		switch (op) {
		case "create": {
			string name = (string)m["room"];
			if (room != null || rooms.ContainsKey(name)) { Send(peer, new JsonObject { ["op"] = "createFailed", ["msg"] = "A game with that name exists already." }); return; }
			room = rooms[name] = new Room { Name = name, Max = (int)m["max"], Open = (bool)m["open"] };
			Log("room " + name + " created");
			Enter(peer, room);
			return;
		}
		case "join": {
			string name = (string)m["room"];
			rooms.TryGetValue(name, out room);
			string error = peer.Room != null ? "Already in a room." : room == null ? "Game does not exist." : !room.Open ? "Game closed." : room.Max > 0 && room.Peers.Count >= room.Max ? "Game full." : null;
			if (error != null) { Log("join " + name + " failed: " + error); Send(peer, new JsonObject { ["op"] = "joinFailed", ["msg"] = error }); return; }
			Enter(peer, room);
			return;
		}
		case "leave": Leave(peer); return;
		}
		if (room == null) return;
		m["from"] = peer.Id;
		switch (op) {
		case "open":
			room.Open = (bool)m["value"];
			Log("room " + room.Name + (room.Open ? " open" : " closed"));
			break;
		case "inst":
			room.Cache.Add(m);
			Others(peer, m);
			break;
		case "owner":
			foreach (var c in room.Cache)
				if (c["views"].AsArray().Any(v => (int)v == (int)m["view"])) c["owner"] = (int)m["owner"];
			Others(peer, m);
			break;
		case "rpc":
			if ((string)m["target"] == "MasterClient") { foreach (var p in room.Peers) if (p.Id == room.Master) Send(p, m); }
			else Others(peer, m);
			break;
		case "ser":
			Others(peer, m);
			break;
		}
	}

	void Enter(Peer peer, Room room)
	{
		peer.Room = room;
		peer.Id = room.NextId++;
		if (room.Peers.Count == 0) room.Master = peer.Id;
		room.Peers.Add(peer);
		Log("player " + peer.Id + " joined room " + room.Name + " (" + room.Peers.Count + " in it, master " + room.Master + ")");
		var players = new JsonArray();
		foreach (var p in room.Peers) players.Add(p.Id);
		Send(peer, new JsonObject { ["op"] = "joined", ["room"] = room.Name, ["me"] = peer.Id, ["master"] = room.Master, ["max"] = room.Max, ["players"] = players });
		foreach (var c in room.Cache) Send(peer, c);
		Others(peer, new JsonObject { ["op"] = "entered", ["id"] = peer.Id });
	}

	void Leave(Peer peer)
	{
		var room = peer.Room;
		if (room == null) return;
		peer.Room = null;
		room.Peers.Remove(peer);
		Log("player " + peer.Id + " left room " + room.Name);
		if (room.Peers.Count == 0) { rooms.Remove(room.Name); Log("room " + room.Name + " removed"); return; }
		// a player's own instantiations leave with them; the room's (scene) objects stay
		room.Cache.RemoveAll(c => (int)c["from"] == peer.Id && !(bool)c["scene"]);
		Others(peer, new JsonObject { ["op"] = "left", ["id"] = peer.Id }, room);
		if (room.Master == peer.Id) {
			room.Master = room.Peers.Min(p => p.Id);
			Others(peer, new JsonObject { ["op"] = "master", ["id"] = room.Master }, room);
		}
	}

	void Others(Peer sender, JsonObject m, Room room = null)
	{
		foreach (var p in (room ?? sender.Room).Peers) if (p != sender) Send(p, m);
	}

	void Send(Peer peer, JsonObject m)
	{
		var bytes = Encoding.UTF8.GetBytes(m.ToJsonString() + "\n");
		try { peer.Stream.Write(bytes, 0, bytes.Length); } catch (Exception) { }
	}
}
