// Missing art and unassigned inspector references: after a scene's builder ran, every public
// UnityEngine.Object field that a game script left unassigned gets a blank placeholder object named
// "Type.field", as a scene would hold some object there. Null arrays become empty arrays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Placeholders
{
	public static void Fill(List<GameObject> created)
	{
		foreach (var c in created.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
		{
			var type = c.GetType();
			if (type.Namespace != null && type.Namespace.StartsWith("UnityEngine")) continue;
			for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && f.GetCustomAttribute<HideInInspector>() == null) FillField(c, f, type.Name + "." + f.Name);
		}
	}

	static void FillField(MonoBehaviour c, FieldInfo f, string name)
	{
		var ft = f.FieldType;
		object value = f.GetValue(c);
		if (ft == typeof(string) && value == null) f.SetValue(c, "");
		else if (ft.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(ft.GetElementType()))
		{
			var a = (Array)value ?? Array.CreateInstance(ft.GetElementType(), 0);
			for (int i = 0; i < a.Length; i++)
				if ((a.GetValue(i) as UnityEngine.Object) == null) a.SetValue(Blank(ft.GetElementType(), name + "[" + i + "]"), i);
			f.SetValue(c, a);
		}
		else if (ft.IsArray && value == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
		else if (typeof(UnityEngine.Object).IsAssignableFrom(ft) && (value as UnityEngine.Object) == null)
			f.SetValue(c, Blank(ft, name));
	}

	static object Blank(Type type, string name)
	{
		if (type == typeof(GameObject)) return new GameObject(name);
		if (type == typeof(Transform)) return new GameObject(name).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			// A game script is never faked: its own logic would run. Only engine parts are blank.
			if (type.Namespace == null || !type.Namespace.StartsWith("UnityEngine")) return null;
			return new GameObject(name).AddComponent(type);
		}
		var o = (UnityEngine.Object)Activator.CreateInstance(type, true);
		o.name = name;
		return o;
	}
}
