// Stand-in for the Unity engine (UnityEngine): the engine's own part, driven by the host program: scene and prefab
// registries, the frame loop with the MonoBehaviour messages and coroutines, destruction, level loads and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// A fixed step of 1/30 s per frame, times timeScale; Unity measures each frame's deltaTime
		/// from real time.
		/// </summary>
		private const float FrameStep = 1f / 30f;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>(StringComparer.OrdinalIgnoreCase);
		public static Action<string> Output = Console.WriteLine;
		public static event Action FrameEnded;                  // after each frame (plug-in stand-ins deliver their callbacks)
		public static int Resets { get; private set; }          // how many times Reset ran (plug-in stand-ins drop waiting callbacks)

		public static string CurrentScene { get; private set; }
		public static bool QuitRequested { get; internal set; }

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static int s_frame;
		private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		private static readonly List<Object> s_destroyQueue = new List<Object>();
		private static string s_pendingLevel;
		private static AsyncOperation s_pendingOp;
		private static int s_building;
		private static bool s_filling;
		private static readonly List<Component> s_built = new List<Component>();
		private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// ---- host calls

		public static void LoadScene(string name)
		{
			Action build;
			if (!Scenes.TryGetValue(name, out build))
			{
				Output(string.Format("[scene] {0} (not registered)", name));
				return;
			}
			foreach (GameObject root in Roots())
			{
				if (!root.m_keep)
				{
					DestroyNow(root);
				}
			}
			CurrentScene = name;
			Build(build);
			Time.timeSinceLevelLoad = 0f;
			Output("[scene] " + name);
		}

		private static void Frame()
		{
			s_frame++;
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.BeginFrame();

			RefreshAll();
			List<MonoBehaviour> list = Behaviours();
			foreach (MonoBehaviour mb in list)
			{
				if (mb.m_on && !mb.m_started)
				{
					mb.m_started = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (mb.m_on && mb.m_started)
				{
					Send(mb, "Update");
				}
			}
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!co.m_done && !co.atEndOfFrame && co.ready)
				{
					co.Step();
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (mb.m_on && mb.m_started)
				{
					Send(mb, "LateUpdate");
				}
			}
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (!co.m_done && co.atEndOfFrame)
				{
					co.Step();
				}
			}
			s_coroutines.RemoveAll(co => co.m_done);

			while (s_destroyQueue.Count > 0)
			{
				Object[] queued = s_destroyQueue.ToArray();
				s_destroyQueue.Clear();
				foreach (Object obj in queued)
				{
					DestroyNow(obj);
				}
			}

			if (null != s_pendingLevel)
			{
				string level = s_pendingLevel;
				AsyncOperation op = s_pendingOp;
				s_pendingLevel = null;
				s_pendingOp = null;
				LoadScene(level);
				if (null != op)
				{
					op.m_done = true;
				}
			}

			if (null != FrameEnded)
			{
				try
				{
					FrameEnded();
				}
				catch (Exception e)
				{
					Report("EngineHost.FrameEnded", e);
				}
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameStep - 0.001f);
			for (int i = 0; i < frames && !QuitRequested; i++)
			{
				Frame();
			}
		}

		public static void SetMouse(Vector3 screenPos, bool held)
		{
			Input.s_nextPosition = screenPos;
			Input.s_nextHeld = held;
		}

		public static void PressKey(KeyCode key)
		{
			Input.s_nextKeys.Add(key);
		}

		// the app sent to the background (true) or back (false): each live behaviour gets OnApplicationPause
		public static void SetAppPaused(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.m_on)
				{
					Send(mb, "OnApplicationPause", paused);
				}
			}
		}

		public static IEnumerable<GameObject> Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in s_objects)
			{
				if (null == (object)go.m_transform.m_parent)
				{
					roots.Add(go);
				}
			}
			return roots;
		}

		public static void Reset()
		{
			foreach (GameObject root in Roots())
			{
				DestroyNow(root);
			}
			s_objects.Clear();
			s_coroutines.Clear();
			s_destroyQueue.Clear();
			s_built.Clear();
			s_building = 0;
			s_filling = false;
			s_pendingLevel = null;
			s_pendingOp = null;
			s_frame = 0;
			CurrentScene = null;
			QuitRequested = false;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.timeSinceLevelLoad = 0f;
			Input.Reset();
			PlayerPrefs.s_prefs = null;
			Resets++;
		}

		// ---- engine side

		internal static void RequestLevel(string name, AsyncOperation op)
		{
			s_pendingLevel = name;
			s_pendingOp = op;
		}

		internal static void Report(string where, Exception e)
		{
			string line = null == e.StackTrace ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
			Output(string.Format("[error] {0}: {1}: {2}{3}", where, e.GetType().Name, e.Message, line));
		}

		// the behaviours on active objects, in hierarchy order
		private static List<MonoBehaviour> Behaviours()
		{
			// Messages go out in hierarchy order here; Unity fixes no order across objects unless
			// script execution order sets one.
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject root in Roots())
			{
				Collect(root, list);
			}
			return list;
		}

		private static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			if (!go.m_activeSelf)
			{
				return;
			}
			foreach (Component c in go.m_components)
			{
				if (c is MonoBehaviour)
				{
					list.Add((MonoBehaviour)c);
				}
			}
			foreach (Transform child in go.m_transform.m_children)
			{
				Collect(child.m_gameObject, list);
			}
		}

		// sends a message (Awake, Update, OnApplicationPause(bool), ...) if the script declares it, at any access level
		internal static void Send(MonoBehaviour mb, string message, params object[] args)
		{
			if (mb.m_destroyed)
			{
				return;
			}
			Type type = mb.GetType();
			Dictionary<string, MethodInfo> methods;
			if (!s_messages.TryGetValue(type, out methods))
			{
				methods = new Dictionary<string, MethodInfo>();
				s_messages.Add(type, methods);
			}
			MethodInfo method;
			if (!methods.TryGetValue(message, out method))
			{
				for (Type t = type; null == method && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(Declared))
					{
						if (m.Name == message && m.GetParameters().Length == args.Length)
						{
							method = m;
							break;
						}
					}
				}
				methods.Add(message, method);
			}
			if (null == method)
			{
				return;
			}
			try
			{
				IEnumerator routine = method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (null != routine)
				{
					StartCoroutine(mb, routine);
				}
			}
			catch (Exception e)
			{
				Report(type.Name + "." + message, e);
			}
		}

		// brings the messages of a hierarchy up to date with its active/enabled state: Awake, OnEnable, OnDisable
		internal static void Refresh(GameObject go)
		{
			if (s_building > 0 || !go.m_live || go.m_destroyed)
			{
				return;
			}
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Refresh((MonoBehaviour)c);
				}
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				Refresh(child.m_gameObject);
			}
		}

		private static void Refresh(MonoBehaviour mb)
		{
			if (mb.m_destroyed)
			{
				return;
			}
			if (!mb.m_awoken && mb.m_gameObject.activeInHierarchy)
			{
				mb.m_awoken = true;
				Send(mb, "Awake");
			}
			bool active = mb.m_gameObject.activeInHierarchy;
			bool on = active && mb.m_enabled && !mb.m_destroyed;
			if (on && !mb.m_on)
			{
				mb.m_on = true;
				Send(mb, "OnEnable");
			}
			else if (!on && mb.m_on)
			{
				mb.m_on = false;
				Send(mb, "OnDisable");
			}
			if (!active)
			{
				StopCoroutines(mb);
			}
		}

		private static void RefreshAll()
		{
			foreach (GameObject root in Roots())
			{
				Refresh(root);
			}
		}

		internal static void Added(Component c)
		{
			if (s_building > 0)
			{
				if (!s_filling)
				{
					s_built.Add(c);
				}
				return;
			}
			if (c is MonoBehaviour && c.m_gameObject.m_live)
			{
				Refresh((MonoBehaviour)c);
			}
		}

		// runs a scene or prefab builder with the "deserializer" on, then gives the new objects their Awake/OnEnable
		private static void Build(Action build)
		{
			int start = s_built.Count;
			s_building++;
			try
			{
				build();
				s_filling = true;
				for (int i = start; i < s_built.Count; i++)
				{
					Fill(s_built[i]);
				}
			}
			finally
			{
				s_filling = false;
				s_built.RemoveRange(start, s_built.Count - start);
				s_building--;
			}
			if (0 == s_building)
			{
				RefreshAll();
			}
		}

		private static bool IsSerialized(FieldInfo f)
		{
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral;
		}

		private static bool IsEngineType(Type t)
		{
			return t.Assembly == typeof(Object).Assembly || "uTools" == t.Namespace;
		}

		// what Unity's inspector would have set: a widget child named after each empty widget field, empty arrays
		private static void Fill(Component c)
		{
			// An empty serialized array becomes an empty one, as Unity's serializer also does, but
			// an empty GameObject or engine-component field gets a new child named after the
			// field, where Unity would leave the reference unassigned.
			for (Type t = c.GetType(); !IsEngineType(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (!IsSerialized(f) || null != f.GetValue(c))
					{
						continue;
					}
					Type ft = f.FieldType;
					if (ft.IsArray)
					{
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					}
					else if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && IsEngineType(ft)))
					{
						GameObject child = new GameObject(f.Name);
						child.m_transform.SetParent(c.transform, false);
						if (ft == typeof(GameObject))
						{
							f.SetValue(c, child);
						}
						else if (ft == typeof(Transform))
						{
							f.SetValue(c, child.transform);
						}
						else
						{
							f.SetValue(c, child.AddComponent(ft));
						}
					}
				}
			}
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			Component comp = original as Component;
			GameObject src = null == (object)comp ? (GameObject)original : comp.m_gameObject;
			GameObject copy;
			// A prefab is rebuilt by its registered builder instead of being copied from an asset
			// as in Unity; a prefab name with no builder gives an empty clone.
			if (null != src.m_prefab)
			{
				copy = new GameObject(src.name + "(Clone)");
				Place(copy, position, rotation);
				Action<GameObject> fill;
				Prefabs.TryGetValue(src.m_prefab, out fill);
				Build(delegate
				{
					if (null != fill)
					{
						fill(copy);
					}
				});
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> sources = new List<Component>();
			s_building++;
			copy = CloneTree(src, null, map, sources);
			copy.name = src.name + "(Clone)";
			foreach (Component c in sources)
			{
				CopyFields(c, (Component)map[c], map);
			}
			Place(copy, position, rotation);
			s_building--;
			Refresh(copy);
			return null == (object)comp ? (Object)copy : map[comp];
		}

		private static void Place(GameObject go, Vector3? position, Quaternion rotation)
		{
			if (position.HasValue)
			{
				go.m_transform.position = position.Value;
				go.m_transform.rotation = rotation;
			}
		}

		private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject go = new GameObject(src.name);
			go.m_activeSelf = src.m_activeSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			if (src.m_transform.GetType() != typeof(Transform))
			{
				go.AddComponent(src.m_transform.GetType());
			}
			go.m_transform.localPosition = src.m_transform.localPosition;
			go.m_transform.localRotation = src.m_transform.localRotation;
			go.m_transform.localScale = src.m_transform.localScale;
			if (null != (object)parent)
			{
				go.m_transform.m_parent = parent;
				parent.m_children.Add(go.m_transform);
			}
			map[src.m_transform] = go.m_transform;
			sources.Add(src.m_transform);
			for (int i = 1; i < src.m_components.Count; i++)
			{
				Component c = src.m_components[i];
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_gameObject = go;
				if (c is Behaviour)
				{
					((Behaviour)n).m_enabled = ((Behaviour)c).m_enabled;
				}
				go.m_components.Add(n);
				map[c] = n;
				sources.Add(c);
			}
			foreach (Transform child in src.m_transform.m_children)
			{
				CloneTree(child.m_gameObject, go.m_transform, map, sources);
			}
			return go;
		}

		// copies what Unity would: the serialized fields of game scripts, the plain values of engine components;
		// references into the cloned hierarchy point to the copies
		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Transform) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					if (f.IsInitOnly || f.IsLiteral || (!engine && !IsSerialized(f)))
					{
						continue;
					}
					object value;
					if (CopyValue(f.GetValue(from), map, engine, 0, out value))
					{
						f.SetValue(to, value);
					}
				}
			}
		}

		private static bool CopyValue(object v, Dictionary<Object, Object> map, bool engine, int depth, out object result)
		{
			result = v;
			if (null == v || v is string || v.GetType().IsValueType)
			{
				return true;
			}
			if (v is Object)
			{
				Object mapped;
				if (map.TryGetValue((Object)v, out mapped))
				{
					result = mapped;
				}
				return true;
			}
			Array array = v as Array;
			if (null != array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object e;
					CopyValue(array.GetValue(i), map, engine, depth, out e);
					copy.SetValue(e, i);
				}
				result = copy;
				return true;
			}
			Type type = v.GetType();
			// like Unity: plain classes only if [Serializable] with a parameterless constructor, nested at most 7 deep
			if (engine || depth >= 7 || !type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type) || null == type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null))
			{
				return false;
			}
			if (v is IList && type.IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)v)
				{
					object e;
					CopyValue(item, map, engine, depth, out e);
					list.Add(e);
				}
				result = list;
				return true;
			}
			object obj = Activator.CreateInstance(type, true);
			for (Type t = type; null != t && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Declared))
				{
					object value;
					if (IsSerialized(f) && CopyValue(f.GetValue(v), map, engine, depth + 1, out value))
					{
						f.SetValue(obj, value);
					}
				}
			}
			result = obj;
			return true;
		}

		internal static void QueueDestroy(Object obj)
		{
			if (null != (object)obj && !obj.m_destroyed && !s_destroyQueue.Contains(obj))
			{
				s_destroyQueue.Add(obj);
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (null != (object)go)
			{
				List<GameObject> tree = new List<GameObject>();
				Gather(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_components.ToArray())
					{
						Disable(c as MonoBehaviour);
					}
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_components.ToArray())
					{
						Finish(c as MonoBehaviour);
					}
				}
				foreach (GameObject g in tree)
				{
					s_objects.Remove(g);
					foreach (Component c in g.m_components)
					{
						c.m_destroyed = true;
					}
					g.m_destroyed = true;
				}
				if (null != (object)go.m_transform.m_parent)
				{
					go.m_transform.m_parent.m_children.Remove(go.m_transform);
				}
				return;
			}
			Component comp = obj as Component;
			if (null != (object)comp)
			{
				// Unity refuses to destroy a Transform and logs an error; here the call is dropped
				// silently.
				if (comp is Transform)
				{
					return;
				}
				Disable(comp as MonoBehaviour);
				Finish(comp as MonoBehaviour);
				comp.m_gameObject.m_components.Remove(comp);
				comp.m_destroyed = true;
				return;
			}
			obj.m_destroyed = true;
		}

		private static void Gather(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.m_transform.m_children)
			{
				Gather(child.m_gameObject, tree);
			}
		}

		private static void Disable(MonoBehaviour mb)
		{
			if (null == (object)mb)
			{
				return;
			}
			StopCoroutines(mb);
			if (mb.m_on)
			{
				mb.m_on = false;
				Send(mb, "OnDisable");
			}
		}

		private static void Finish(MonoBehaviour mb)
		{
			if (null != (object)mb && mb.m_awoken)
			{
				Send(mb, "OnDestroy");
				StopCoroutines(mb);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (!mb.m_gameObject.activeInHierarchy)
			{
				Output(string.Format("[error] {0}.StartCoroutine: the game object '{1}' is inactive", mb.GetType().Name, mb.name));
				return null;
			}
			Coroutine co = new Coroutine(mb, routine);
			s_coroutines.Add(co);
			co.Step();
			return co;
		}

		private static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in s_coroutines)
			{
				if (co.m_owner == (object)mb)
				{
					co.m_done = true;
				}
			}
		}
	}
}
