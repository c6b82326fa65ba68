// Stand-in for the Code Stage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the types hold
// their values plainly; ObscuredPrefs keeps its keys in PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	/// <summary>Kept in PlayerPrefs, so a value survives a restart.</summary>
	public static class ObscuredPrefs
	{
		public static bool GetBool(string key, bool defaultValue) { return 1 == PlayerPrefs.GetInt(key, defaultValue ? 1 : 0); }

		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

		public static long GetLong(string key)
		{
			long result;
			return long.TryParse(PlayerPrefs.GetString(key, "0"), out result) ? result : 0;
		}

		public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString()); }

		public static void Save() { PlayerPrefs.Save(); }
	}
}
