// Stand-in for the SocialConnector share-sheet plug-in: it records the text, link and image it
// would hand to the device's share sheet.
using UnityEngine;

public static class SocialConnector
{
	public static string LastImagePath;
	public static void Share(string text, string url = null, string textureUrl = null)
	{
		LastImagePath = textureUrl;
		Engine.Report("share: " + text + (url != null ? " " + url : "") + (textureUrl != null ? " [image " + textureUrl + "]" : ""));
	}
}
