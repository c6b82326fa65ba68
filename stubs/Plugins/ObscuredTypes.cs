// Stand-in for the Code Stage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the types hold
// their values plainly; ObscuredPrefs keeps its keys in PlayerPrefs.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		int m_value;

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt { m_value = value }; }
		public static implicit operator int(ObscuredInt value) { return value.m_value; }
		public static ObscuredInt operator ++(ObscuredInt input) { return input.m_value + 1; }

		public override string ToString() { return m_value.ToString(); }
	}

	public struct ObscuredLong
	{
		long m_value;

		public static implicit operator ObscuredLong(long value) { return new ObscuredLong { m_value = value }; }
		public static implicit operator long(ObscuredLong value) { return value.m_value; }

		public override string ToString() { return m_value.ToString(); }
	}

	public class ObscuredString
	{
		string m_value;

		public static implicit operator ObscuredString(string value) { return new ObscuredString { m_value = value }; }
		public static implicit operator string(ObscuredString value) { return null == value ? null : value.m_value; }

		public override string ToString() { return m_value; }
	}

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
