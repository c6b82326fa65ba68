// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
using System;

/// <summary>No push service is reached, so neither action is ever raised.</summary>
public static class GoogleCloudMessageService
{
	public static Action<GP_GCM_RegistrationResult> ActionCMDRegistrationResult;
	public static Action<string> ActionCouldMessageLoaded;
}
