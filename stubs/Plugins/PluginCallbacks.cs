// Stand-in support shared by the plug-in stand-ins in this folder: a callback that a real plug-in
// delivers later (from the device) waits here until a later frame, after the engine has started the
// components made meanwhile, so the game never sees it re-entrantly. A kept object "PluginCallbacks"
// delivers them; when it is destroyed (EngineHost.Reset) the waiting callbacks go with it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PluginCallbacks : MonoBehaviour
{
	static PluginCallbacks s_pump;
	static List<Action> s_posted = new List<Action>();
	static List<Action> s_due = new List<Action>();

	public static void Later(Action callback)
	{
		if (null == s_pump)
		{
			s_posted.Clear();
			s_due.Clear();
			GameObject go = new GameObject("PluginCallbacks");
			DontDestroyOnLoad(go);
			s_pump = go.AddComponent<PluginCallbacks>();
		}
		s_posted.Add(callback);
	}

	/// <summary>Delivers what was posted before the previous frame's Update.</summary>
	void Update()
	{
		List<Action> run = s_due;
		s_due = s_posted;
		s_posted = new List<Action>();
		foreach (Action callback in run)
			callback();
	}
}
