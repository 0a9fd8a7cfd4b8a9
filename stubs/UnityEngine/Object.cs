// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): Unity's "destroyed object equals null", components on game objects, the
// lifecycle messages called by name, Invoke and coroutines. The frame loop lives in SceneRunner.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		internal bool __destroyed;
		string __name;

		public virtual string name { get { return __name; } set { __name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.__destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object x ? this == x : (o == null && __destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			if (!IsNull(o)) o.DestroyNow();
		}
		public static void Destroy(Object o, float t) { Destroy(o); }
		internal virtual void DestroyNow() { __destroyed = true; }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject;
			if (go == null && o is Component) go = ((Component)o).gameObject;
			if (go != null) go.transform.root.gameObject.__keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return SceneRunner.SceneObjects().Where(g => g.activeInHierarchy).Cast<T>().ToArray();
			return SceneRunner.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.__components).OfType<T>().Where(c => !IsNull(c)).ToArray();
		}

		public static Object Instantiate(Object original) { return SceneRunner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return SceneRunner.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)SceneRunner.Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)SceneRunner.Clone(original, position, rotation); }
	}

	public sealed partial class GameObject : Object
	{
		internal List<Component> __components = new List<Component>();
		internal bool __active = true;
		internal bool __keep;
		internal bool __prefab;
		readonly Transform __transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("GameObject") { }
		public GameObject(string name)
		{
			this.name = name;
			__transform = new Transform();
			__transform.gameObject = this;
			__components.Add(__transform);
			SceneRunner.Track(this);
		}

		public Transform transform { get { return __transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return __active; } }
		public bool activeInHierarchy
		{
			get { return __active && !__destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (__active == value) return;
			var tree = transform.Subtree().Select(t => t.gameObject).ToList();
			var before = tree.Select(g => g.activeInHierarchy).ToList();
			__active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (now == before[i]) continue;
				foreach (var c in tree[i].__components.ToList())
				{
					if (now) SceneRunner.Activate(c);
					else SceneRunner.Deactivate(c);
				}
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			__components.Add(c);
			SceneRunner.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return __components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.__destroyed); }
		public T[] GetComponents<T>() { return __components.Where(c => c is T && !c.__destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return transform.Subtree().Where(t => includeInactive || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.GetComponents<T>()).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var mb in __components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.__destroyed) continue;
				var m = SceneRunner.FindMethod(mb.GetType(), methodName, value == null ? -1 : 1);
				if (m == null) continue;
				received = true;
				var ps = m.GetParameters();
				SceneRunner.Call(mb, m, ps.Length == 0 ? null : new object[] { SceneRunner.Convert(value, ps[0].ParameterType) });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			return SceneRunner.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag)
		{
			return SceneRunner.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

		internal override void DestroyNow()
		{
			if (__destroyed) return;
			foreach (var t in transform.Subtree().Reverse().ToList())
			{
				foreach (var c in t.gameObject.__components.ToList()) SceneRunner.Remove(c);
				t.gameObject.__destroyed = true;
			}
			if (transform.parent != null) transform.parent.__children.Remove(transform);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public partial class Component : Object
	{
		GameObject __go;
		public GameObject gameObject { get { return __go; } internal set { __go = value; } }
		public Transform transform { get { return __go.transform; } }
		public string tag { get { return __go.tag; } set { __go.tag = value; } }
		public override string name { get { return __go.name; } set { __go.name = value; } }
		public T GetComponent<T>() { return __go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return __go.GetComponent(type); }
		public T[] GetComponents<T>() { return __go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return __go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return __go.GetComponentsInChildren<T>(includeInactive); }
		public bool CompareTag(string t) { return __go.tag == t; }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { __go.SendMessage(methodName, value, options); }
		internal override void DestroyNow()
		{
			if (this is Transform) { __go.DestroyNow(); return; }
			SceneRunner.Remove(this);
		}
	}

	public partial class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool __awoken, __started, __enableNotified;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (value) SceneRunner.Activate(this);
				else SceneRunner.NotifyDisable(this);
			}
		}
		public bool isActiveAndEnabled { get { return enabledFlag && gameObject.activeInHierarchy; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { SceneRunner.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { SceneRunner.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { SceneRunner.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { SceneRunner.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return SceneRunner.IsInvoking(this, methodName); }
		public Coroutine StartCoroutine(IEnumerator routine) { return SceneRunner.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = SceneRunner.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopAllCoroutines() { SceneRunner.StopCoroutines(this); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float waitUntil;
		internal Coroutine waitFor;
		internal int stepFrame;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public enum Space { World, Self }

	public partial class Transform : Component, IEnumerable
	{
		internal Transform __parent;
		internal List<Transform> __children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return __parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (__parent != null) __parent.__children.Remove(this);
			__parent = p;
			if (p != null) p.__children.Add(this);
			if (worldPositionStays) position = world;
		}
		public Vector3 position
		{
			get { return __parent == null ? localPosition : __parent.position + localPosition; }
			set { localPosition = __parent == null ? value : value - __parent.position; }
		}
		public Quaternion rotation
		{
			get { return __parent == null ? localRotation : __parent.rotation * localRotation; }
			set { localRotation = __parent == null ? value : Quaternion.Inverse(__parent.rotation) * value; }
		}
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return __parent == null ? this : __parent.root; } }
		public int childCount { get { return __children.Count; } }
		public Transform GetChild(int index) { return __children[index]; }
		public Transform Find(string n) { return __children.FirstOrDefault(c => c.name == n); }
		public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.__parent) if (t == p) return true; return false; }
		public IEnumerator GetEnumerator() { return __children.ToList().GetEnumerator(); }
		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (var c in __children.ToList())
				foreach (var t in c.Subtree()) yield return t;
		}
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
