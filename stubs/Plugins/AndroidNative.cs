// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in (AndroidMessage, AndroidDialog, PermissionsManager, AndroidNotificationManager,
// GoogleCloudMessageService, AndroidSocialGate, AndroidGoogleAnalytics): each prints one line for what
// it was asked to do.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult
{
	YES,
	NO
}

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		EngineHost.Output("[message] " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message);
		return new AndroidMessage();
	}
}

public class AndroidDialog
{
	/// <summary>The answer the next dialog gives (the host's `answer yes|no`); used up by it. Unset: NO.</summary>
	public static AndroidDialogResult? NextAnswer;

	public Action<AndroidDialogResult> ActionComplete;

	public static AndroidDialog Create(string title, string message, string yes, string no)
	{
		var dialog = new AndroidDialog();
		AndroidDialogResult answer = NextAnswer ?? AndroidDialogResult.NO;
		NextAnswer = null;
		EngineHost.Output("[dialog] " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + message + " [" + yes + " / " + no + "] -> " + (answer == AndroidDialogResult.YES ? yes : no));
		PluginCallbacks.Later(() =>
		{
			if (null != dialog.ActionComplete)
				dialog.ActionComplete(answer);
		});
		return dialog;
	}
}

public enum AN_Permission
{
	WRITE_EXTERNAL_STORAGE
}

public class AN_GrantPermissionsResult
{
}

public class PermissionsManager
{
	static PermissionsManager s_instance;
	public static PermissionsManager Instance { get { return s_instance ?? (s_instance = new PermissionsManager()); } }

	public static Action<AN_GrantPermissionsResult> ActionPermissionsRequestCompleted;

	static readonly List<AN_Permission> s_granted = new List<AN_Permission>();

	public static bool IsPermissionGranted(AN_Permission permission) { return s_granted.Contains(permission); }

	public void RequestPermissions(AN_Permission[] permissions)
	{
		foreach (AN_Permission p in permissions)
		{
			if (!s_granted.Contains(p))
				s_granted.Add(p);
			EngineHost.Output("[permission] " + p + " granted");
		}
		PluginCallbacks.Later(() =>
		{
			if (null != ActionPermissionsRequestCompleted)
				ActionPermissionsRequestCompleted(new AN_GrantPermissionsResult());
		});
	}
}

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

public class GP_GCM_RegistrationResult
{
}

/// <summary>No push service is reached, so neither action is ever raised.</summary>
public static class GoogleCloudMessageService
{
	public static Action<GP_GCM_RegistrationResult> ActionCMDRegistrationResult;
	public static Action<string> ActionCouldMessageLoaded;
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		EngineHost.Output("[share] " + packageNamePattern + ": " + caption + ": " + message + (null != texture ? " (with picture)" : ""));
	}
}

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
