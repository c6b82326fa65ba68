// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PermissionsManager
{
	static PermissionsManager s_instance;
	public static PermissionsManager Instance { get { return s_instance ?? (s_instance = new PermissionsManager()); } }

	public static Action<AN_GrantPermissionsResult> ActionPermissionsRequestCompleted;

	readonly List<AN_Permission> m_granted = new List<AN_Permission>();

	public static bool IsPermissionGranted(AN_Permission permission) { return Instance.m_granted.Contains(permission); }

	public void RequestPermissions(AN_Permission[] permissions)
	{
		foreach (AN_Permission p in permissions)
		{
			if (!m_granted.Contains(p))
				m_granted.Add(p);
			EngineHost.Output("[permission] " + p + " granted");
		}
		PluginCallbacks.Later(() =>
		{
			if (null != ActionPermissionsRequestCompleted)
				ActionPermissionsRequestCompleted(new AN_GrantPermissionsResult());
		});
	}
}
