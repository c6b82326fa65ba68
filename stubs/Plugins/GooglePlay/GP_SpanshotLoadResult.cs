// Stand-in for the Google Play part of the Android native plug-in: connecting succeeds as a local player,
// scores and achievements are kept in memory, every request is answered on a later frame.
public class GP_SpanshotLoadResult : GooglePlayResult
{
	internal GP_SpanshotLoadResult(bool succeeded) : base(succeeded) { }
}
