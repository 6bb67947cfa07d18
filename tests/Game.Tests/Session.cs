using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A start of the game for a test: the same host, scene and commands as the start, with its own save folder.</summary>
public class Session
{
	public readonly string DataFolder;
	readonly StringWriter output = new StringWriter();
	public readonly Host Host;

	public Session(string dataFolder = null)
	{
		DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataFolder);
		Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
		Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
		Environment.SetEnvironmentVariable("GAME_SEED", "1");
		Host = new Host(output);
		Host.Start();
	}

	/// <summary>Runs commands and returns what the start printed for them.</summary>
	public string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var c in commands) Host.Run(c);
		return output.ToString();
	}

	/// <summary>A second start of the program on the same device (save folder).</summary>
	public Session Restart() { return new Session(DataFolder); }

	public static GameObject Find(string path) { return GameObject.Find("/" + path); }

	/// <summary>A first start's title tap and name form: the wrestler is named and Home is shown.</summary>
	public string NameWrestler(string name, string skill)
	{
		Run("tap UIObject/TitleCanvas", "wait 8", "type UIObject/TitleCanvas/Opening/NameInput " + name, "type UIObject/TitleCanvas/Opening/SkillInput " + skill);
		return Run("tap UIObject/TitleCanvas/Opening/SaveButton");
	}
}
