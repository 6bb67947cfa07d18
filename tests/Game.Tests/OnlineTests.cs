using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

/// <summary>Online play: the game meets a second player (a plain client of the relay's protocol) in a relay run inside the test.</summary>
public class OnlineTests : IDisposable
{
	readonly RelayServer relay = new RelayServer("127.0.0.1", 0);
	readonly Session game;

	public OnlineTests()
	{
		game = new Session();
		relay.Start();
		((PhotonServerSettings)Resources.Load("PhotonServerSettings")).ServerPort = relay.Port;
	}

	public void Dispose() { relay.Stop(); }

	/// <summary>A second device seen through the wire: joins rooms, sends RPCs, reads what the relay passes on.</summary>
	class Peer : IDisposable
	{
		readonly TcpClient tcp;
		readonly StreamReader reader;
		public Peer(int port)
		{
			tcp = new TcpClient("127.0.0.1", port);
			reader = new StreamReader(tcp.GetStream());
			tcp.Client.ReceiveTimeout = 3000;
		}
		public void Send(JsonObject m) { var b = System.Text.Encoding.UTF8.GetBytes(m.ToJsonString() + "\n"); tcp.GetStream().Write(b, 0, b.Length); }
		/// <summary>The next message of that kind (others are skipped).</summary>
		public JsonObject Next(string op)
		{
			while (true) { var m = (JsonObject)JsonNode.Parse(reader.ReadLine()); if ((string)m["op"] == op) return m; }
		}
		public void Dispose() { tcp.Close(); }
	}

	/// <summary>Runs the game's frames until the screen shows that text (messages from the other device come in real time).</summary>
	string RunUntil(string text)
	{
		string screen = "";
		for (int i = 0; i < 100 && !screen.Contains(text); i++) { System.Threading.Thread.Sleep(20); screen = game.Run("wait 0.1"); }
		return screen;
	}

	void OpenMultiplayer()
	{
		game.NameWrestler("Alice", "Alley Oop");
		game.Run("tap UIObject/HomeCanvas/MultiplayerButton");
	}

	/// <summary>Alice creates a room on the game; Bob joins it by its number and sends his wrestler to the host. Returns Bob and MasterSync's view id.</summary>
	(Peer, int) Meet()
	{
		OpenMultiplayer();
		game.Run("tap UIObject/MPCanvas/CreateButton");
		string number = Session.Find("UIObject/MPHostCanvas/MatchNumber").GetComponent<UnityEngine.UI.Text>().text;
		Assert.Matches("^[0-9]{4}$", number);
		var bob = new Peer(relay.Port);
		bob.Send(new JsonObject { ["op"] = "join", ["room"] = number });
		Assert.Equal(2, (int)bob.Next("joined")["me"]);
		int masterSync = (int)bob.Next("inst")["views"][0];
		Rpc(bob, masterSync, "SendMyStatusToHostRPC", "i:2", "i:1", "s:Bob", "s:Bob Bomb", "i:0", "i:1", "i:1", "i:0", "i:2");
		return (bob, masterSync);
	}

	static void Rpc(Peer peer, int view, string method, params string[] args)
	{
		peer.Send(new JsonObject { ["op"] = "rpc", ["view"] = view, ["method"] = method, ["target"] = "MasterClient", ["args"] = new JsonArray(args.Select(a => (JsonNode)a).ToArray()) });
	}

	[Fact]
	public void TwoPlayersMeetInARoomByItsNumber()
	{
		var (bob, _) = Meet();
		var screen = RunUntil("Bob");
		Assert.Contains("2/CharacterName: \"Bob\"", screen);
		Assert.Contains("1/CharacterName: \"Alice\"", screen);
		Assert.Contains("1/LabelHost [label_host]", screen);
		Assert.Contains("1/LabelSelf [label_you]", screen);
		Assert.Contains("2/Character [chara010101:chara_01_01_01]", screen);
		Assert.DoesNotContain("2/LabelHost", screen);
		Assert.True(Session.Find("UIObject/MPHostCanvas/PlayButton").activeSelf);
		// the host's state reaches the other device through MasterSync's stream
		var stream = bob.Next("ser")["data"].AsArray().Select(d => (string)d).ToArray();
		Assert.Contains("s:Alice", stream);
		Assert.Contains("s:Bob", stream);
		bob.Dispose();
	}

