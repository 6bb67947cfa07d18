/*
 * Passes an event name, with an optional parameter table, straight to FlurryAgent.LogEvent;
 * logEvent takes any string rather than an EventId.
 */
using System.Collections;

/// <summary>
/// Flurry へのイベント送信をまとめるラッパー。EventId の名前がそのままイベント名になる。
/// </summary>
public class FlurryManager
{
	public enum EventId
	{
		CHANGE_CHARACTOR,
		CLEAR_BATTLE,
		Avator_BuryItem,
		PlayerColor_BuryItem,
		BelsatixWatchAdSuccess,
		MP50COMPLETE,
		Share,
		Win,
		Lose,
	}

	public static void logEvent(string eventName)
	{
		FlurryAgent.LogEvent(eventName, null);
	}

	public static void logEvent(string eventName, Hashtable parameters)
	{
		FlurryAgent.LogEvent(eventName, parameters);
	}
}
