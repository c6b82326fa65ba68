// Stand-in for the Unity engine (UnityEngine): small settings kept in <persistentDataPath>/playerprefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> s_prefs;

		private static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		private static Dictionary<string, string> prefs
		{
			get
			{
				if (null == s_prefs)
				{
					s_prefs = new Dictionary<string, string>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								s_prefs[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return s_prefs;
			}
		}

		private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		private static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if ('\\' == c && i + 1 < s.Length)
				{
					c = s[++i];
					c = 'n' == c ? '\n' : 't' == c ? '\t' : c;
				}
				b.Append(c);
			}
			return b.ToString();
		}

		private static void Set(string key, string value)
		{
			prefs[key] = value;
			// Each set rewrites the whole file at once, unlike Unity, which writes to disk on Save
			// or when the application quits.
			Save();
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			float result;
			return prefs.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			int result;
			return prefs.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetString(string key, string value) { Set(key, value); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in prefs)
			{
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(file, lines);
		}
	}
}
