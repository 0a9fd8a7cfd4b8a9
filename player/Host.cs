// The console host: plays Unity's part for the game's scripts. It boots the game, fills the
// references a scene leaves unassigned with blank placeholders, and turns typed commands into what
// Unity or the phone would do (button clicks, time passing, touch/tilt input, trigger contacts,
// native plugin messages, app pause/resume).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game on a console in place of the engine's player loop. Boot takes a snapshot of every
/// writable static field in the game assembly once and registers the scene builders with
/// SceneRunner. On every boot it then restores those statics, builds the objects kept across scenes
/// and loads the menu. Exec takes one typed line and passes it through Run to helpers that find
/// game types and components by reflection. It returns only the lines printed since the call began,
/// by slicing SceneRunner.History from its count before running. Click and Send refuse any name
/// listed in storeDeliveries, and Get walks dotted member paths whose result Format turns into
/// text.
/// </summary>
public static class Host
{
	/// <summary>
	/// Every type lookup and static snapshot is limited to the assembly that holds MenuManager.
	/// </summary>
	static readonly Assembly game = typeof(MenuManager).Assembly;
	/// <summary>
	/// These values are taken on the first Boot, before any command runs, and each later Boot
	/// writes them back, so a restart begins from the same static state as the first start.
	/// </summary>
	static Dictionary<FieldInfo, object> statics;

	/// <summary>A new start of the app: fresh statics, the kept objects, then the menu.</summary>
	public static void Boot()
	{
		// Registration and the snapshot happen only on the first call, so a later Boot neither
		// registers scenes twice nor retakes the snapshot from state a previous run changed.
		if (statics == null)
		{
			statics = GameStatics().ToDictionary(f => f, f => f.GetValue(null));
			SceneRunner.Register("Menu_MR", MenuScene.Build);
			SceneRunner.Register("Loading", () => new GameObject("LoadingManager").AddComponent<LoadingManager>());
			foreach (var theme in MyGamePrefs.ThemeNames) SceneRunner.Register(theme, RideScene.Build);
			// SceneRunner hands this the list of objects a builder created, so their unassigned
			// references are filled before any script runs.
			SceneRunner.AfterBuild = Placeholders.Fill;
		}
		SceneRunner.Reset();
		// Statics are restored before anything is built, so the kept objects and the menu read the
		// starting values.
		foreach (var s in statics) s.Key.SetValue(null, s.Value);
		Application.isQuitRequested = false;
		// The kept objects exist before the menu loads, so menu scripts can find them when they
		// start.
		SceneRunner.Build(Boot_Persistent.Create);
		SceneRunner.LoadScene("Menu_MR");
		// One frame lets the menu's start logic run before the first command is read.
		SceneRunner.Frame();
	}

	/// <summary>
	/// Fields of engine namespaces are left out. Open generic types are also skipped, since their
	/// fields have no value until type arguments are given. Constants and readonly fields are
	/// dropped, so only writable fields are saved and restored.
	/// </summary>
	static IEnumerable<FieldInfo> GameStatics()
	{
		return game.GetTypes().Where(t => t.Namespace == null || !t.Namespace.StartsWith("UnityEngine"))
			.Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
	}

	/// <summary>Runs one typed command and returns what it printed.</summary>
	public static string Exec(string line)
	{
		// Recording the history length first means only this command's output is returned,
		// including an error line printed by the catch.
		int from = SceneRunner.History.Count;
		try { Run(line.Trim()); }
		catch (Exception ex) { SceneRunner.Print("[host] " + (ex.InnerException ?? ex).Message); }
		return string.Join("\n", SceneRunner.History.Skip(from));
	}

