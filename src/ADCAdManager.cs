/*
 * Configures AdColony from the inspector fields when its object wakes, and files that same zone
 * under the fixed key V4VCZone1. The static zone helpers look a key up in that table and pass the
 * zone ID on to AdColony; an unknown key gives an empty string, false, or no action.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AdColony の設定と動画広告の表示をまとめる。シーンに置かれ、Awake で AdColony を設定する。
/// ゾーンは "V4VCZone1" のようなキーで引く(リワード動画のゾーンだけ)。
/// </summary>
public class ADCAdManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. The zone and currency methods read it, so calling them before a manager wakes
	/// throws a NullReferenceException, and a manager that wakes later replaces it.
	/// </summary>
	public static ADCAdManager Instance { get; private set; }

	public string version = "1.0";
	public string appId = string.Empty;
	// リワード動画(V4VC)のゾーン ID
	public string zoneId = string.Empty;

	private Dictionary<string, ADCVideoZone> zones = new Dictionary<string, ADCVideoZone>();
	private int regularCurrency;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		zones["V4VCZone1"] = new ADCVideoZone(zoneId, ADCVideoZoneType.V4VC);
		AdColony.Configure(version, appId, zoneId);
	}

	public static void AddOnAdAvailabilityChangeMethod(AdColony.AdAvailabilityChangeDelegate method)
	{
		AdColony.OnAdAvailabilityChange += method;
	}

	public static void AddOnV4VCResultMethod(AdColony.V4VCResultDelegate method)
	{
		AdColony.OnV4VCResult += method;
	}

	public static string GetZoneIdByKey(string key)
	{
		ADCVideoZone zone;
		return Instance.zones.TryGetValue(key, out zone) ? zone.zoneId : string.Empty;
	}

	public static bool IsVideoAvailableByZoneKey(string key)
	{
		ADCVideoZone zone;
		if (!Instance.zones.TryGetValue(key, out zone)) return false;
		return AdColony.IsV4VCAvailable(zone.zoneId);
	}

	public static void ShowVideoAdByZoneKey(string key, bool showPopUpBefore, bool showPopUpAfter)
	{
		ADCVideoZone zone;
		if (!Instance.zones.TryGetValue(key, out zone)) return;
		// Either flag alone turns on the single pop-up argument, so a pop-up before and a pop-up
		// after cannot be told apart.
		AdColony.ShowV4VC(showPopUpBefore || showPopUpAfter, zone.zoneId);
	}

	public static void AddToCurrency(int amount)
	{
		Instance.regularCurrency += amount;
	}
}
