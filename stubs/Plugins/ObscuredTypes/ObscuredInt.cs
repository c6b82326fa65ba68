// Stand-in for the Code Stage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the types hold
// their values plainly; ObscuredPrefs keeps its keys in PlayerPrefs.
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
}