	static void Run(string line)
	{
		// Blank lines and lines starting with # do nothing, so command scripts can carry notes.
		if (line.Length == 0 || line.StartsWith("#")) return;
		// The line splits into at most three pieces, and the last keeps its spaces: "send Obj
		// Method some text" gives a1 "Obj" and rest "Method some text".
		var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string cmd = parts[0].ToLowerInvariant(), a1 = parts.Length > 1 ? parts[1] : null;
		string rest = parts.Length > 2 ? parts[2] : null;
		// The argument is everything after the first argument, trimmed: "click MenuManager.Foo 3"
		// gives "3". Without one, the empty text becomes null for Click.
		string argument = a1 == null ? null : line.Substring(line.IndexOf(a1, StringComparison.Ordinal) + a1.Length).Trim();
		switch (cmd)
		{
			case "click": Click(Need(a1, "click Type.Method [arg]"), argument.Length > 0 ? argument : null); SceneRunner.Frame(); break;
			// The invariant culture makes "0.5" parse the same on every machine.
			case "wait": SceneRunner.Run(float.Parse(Need(a1, "wait SECONDS"), CultureInfo.InvariantCulture)); break;
			case "show": Show(); break;
			case "get": SceneRunner.Print(Need(a1, "get Type.field") + " = " + Format(Get(a1))); break;
			case "input": Input_(Need(a1, "input AXIS VALUE"), Need(rest, "input AXIS VALUE")); break;
			case "trigger": Trigger(Need(a1, "trigger Type")); SceneRunner.Frame(); break;
			case "send": Send(Need(a1, "send OBJECT Method [text]"), Need(rest, "send OBJECT Method [text]")); SceneRunner.Frame(); break;
			// Pause runs no frame, while resume runs one so scripts react to coming back.
			case "pause": SceneRunner.Broadcast("OnApplicationPause", true); break;
			case "resume": SceneRunner.Broadcast("OnApplicationPause", false); SceneRunner.Frame(); break;
			// Escape is held down for exactly one frame and then released, as the phone's back key
			// would press it.
			case "back": Input.SetKeyDown(KeyCode.Escape, true); SceneRunner.Frame(); Input.SetKeyDown(KeyCode.Escape, false); break;
			case "install": Install(Need(a1, "install PACKAGE")); break;
			case "prefs": foreach (var p in PlayerPrefs.All()) SceneRunner.Print(p.Key + " = " + p.Value); break;
			case "quit": Application.isQuitRequested = true; break;
			default:
				SceneRunner.Print("[host] unknown command '" + parts[0] + "'; commands: click, wait, show, get, input, trigger, send, pause, resume, back, install, prefs, quit");
				break;
		}
	}

	static string Need(string value, string usage)
	{
		// The thrown usage text reaches the user through Exec's catch, printed as a "[host]" line.
		if (string.IsNullOrEmpty(value)) throw new ArgumentException("usage: " + usage);
		return value;
	}

	static Type GameType(string name)
	{
		// Only top-level types match, by simple name, and the first one found wins.
		var t = game.GetTypes().FirstOrDefault(x => x.Name == name && !x.IsNested);
		if (t == null) throw new ArgumentException("no type named '" + name + "'");
		return t;
	}

	static Component Find(Type type, bool activeOnly)
	{
		// Active objects are searched first. When activeOnly is false, the search falls back to
		// every object SceneRunner holds, inactive ones included. Click and Trigger need an active
		// target, while Get also reads inactive ones.
		var all = UnityEngine.Object.FindObjectsOfType<Component>().Where(type.IsInstanceOfType);
		var found = all.FirstOrDefault();
		if (found == null && !activeOnly)
			found = SceneRunner.AllObjects().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
		if (found == null) throw new ArgumentException("no " + (activeOnly ? "active " : "") + type.Name + " in scene " + SceneRunner.ActiveScene);
		return found;
	}

	// What the store delivers once a purchase is paid, and the timed bike unlock, are no buttons:
	// only the store or the game's own timer reach them.
	static readonly string[] storeDeliveries = { "AdsManager.PurchaseSuccess", "UpgradeManager.UnLock_AllBikes", "UpgradeManager.Unlock_AllMissions", "UpgradeManager.UnlockBike" };

