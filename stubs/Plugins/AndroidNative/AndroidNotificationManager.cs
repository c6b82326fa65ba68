// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using UnityEngine;

public class AndroidNotificationManager
{
	static AndroidNotificationManager s_instance;
	public static AndroidNotificationManager Instance { get { return s_instance ?? (s_instance = new AndroidNotificationManager()); } }

	int m_lastId = 0;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		++m_lastId;
		EngineHost.Output("[notice] #" + m_lastId + " in " + seconds + " s: " + title + ": " + message);
		return m_lastId;
	}

	public void CancelLocalNotification(int id, bool clearFromPrefs)
	{
		EngineHost.Output("[notice] #" + id + " cancelled");
	}

	public void CancelAllLocalNotifications()
	{
		EngineHost.Output("[notice] all cancelled");
	}
}
