// Stand-in for the AdColony SDK (an ad service is not rebuilt): a rewarded (V4VC) video is
// available in each zone; showing it "plays" to its end and reports success with the zone's
// reward to the registered callbacks. The zones' rewards come from Resources/AdColony.json.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);
	public delegate void VideoStartedDelegate();
	public delegate void VideoFinishedDelegate(bool adShown);

	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	public static V4VCResultDelegate OnV4VCResult;
	public static VideoStartedDelegate OnVideoStarted;
	public static VideoFinishedDelegate OnVideoFinished;
	static readonly HashSet<string> zones = new HashSet<string>();
	static string appId;

	public static void Configure(string version, string app, params string[] zoneIds)
	{
		appId = app;
		foreach (var z in zoneIds) { zones.Add(z); OnAdAvailabilityChange?.Invoke(true, z); }
	}
	public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool ShowV4VC(bool popup, string zoneId)
	{
		if (!zones.Contains(zoneId)) return false;
		Engine.Report("adcolony: video plays in zone " + zoneId);
		OnVideoStarted?.Invoke();
		OnVideoFinished?.Invoke(true);
		OnV4VCResult?.Invoke(true, "coins", Reward(zoneId));
		return true;
	}
	public static bool ShowVideoAd(string zoneId) { Engine.Report("adcolony: video plays in zone " + zoneId); OnVideoFinished?.Invoke(true); return zones.Contains(zoneId); }
	static int Reward(string zoneId)
	{
		var settings = Resources.Load("AdColony") as AdColonySettings;
		return settings == null ? 0 : settings.reward;
	}
	public static void Reset() { zones.Clear(); OnAdAvailabilityChange = null; OnV4VCResult = null; OnVideoStarted = null; OnVideoFinished = null; }
}

public class AdColonySettings : ScriptableObject
{
	public int reward;
}