	static void Click(string target, string arg)
	{
		// The split is at the last dot. A dot at position 0, or no dot at all (-1), is rejected.
		int dot = target.LastIndexOf('.');
		if (dot < 1) throw new ArgumentException("usage: click Type.Method [arg]");
		if (storeDeliveries.Contains(target)) throw new ArgumentException(target + " is delivered by the store or the game's timer, not a button");
		var type = GameType(target.Substring(0, dot));
		string name = target.Substring(dot + 1);
		// Only overloads with zero or one parameter qualify. Without an argument the fewest
		// parameters sort first, and with one the single-parameter overload does. Given Foo() and
		// Foo(int), "click T.Foo" calls Foo() and "click T.Foo 2" calls Foo(2).
		var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.Where(x => x.Name == name && x.GetParameters().Length <= 1)
			.OrderBy(x => arg == null ? x.GetParameters().Length : -x.GetParameters().Length).FirstOrDefault();
		if (m == null) throw new ArgumentException("no public method " + type.Name + "." + name);
		var ps = m.GetParameters();
		// A missing argument takes the parameter's default value. Otherwise SceneRunner.Convert
		// turns the text into the parameter's type.
		var args = ps.Length == 0 ? null : new[] { arg == null && ps[0].HasDefaultValue ? ps[0].DefaultValue : SceneRunner.Convert(arg, ps[0].ParameterType) };
		if (ps.Length == 1 && arg == null && !ps[0].HasDefaultValue) throw new ArgumentException(type.Name + "." + name + " needs an argument (" + ps[0].ParameterType.Name + ")");
		// An exception inside the game method is logged as an error line instead of stopping the
		// command. Run still advances a frame after Click returns.
		try { m.Invoke(Find(type, true), args); }
		catch (TargetInvocationException ex) { Debug.LogError("[error] " + type.Name + "." + name + ": " + ex.InnerException.GetType().Name + ": " + ex.InnerException.Message); }
	}

	/// <summary>Reads Type.field[.member...]: a static member, or a member of the scene's Type.</summary>
	static object Get(string path)
	{
		var names = path.Split('.');
		if (names.Length < 2) throw new ArgumentException("usage: get Type.field");
		var type = GameType(names[0]);
		object value = null;
		// A second name found as a static member makes the chain start at the type with no
		// instance. Otherwise it starts at the scene's component of that type, inactive ones
		// allowed.
		bool isStatic = Member(type, names[1], true) != null;
		if (!isStatic) value = Find(type, false);
		for (int i = 1; i < names.Length; i++)
		{
			// Each later name is looked up on the runtime type of the value read so far. A null in
			// the middle of the path makes the next lookup fail with the "no field" message.
			var m = Member(isStatic && i == 1 ? type : value == null ? null : value.GetType(), names[i], isStatic && i == 1);
			if (m == null) throw new ArgumentException("no field '" + names[i] + "' in " + string.Join(".", names.Take(i)));
			value = m is FieldInfo ? ((FieldInfo)m).GetValue(isStatic && i == 1 ? null : value) : ((PropertyInfo)m).GetValue(isStatic && i == 1 ? null : value);
		}
		return value;
	}

	static MemberInfo Member(Type type, string name, bool isStatic)
	{
		if (type == null) return null;
		// Walking BaseType by hand also finds private members declared in base classes, which a
		// lookup on the derived type would not return. At each level a field wins over a property,
		// and indexers are skipped.
		var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
		for (var t = type; t != null; t = t.BaseType)
		{
			var f = t.GetField(name, flags);
			if (f != null) return f;
			var p = t.GetProperty(name, flags);
			if (p != null && p.GetIndexParameters().Length == 0) return p;
		}
		return null;
	}

