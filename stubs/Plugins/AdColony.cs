// Stand-in for the AdColony SDK (an ad service is not rebuilt): the configured zones have a
// rewarded (V4VC) video ready; showing one "plays" it to its end and reports success with the
// zone's reward amount (set at the ad service, here Resources/AdColony.json) to the registered
// callbacks. Availability changes are reported when the zones are configured.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void AdAvailabilityChangeDelegate(bool available, string zoneId);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static AdAvailabilityChangeDelegate OnAdAvailabilityChange;
	public static V4VCResultDelegate OnV4VCResult;
	static readonly HashSet<string> zones = new HashSet<string>();

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		foreach (var z in zoneIds) { zones.Add(z); OnAdAvailabilityChange?.Invoke(true, z); }
	}
	public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }
	public static bool ShowV4VC(bool popup, string zoneId)
	{
		if (!zones.Contains(zoneId)) return false;
		var settings = Resources.Load("AdColony") as AdColonySettings;
		Engine.Report("adcolony: video plays to its end in zone " + zoneId);
		OnV4VCResult?.Invoke(true, settings.currencyName, settings.rewardAmount);
		return true;
	}
	/// <summary>A fresh start of the program: no zones, no callbacks.</summary>
	public static void Reset() { zones.Clear(); OnAdAvailabilityChange = null; OnV4VCResult = null; }
}

/// <summary>The V4VC reward that the ad service's settings give the zones.</summary>
public class AdColonySettings : ScriptableObject
{
	public string currencyName = "Coins";
	public int rewardAmount = 1;
}
