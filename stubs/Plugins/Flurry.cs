// Stand-in for the Flurry analytics SDK: an analytics service is not rebuilt; each event is
// printed (reported) with its parameters.
using System.Collections;
using System.Linq;
using UnityEngine;

public static class FlurryAgent
{
	public static void LogEvent(string eventName, IDictionary parameters)
	{
		var line = eventName + (parameters == null || parameters.Count == 0 ? "" : " " + string.Join(", ", parameters.Keys.Cast<object>().Select(k => k + "=" + parameters[k])));
		Engine.Report("flurry: " + line);
	}
}
