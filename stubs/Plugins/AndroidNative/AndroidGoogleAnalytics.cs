// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using UnityEngine;

public class AndroidGoogleAnalytics
{
	static AndroidGoogleAnalytics s_instance;
	public static AndroidGoogleAnalytics Instance { get { return s_instance ?? (s_instance = new AndroidGoogleAnalytics()); } }

	public void StartTracking() { EngineHost.Output("[analytics] tracking started"); }

	public void SetTrackerID(string id) { EngineHost.Output("[analytics] tracker " + id); }

	public void SendView(string screen) { EngineHost.Output("[analytics] view " + screen); }

	public void SendEvent(string category, string action, string label)
	{
		EngineHost.Output("[analytics] event " + category + " / " + action + " / " + label);
	}
}
