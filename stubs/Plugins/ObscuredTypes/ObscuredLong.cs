// Stand-in for the Code Stage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the types hold
// their values plainly; ObscuredPrefs keeps its keys in PlayerPrefs.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredLong
	{
		long m_value;

		public static implicit operator ObscuredLong(long value) { return new ObscuredLong { m_value = value }; }
		public static implicit operator long(ObscuredLong value) { return value.m_value; }
	}
}
