// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
using System;
using UnityEngine;

public class GooglePlayConnection
{
	static GooglePlayConnection s_instance;
	public static GooglePlayConnection Instance { get { return s_instance ?? (s_instance = new GooglePlayConnection()); } }

	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;

	public static Action ActionPlayerConnected;
	public static Action ActionPlayerDisconnected;
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void Connect()
	{
		PluginCallbacks.Later(() =>
		{
			State = GPConnectionState.STATE_CONNECTED;
			EngineHost.Output("[cloud] connected as local player");
			if (null != ActionPlayerConnected)
				ActionPlayerConnected();
			if (null != ActionConnectionResultReceived)
				ActionConnectionResultReceived(new GooglePlayConnectionResult { IsSuccess = true });
		});
	}
}
