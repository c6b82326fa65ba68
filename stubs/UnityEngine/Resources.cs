// Stand-in for the Unity engine (UnityEngine): assets by path: files under <dataPath>/Resources, the host's registered prefabs,
// and blank placeholders for art.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		private static Object Load(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				string file = FindFile(path);
				if (null != file)
				{
					return new TextAsset(File.ReadAllBytes(file));
				}
				if (typeof(TextAsset) == type)
				{
					return null;
				}
			}
			// Past this point no null is returned, unlike Unity, which gives null for a missing
			// asset.
			string name = Path.GetFileName(path);
			if (type.IsAssignableFrom(typeof(GameObject)))
			{
				GameObject template = new GameObject(name, false);
				template.m_prefab = path;
				return template;
			}
			Object art = (Object)Activator.CreateInstance(type, true);
			art.name = name;
			return art;
		}

		// <dataPath>/Resources/<path>.bytes, each part of the path matched without regard to case
		private static string FindFile(string path)
		{
			string dir = Path.Combine(Application.dataPath, "Resources");
			string[] parts = path.Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (!Directory.Exists(dir))
				{
					return null;
				}
				bool last = i == parts.Length - 1;
				// Only .bytes files are found here; Unity also loads .txt, .json and similar files
				// as TextAsset.
				string want = last ? parts[i] + ".bytes" : parts[i];
				string found = null;
				foreach (string entry in last ? Directory.GetFiles(dir) : Directory.GetDirectories(dir))
				{
					if (string.Equals(Path.GetFileName(entry), want, StringComparison.OrdinalIgnoreCase))
					{
						found = entry;
						break;
					}
				}
				if (null == found)
				{
					return null;
				}
				dir = found;
			}
			return dir;
		}
	}
}
