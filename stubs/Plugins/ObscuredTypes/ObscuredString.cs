// Stand-in for the Code Stage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): the types hold
// their values plainly; ObscuredPrefs keeps its keys in PlayerPrefs.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public class ObscuredString
	{
		string m_value;

		public static implicit operator ObscuredString(string value) { return new ObscuredString { m_value = value }; }
		public static implicit operator string(ObscuredString value) { return null == value ? null : value.m_value; }
	}
}
