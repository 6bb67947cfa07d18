// The start: does the host's part. Loads the scene view, runs frames, reads one command a line
// from standard input and prints the screen after each.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		var host = new Host(Console.Out);
		host.Start();
		string line;
		while (!host.Quit && (line = Console.ReadLine()) != null) host.Run(line);
		return 0;
	}
}
