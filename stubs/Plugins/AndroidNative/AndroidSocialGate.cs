// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using UnityEngine;

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		EngineHost.Output("[share] " + packageNamePattern + ": " + caption + ": " + message + (null != texture ? " (with picture)" : ""));
	}
}
