// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using UnityEngine;

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		EngineHost.Output("[message] " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message);
		return new AndroidMessage();
	}
}
