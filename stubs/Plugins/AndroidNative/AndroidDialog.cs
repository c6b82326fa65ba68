// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using System;
using UnityEngine;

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
