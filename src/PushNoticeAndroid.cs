/*
 * Android back end for PushNoticeMgr: local notifications are scheduled and cancelled through
 * AndroidNotificationManager, and Awake subscribes to the cloud message registration and message
 * events.
 */
using UnityEngine;

public class PushNoticeAndroid : PushNoticeBase
{
	public PushNoticeAndroid()
	{
	}

	void Awake()
	{
		GoogleCloudMessageService.ActionCMDRegistrationResult += HandleActionCMDRegistrationResult;
		GoogleCloudMessageService.ActionCouldMessageLoaded += OnMessageLoaded;
	}

	void HandleActionCMDRegistrationResult (GP_GCM_RegistrationResult res)
	{
	}

	#region Handlers

	void OnNotificationIdLoaded(int notificationid)
	{
	}
	
	void OnMessageLoaded(string msg)
	{
	}
	#endregion

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public override void CanselLocal(int _id)
	{

		AndroidNotificationManager.Instance.CancelLocalNotification(_id, true);
	}

	public override void CancelAll()
	{
		// Cancels every scheduled local notification through the plugin.
		AndroidNotificationManager.Instance.CancelAllLocalNotifications();
	}

	public override void SetPushNotice(string _title, string _msg, int _seconds)
	{
		// Title, message and seconds are passed to the plugin unchanged.
		AndroidNotificationManager.Instance.ScheduleLocalNotification(_title, _msg, _seconds);
	}
}
