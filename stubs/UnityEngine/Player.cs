// Stand-in for Unity's player services: PlayerPrefs (saved to a text file), Application, Debug,
// Resources, WWW (a real HTTP GET), Input (set by the host), audio, SceneManager and the small
// asset and component types the scripts name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>Saved to the file named by PLAYERPREFS_PATH (default playerprefs.txt), on every change.</summary>
	public static partial class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string PathNow { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != PathNow)
				{
					loadedFrom = PathNow;
					values = new Dictionary<string, string>();
					if (File.Exists(loadedFrom))
						foreach (var line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}
		public static void Save()
		{
			File.WriteAllLines(PathNow, Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		public static IEnumerable<KeyValuePair<string, string>> All() { return Values.OrderBy(p => p.Key, StringComparer.Ordinal); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string s; int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			string s; float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static partial class Application
	{
		public static string identifier = "com.example.motorbikeracing";
		public static string productName = "Motorbike Racing";
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isQuitRequested;
		/// <summary>From the setting INTERNET_REACHABILITY: "none" is offline, anything else online.</summary>
		public static NetworkReachability internetReachability
		{
			get
			{
				return (Environment.GetEnvironmentVariable("INTERNET_REACHABILITY") ?? "").ToLowerInvariant() == "none"
					? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			}
		}
		public static void OpenURL(string url) { SceneRunner.Print("[url] " + url); }
		public static void Quit() { isQuitRequested = true; SceneRunner.Print("[app] quit"); }
		public static void LoadLevel(string name) { SceneRunner.RequestLoad(name); }
		public static string loadedLevelName { get { return SceneRunner.ActiveScene; } }
	}

	public static partial class Debug
	{
		public static void Log(object message) { SceneRunner.Print("" + message); }
		public static void LogWarning(object message) { SceneRunner.Print("" + message); }
		public static void LogError(object message) { SceneRunner.Print("" + message); }
	}

	public partial class TextAsset : Object
	{
		public string text = "";
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
	}

	public static partial class Resources
	{
		/// <summary>Reads Resources/&lt;path&gt;.* beside the game assembly as a TextAsset.</summary>
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string full = Path.Combine(dir, path);
			string file = Directory.Exists(Path.GetDirectoryName(full))
				? Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	/// <summary>A real HTTP GET with a short time-out; honours HTTP_PROXY / http_proxy as set now.</summary>
	public partial class WWW : IDisposable
	{
		readonly System.Threading.Tasks.Task<HttpResponseMessage> request;
		readonly HttpClient client;
		public string url, text = "", error;
		public bool isDone;

		public WWW(string url)
		{
			this.url = url;
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler();
			if (!string.IsNullOrEmpty(proxy)) handler.Proxy = new WebProxy(proxy);
			else handler.UseProxy = false;
			client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(3) };
			try { request = client.GetAsync(url); }
			catch (Exception ex) { error = ex.Message; isDone = true; }
		}

		internal void WaitDone()
		{
			if (isDone) return;
			try
			{
				var response = request.GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception ex) { error = ex.GetBaseException().Message; }
			isDone = true;
		}
		public byte[] bytes { get { WaitDone(); return System.Text.Encoding.UTF8.GetBytes(text); } }
		public void Dispose() { client.Dispose(); }
	}

	/// <summary>Touch and tilt input, set by the host's input command.</summary>
	public static partial class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = Mathf.Clamp(value, -1f, 1f); }
		public static void SetAcceleration(Vector3 value) { acceleration = value; }
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static void SetKeyDown(KeyCode key, bool down) { if (down) keysDown.Add(key); else keysDown.Remove(key); }
		internal static void Reset() { axes.Clear(); keysDown.Clear(); acceleration = Vector3.zero; }
	}

	public enum KeyCode { Escape = 27 }

	public partial class AudioSource : Behaviour
	{
		float volumeValue = 1f;
		public bool loop, mute, playOnAwake;
		public float volume { get { return volumeValue; } set { volumeValue = Mathf.Clamp01(value); } }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public static partial class AudioListener
	{
		public static bool pause;
		public static float volume = 1f;
	}

	public partial class Collider : Component
	{
		public bool isTrigger, enabled = true;
	}
	public partial class BoxCollider : Collider { }
	public partial class Canvas : Behaviour { }
	public partial class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
	public partial class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public partial class Sprite : Object { }
	public partial class Texture : Object { }
	public partial class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public partial class PhysicMaterial : Object { }

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }
	public static partial class SceneManager
	{
		/// <summary>Loads at the end of the current frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) { SceneRunner.RequestLoad(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = SceneRunner.ActiveScene }; }
	}
}

namespace UnityEngine.Events { }
namespace UnityEngine.EventSystems { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
namespace UnityEngine.SocialPlatforms { }
