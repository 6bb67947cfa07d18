// The relay's start: listens on the address and port of Resources/PhotonServerSettings.json (the
// game's PUN server settings, copied beside the program) and prints what happens in its rooms.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "PhotonServerSettings.json")));
		string address = (string)settings["ServerAddress"];
		int port = (int)settings["ServerPort"];
		var relay = new RelayServer(address, port) { Log = Console.WriteLine };
		relay.Start();
		Console.WriteLine("relay listening on " + address + ":" + port);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
