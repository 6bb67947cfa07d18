// Stand-in for Unity's Social API (Game Center / Play Games front-end): a sign-in service is not
// rebuilt. A local player signs in; achievement progress and scores that are reported are kept
// per id, and the achievements and leaderboard "UI" report them as text. Also the legacy
// networking and IMGUI types that src/ names.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static readonly LocalUser user = new LocalUser();
		public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public static ILocalUser localUser { get { return user; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok) Achievements[achievementID] = Math.Max(progress, Achievements.TryGetValue(achievementID, out var p) ? p : 0);
			callback?.Invoke(ok);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok) Scores[board] = score;
			callback?.Invoke(ok);
		}
		public static void ShowAchievementsUI()
		{
			Engine.Report("achievements: " + (Achievements.Count == 0 ? "none" : string.Join(", ", Achievements.OrderBy(a => a.Key).Select(a => a.Key + " " + a.Value + "%"))));
		}
		public static void ShowLeaderboardUI()
		{
			Engine.Report("leaderboard: " + (Scores.Count == 0 ? "none" : string.Join(", ", Scores.OrderBy(a => a.Key).Select(a => a.Key + " " + a.Value))));
		}
		internal static void Reset() { user.authenticated = false; Achievements.Clear(); Scores.Clear(); }

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public string userName { get { return Environment.UserName; } }
			public void Authenticate(Action<bool> callback) { authenticated = true; Engine.Report("social: signed in"); callback?.Invoke(true); }
		}
	}

	public class BitStream
	{
		public bool isWriting;
		readonly Queue<object> data = new Queue<object>();
		public void Serialize(ref int value) { if (isWriting) data.Enqueue(value); else if (data.Count > 0) value = (int)data.Dequeue(); }
		public void Serialize(ref float value) { if (isWriting) data.Enqueue(value); else if (data.Count > 0) value = (float)data.Dequeue(); }
	}
	public struct NetworkMessageInfo { public double timestamp; }

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}
	public static class GUI
	{
		/// <summary>
		/// Draws nothing and returns the text as it was passed in, whereas Unity's IMGUI TextArea
		/// draws an editable box and returns the text as the user has edited it.
		/// </summary>
		public static string TextArea(Rect position, string text, GUIStyle style) { return text; }
		public static string TextArea(Rect position, string text) { return text; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		/// <summary>
		/// Does nothing in this stub, whereas on iOS Unity's method sets whether Game Center shows
		/// its own banner when an achievement completes.
		/// </summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }
	}
}