	public static string Format(object v)
	{
		var o = v as UnityEngine.Object;
		// A destroyed engine object compares equal to null through its overloaded operator while
		// the reference is still set. This test tells that case apart from a real null.
		if (!ReferenceEquals(v, null) && o == null && v is UnityEngine.Object) return "(destroyed)";
		if (v == null) return "null";
		if (v is Text) return ((Text)v).text;
		if (v is TextMesh) return ((TextMesh)v).text;
		// Order matters: Image, Text and Slider are also Behaviours, and Slider is a Selectable,
		// so the specific cases must come before the general ones.
		if (v is Image) return "fill=" + Num(((Image)v).fillAmount) + " color=" + ((Image)v).color + " active=" + ((Image)v).gameObject.activeInHierarchy;
		if (v is Slider) return Num(((Slider)v).value);
		if (v is Selectable) return "interactable=" + ((Selectable)v).interactable + " active=" + ((Component)v).gameObject.activeInHierarchy;
		if (v is GameObject)
		{
			var g = (GameObject)v;
			var audio = g.GetComponent<AudioSource>();
			return "active=" + g.activeSelf + " scale=" + g.transform.localScale + " position=" + g.transform.localPosition
				+ (audio == null ? "" : " playing=" + audio.isPlaying + " volume=" + Num(audio.volume));
		}
		if (v is Transform) return "position=" + ((Transform)v).position;
		if (v is Behaviour) return "enabled=" + ((Behaviour)v).enabled + " active=" + ((Component)v).gameObject.activeInHierarchy;
		if (v is UnityEngine.Object) return o.name;
		if (v is float || v is double) return Num(Convert.ToDouble(v));
		// Strings are tested before IEnumerable, so text is not printed as a list of characters.
		// Arrays and lists are formatted item by item through this same method.
		if (v is string) return (string)v;
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Up to three decimals are kept and trailing zeros dropped: 0.5 prints "0.5", 1.23456 prints
	/// "1.235" and 2.0 prints "2".
	/// </summary>
	static string Num(double d) { return d.ToString("0.###", CultureInfo.InvariantCulture); }

	/// <summary>Every active Text and TextMesh that is on screen (no zero scale, no hidden canvas above it).</summary>
	static void Show()
	{
		foreach (var c in UnityEngine.Object.FindObjectsOfType<Component>().Where(c => c is Text || c is TextMesh))
		{
			string text = c is Text ? ((Text)c).text : ((TextMesh)c).text;
			// Empty texts are skipped, and line breaks become spaces so each text stays on one
			// output line.
			if (string.IsNullOrEmpty(text) || !OnScreen(c.transform)) continue;
			SceneRunner.Print(c.name + ": " + text.Replace("\n", " "));
		}
	}

	static bool OnScreen(Transform t)
	{
		// The walk goes up to the root. A zero x or y scale, or a disabled Canvas on the text or
		// any ancestor, hides it. This is how the menu's zero-scale panels keep their texts out of
		// the list.
		for (; t != null; t = t.parent)
		{
			if (t.localScale.x == 0 || t.localScale.y == 0) return false;
			var canvas = t.GetComponent<Canvas>();
			if (canvas != null && !canvas.enabled) return false;
		}
		return true;
	}

	static void Input_(string axis, string value)
	{
		float v = float.Parse(value, CultureInfo.InvariantCulture);
		// Tilt sets only the x part of the acceleration. "tilt" matches in any case, while
		// Vertical and Horizontal must match exactly.
		if (axis.ToLowerInvariant() == "tilt") Input.SetAcceleration(new Vector3(v, 0, 0));
		else if (axis == "Vertical" || axis == "Horizontal") Input.SetAxis(axis, v);
		else throw new ArgumentException("axes: Vertical, Horizontal, Tilt");
	}

	static void Trigger(string typeName)
	{
		var target = Find(GameType(typeName), true);
		var bike = GameObject.FindWithTag("Player");
		if (bike == null) throw new ArgumentException("no player bike in scene " + SceneRunner.ActiveScene);
		var collider = bike.GetComponentInChildren<Collider>();
		if (collider == null) throw new ArgumentException("the player bike has no collider");
		// The target receives the first collider found on the player bike or its children, as a
		// trigger contact would pass it.
		target.gameObject.SendMessage("OnTriggerEnter", collider);
	}

	static void Send(string objectName, string rest)
	{
		// The rest splits once, into the method name and an optional text that keeps its spaces.
		var parts = rest.Split(new[] { ' ' }, 2);
		var go = GameObject.Find(objectName);
		if (go == null) throw new ArgumentException("no active object named '" + objectName + "'");
		// The message is refused when any script on the object has a store-delivered method of
		// that name.
		if (go.GetComponents<MonoBehaviour>().Any(c => storeDeliveries.Contains(c.GetType().Name + "." + parts[0])))
			throw new ArgumentException(parts[0] + " is delivered by the store or the game's timer, not a message the phone sends");
		// An empty field comes back as an empty text.
		go.SendMessage(parts[0], parts.Length > 1 ? parts[1] : "");
	}

	/// <summary>The phone installs an app while the game is in the background (INSTALLED_PACKAGES gains it).</summary>
	static void Install(string package)
	{
		string installed = Environment.GetEnvironmentVariable("INSTALLED_PACKAGES");
		// Packages are kept as a comma-separated list. The first install sets the variable to the
		// package name alone.
		Environment.SetEnvironmentVariable("INSTALLED_PACKAGES", string.IsNullOrEmpty(installed) ? package : installed + "," + package);
	}
}
