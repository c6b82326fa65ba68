// The typed commands of the start: one a line, so a run can be typed or piped.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Number arguments are parsed with the invariant culture, so "0.5" reads the same on every
	/// machine.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	/// <summary>
	/// The last touch or drag point, kept so that release lifts the press at the spot where it was
	/// last placed.
	/// </summary>
	static Vector3 s_mouse;

	/// <summary>
	/// Runs one command line; false when the run ends.
	/// </summary>
	public static bool Run(string _line)
	{
		// The line is split into at most three pieces, so TEXT keeps its inner spaces: "type name
		// hello world" gives "type", "name" and "hello world". Repeated spaces are dropped.
		string[] a = _line.Split(' ', 3, System.StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped, and the run goes on.
		if (0 == a.Length || a[0].StartsWith("#"))
		{
			return true;
		}
		// The key joins the word with its argument count: "touch 100 200" becomes "touch/2". A
		// wrong count falls through to the help line, and "type NAME" with no text becomes
		// "type/1", which empties the field.
		switch (a[0] + "/" + (a.Length - 1))
		{
		case "wait/1": EngineHost.Run(float.Parse(a[1], Inv)); return true;
		case "click/1": Use<Button>(a[1], delegate(Button b) { b.onClick.Invoke(); }); return true;
		case "toggle/2": Use<Toggle>(a[1], delegate(Toggle t) { t.isOn = "on" == a[2]; }); return true;
		case "type/2": Use<InputField>(a[1], delegate(InputField f) { f.text = a[2]; }); return true;
		case "type/1": Use<InputField>(a[1], delegate(InputField f) { f.text = ""; }); return true;
		// Any key other than escape breaks out to the help line.
		case "key/1": if ("escape" == a[1]) { EngineHost.PressKey(KeyCode.Escape); return true; } break;
		// Touch and drag both press at the point and store it for release.
		case "touch/2": case "drag/2": EngineHost.SetMouse(s_mouse = new Vector3(float.Parse(a[1], Inv), float.Parse(a[2], Inv), 0f), true); return true;
		case "release/0": EngineHost.SetMouse(s_mouse, false); return true;
		case "background/0": case "foreground/0": EngineHost.SetAppPaused("background" == a[0]); return true;
		// Any word other than "yes" queues NO.
		case "answer/1": AndroidDialog.NextAnswer = "yes" == a[1] ? AndroidDialogResult.YES : AndroidDialogResult.NO; return true;
		case "show/0": Show(); return true;
		case "quit/0": return false;
		}
		// The line is echoed with the accepted forms, and the run still goes on.
		EngineHost.Output("? " + _line + "  (wait S, click NAME, toggle NAME on|off, type NAME TEXT, key escape, touch X Y, drag X Y, release, background, foreground, answer yes|no, show, quit)");
		return true;
	}

	/// <summary>
	/// The active, interactable widget whose object is NAME or whose path ends in NAME (a/b).
	/// </summary>
	static void Use<T>(string _name, System.Action<T> _use) where T : Selectable
	{
		// Roots are searched in order, and the first match is the only widget used.
		foreach (GameObject root in EngineHost.Roots())
		{
			foreach (T w in root.GetComponentsInChildren<T>())
			{
				string path = Path(w.transform);
				// A match is the whole path or a suffix after a slash. "btnBuy" matches
				// "UI/userShopDlg/btnBuy", but "Buy" does not.
				if (w.gameObject.activeInHierarchy && w.interactable && (path == _name || path.EndsWith("/" + _name)))
				{
					_use(w);
					return;
				}
			}
		}
		// When nothing matches, the line is reported and no exception is thrown.
		EngineHost.Output("[host] no active " + typeof(T).Name + " " + _name);
	}

	/// <summary>
	/// What a player would see: the scene, each active text with words, each entity in play.
	/// </summary>
	static void Show()
	{
		EngineHost.Output("[scene] " + EngineHost.CurrentScene);
		string buttons = "";
		foreach (GameObject root in EngineHost.Roots())
		{
			foreach (Text t in root.GetComponentsInChildren<Text>())
			{
				if (t.gameObject.activeInHierarchy && 0 < t.text.Length)
				{
					// Newlines are escaped so that each text stays on one output line.
					EngineHost.Output(string.Format("{0} = \"{1}\"", Path(t.transform), t.text.Replace("\n", "\\n")));
				}
			}
			foreach (Toggle t in root.GetComponentsInChildren<Toggle>())
			{
				if (t.gameObject.activeInHierarchy)
				{
					EngineHost.Output(Path(t.transform) + " = " + (t.isOn ? "on" : "off"));
				}
			}
			foreach (Button b in root.GetComponentsInChildren<Button>())
			{
				if (b.gameObject.activeInHierarchy && b.interactable)
				{
					// Buttons are listed by their object name, not their path, on a single line
					// after all roots.
					buttons += " " + b.name;
				}
			}
		}
		EngineHost.Output("buttons:" + buttons);
		foreach (KeyValuePair<int, EntityBase> pair in XcSingleton<EntityMgr>.Instance.getEntityList)
		{
			EntityBase e = pair.Value;
			if (null == e)
			{
				continue;
			}
			MonsterEntity mob = e as MonsterEntity;
			Vector3 pos = e.getMover.getPos;
			// Only monsters add "/" and their mob_cat after the entity type.
			EngineHost.Output(string.Format(Inv, "entity {0}{1} {2} {3} ({4:0.0}, {5:0.0}, {6:0.0}) size {7:0.00}",
				e.getRecord.entityType, null == mob ? "" : "/" + mob.getMonsterRecord.mob_cat, e.getRecord.index,
				e.getFsmMgr.getCurState, pos.x, pos.y, pos.z, e.getModel.getSize));
		}
	}

	static string Path(Transform _t)
	{
		// Builds the path by recursing up to the top parent, so it reads from root to leaf.
		return null == _t.parent ? _t.name : Path(_t.parent) + "/" + _t.name;
	}
}
