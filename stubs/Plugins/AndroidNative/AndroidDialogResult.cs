// Stand-in for the pop-up, permission, notification, push, share and analytics parts of the Android
// native plug-in: each prints one line for what it was asked to do.
public enum AndroidDialogResult
{
	YES,
	NO
}