	[Fact]
	public void AtTimeUpTheLowestIsKnockedOutAndBothSeeTheSameRanking()
	{
		var (bob, masterSync) = Meet();
		RunUntil("Bob");
		game.Run("tap UIObject/MPHostCanvas/PlayButton", "wait 4.5");
		Assert.Equal("GameStartRPC", (string)bob.Next("rpc")["method"]);
		Assert.Contains("wrestler Player1 (Muttan) HP 100", game.Run("wait 5"));
		game.Run("wait 90");
		// the match is decided on the host; Bob's device reports the coins he won
		while ((string)bob.Next("rpc")["method"] != "GameEndRPC") { }
		Rpc(bob, masterSync, "SendGetCoin", "i:1", "i:7");
		var screen = RunUntil("[UIObject/MPResultCanvas]");
		Assert.Contains("flurry: MP50COMPLETE", screen);
		string first = screen.Contains("RankStats1/Name: \"Bob\"") ? "Bob" : "Alice";
		Assert.Contains("RankStats2/Name: \"" + (first == "Bob" ? "Alice" : "Bob") + "\"", screen);
		Assert.Contains("RankStats" + (first == "Bob" ? 1 : 2) + "/Coins: \"7\"", screen);
		// Bob's device reads the same ranks from MasterSync's stream (after the 2 + 4 + 4 statuses: time, rank, HP, coins a slot)
		string[] data = null;
		for (JsonObject m; data == null || data[66 + 1] == "i:0" || data[66 + 4 + 3] != "i:7"; )
			if ((int)(m = bob.Next("ser"))["view"] == masterSync) data = m["data"].AsArray().Select(d => (string)d).ToArray();
		Assert.Equal(first == "Bob" ? "i:1" : "i:2", data[66 + 4 + 1]);
		Assert.Equal(first == "Bob" ? "i:2" : "i:1", data[66 + 1]);
		bob.Dispose();
	}

	[Fact]
	public void APlayerLeavingMidMatchEndsItWithTheDisconnectError()
	{
		var (bob, _) = Meet();
		RunUntil("Bob");
		Assert.Contains("[UIObject/BattleCanvas]", game.Run("tap UIObject/MPHostCanvas/PlayButton", "wait 4.5", "wait 5"));
		bob.Dispose();
		var screen = RunUntil("The connection was lost.");
		Assert.Contains("The connection was lost.", screen);
		Assert.DoesNotContain("[UIObject/BattleCanvas]", screen);
		Assert.Contains("[UIObject/HomeCanvas]", screen);
	}

	[Fact]
	public void HostMenuLeavesTheClockRunningAndGivingUpGoesHomeWithoutAnAd()
	{
		var (bob, _) = Meet();
		RunUntil("Bob");
		game.Run("tap UIObject/MPHostCanvas/PlayButton", "wait 10");
		float clock = Game.Battle.State.Instance.Timer;
		Assert.Contains("[UIObject/PauseCanvas]", game.Run("tap UIObject/BattleCanvas/MenuButton", "wait 2"));
		Assert.True(Game.Battle.State.Instance.Timer < clock - 1f);
		var screen = game.Run("tap UIObject/PauseCanvas/GiveUpButton");
		Assert.Contains("[UIObject/HomeCanvas]", screen);
		Assert.DoesNotContain("interstitial", screen);
		Assert.Null(Session.Find("NetworkManager"));
		Assert.Equal(0, PlayerPrefs.GetInt("AW_AD_MANAGER_INTERSTITIAL_AD_COUNTER"));
		bob.Dispose();
	}

	[Fact]
	public void JoiningANumberWithNoRoomShowsTheError()
	{
		OpenMultiplayer();
		game.Run("tap UIObject/MPCanvas/PinEditButton", "type UIObject/MPJoinCanvas/InputField 123");
		Assert.False(Session.Find("UIObject/MPJoinCanvas/JoinButton").GetComponent<UnityEngine.UI.Button>().interactable);
		var screen = game.Run("type UIObject/MPJoinCanvas/InputField 1234", "tap UIObject/MPJoinCanvas/JoinButton");
		Assert.Contains("Could not join the match", screen);
		Assert.Null(Session.Find("NetworkManager"));
	}

	[Fact]
	public void WithoutTheRelayTheConnectionErrorShows()
	{
		relay.Stop();
		OpenMultiplayer();
		Assert.Contains("Could not reach the server", game.Run("wait 0.1"));
	}
}
