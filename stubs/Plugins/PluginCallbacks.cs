// Stand-in support shared by the plug-in stand-ins in this folder: a callback that a real plug-in
// delivers later (from the device) waits here and runs at the end of the next frame (EngineHost.FrameEnded),
// after the engine has started the components made meanwhile, so the game never sees it re-entrantly.
// EngineHost.Reset drops the waiting callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PluginCallbacks
{
	static List<Action> s_posted = new List<Action>();
	static List<Action> s_due = new List<Action>();
	static int s_resets;

	static PluginCallbacks()
	{
		EngineHost.FrameEnded += Deliver;
	}

	internal static void Later(Action callback)
	{
		DropIfReset();
		s_posted.Add(callback);
	}

	/// <summary>Delivers what was posted before the previous frame ended.</summary>
	static void Deliver()
	{
		DropIfReset();
		List<Action> run = s_due;
		s_due = s_posted;
		s_posted = new List<Action>();
		foreach (Action callback in run)
			callback();
	}

	static void DropIfReset()
	{
		if (s_resets == EngineHost.Resets)
			return;
		s_resets = EngineHost.Resets;
		s_posted.Clear();
		s_due.Clear();
	}
}
