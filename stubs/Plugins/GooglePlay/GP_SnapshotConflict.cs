// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
using UnityEngine;

public class GP_SnapshotConflict
{
	public GP_Snapshot Snapshot;
	public GP_Snapshot ConflictingSnapshot;

	public void Resolve(GP_Snapshot snapshot)
	{
		EngineHost.Output("[cloud] saved game conflict resolved: " + snapshot.meta.Title);
	}
}
