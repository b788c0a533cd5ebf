// Stand-in for the Unity 4 engine (UnityEngine): time, input, screen, application, saved
// preferences, resources, the web, the log and the device's parts. The host sets what the player
// or the phone would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		/// <summary>
		/// Plain fields that only the host advances each frame, unlike Unity's read-only properties
		/// driven by the engine.
		/// </summary>
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		/// <summary>Names of the keys pressed down in this frame.</summary>
		public static HashSet<string> wcisniete = new HashSet<string>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(string name) { return wcisniete.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
	}

	public static class Screen {
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public enum SystemLanguage { English, Polish, Russian, German, French, Spanish, Italian, Dutch, Portuguese, Czech, Chinese, Japanese, Unknown }

	public static class Application {
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string dataPath = ".";
		public static string persistentDataPath = ".";
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		/// <summary>The level asked for by LoadLevel (a name or a number); the host loads it at the
		/// end of the frame.</summary>
		public static object doWczytania;
		public static int loadedLevel;
		public static string loadedLevelName = string.Empty;

		public static void LoadLevel(string name) { doWczytania = name; Engine.Loguj("LoadLevel " + name); }
		public static void LoadLevel(int index) { doWczytania = index; Engine.Loguj("LoadLevel " + index); }
		/// <summary>
		/// OpenURL opens nothing and Quit does not end the program; both only log, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Engine.Loguj("OpenURL " + url); }
		public static void Quit() { Engine.Loguj("Quit"); }
		/// <summary>Writes a blank PNG file under persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename) {
			string sciezka = Path.Combine(persistentDataPath, filename);
			File.WriteAllBytes(sciezka, Texture2D.PustyPng);
			Engine.Loguj("screenshot " + sciezka);
		}
	}

	/// <summary>Kept in the JSON file that plik names, written on every change.</summary>
	public static class PlayerPrefs {
		class Dane {
			public Dictionary<string, float> f { get; set; } = new Dictionary<string, float>();
			/// <summary>
			/// Floats, ints and strings are kept in separate maps, so one key can hold all three at
			/// once, whereas Unity keeps a single value per key.
			/// </summary>
			public Dictionary<string, int> i { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> s { get; set; } = new Dictionary<string, string>();
		}
		static Dane dane = new Dane();
		static string sciezka;
		public static string plik {
			get { return sciezka; }
			set { sciezka = value; dane = value != null && File.Exists(value) ? JsonSerializer.Deserialize<Dane>(File.ReadAllText(value)) : new Dane(); }
		}
		static void Zapisz() { if (sciezka != null) File.WriteAllText(sciezka, JsonSerializer.Serialize(dane)); }

		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return dane.f.TryGetValue(key, out float v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return dane.i.TryGetValue(key, out int v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return dane.s.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetFloat(string key, float value) { dane.f[key] = value; Zapisz(); }
		public static void SetInt(string key, int value) { dane.i[key] = value; Zapisz(); }
		public static void SetString(string key, string value) { dane.s[key] = value; Zapisz(); }
		public static IEnumerable<string> Wypisz() {
			return dane.f.Select(p => p.Key + " = " + p.Value).Concat(dane.i.Select(p => p.Key + " = " + p.Value)).Concat(dane.s.Select(p => p.Key + " = \"" + p.Value + "\"")).OrderBy(x => x, StringComparer.Ordinal);
		}
	}

	/// <summary>Prefabs and textures that the host registers by path; any other sound, texture or
	/// font gives a blank placeholder named after its path.</summary>
	public static class Resources {
		static readonly List<KeyValuePair<string, Object>> zasoby = new List<KeyValuePair<string, Object>>();
		static readonly Dictionary<string, Object> zastepcze = new Dictionary<string, Object>();

		/// <summary>Registers an asset; a game object stops being part of the scene.</summary>
		public static T Register<T>(string path, T asset) where T : Object {
			if (asset is GameObject g) { g.wScenie = false; Engine.Obiekty.Remove(g); }
			zasoby.Add(new KeyValuePair<string, Object>(path, asset));
			return asset;
		}
		public static Object Load(string path) { return zasoby.FirstOrDefault(p => p.Key == path).Value; }
		public static Object Load(string path, Type systemTypeInstance) {
			Object o = Load(path);
			if (o != null && systemTypeInstance.IsInstanceOfType(o)) return o;
			string klucz = systemTypeInstance.Name + ":" + path;
			if (!zastepcze.TryGetValue(klucz, out o)) {
				if (typeof(Texture).IsAssignableFrom(systemTypeInstance)) o = new Texture2D(1, 1);
				else if (systemTypeInstance == typeof(AudioClip)) o = new AudioClip();
				else if (systemTypeInstance == typeof(Font)) o = new Font();
				else return null;
				o.name = path.Substring(path.LastIndexOf('/') + 1);
				zastepcze[klucz] = o;
			}
			return o;
		}
		public static Object[] LoadAll(string path) {
			return zasoby.Where(p => p.Key.StartsWith(path + "/") && p.Key.IndexOf('/', path.Length + 1) < 0).Select(p => p.Value).ToArray();
		}
	}

	public static class Debug {
		public static void Log(object message) { Engine.Loguj("Debug.Log " + message); }
	}

	public static class SystemInfo {
		public static string deviceName = "Host";
		public static string deviceUniqueIdentifier = "host-device-0001";
	}

	public static class Handheld {
		/// <summary>
		/// Empty bodies: no spinner is shown, unlike on a real handheld.
		/// </summary>
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
		public static void Vibrate() { Engine.Loguj("vibrate"); }
	}

	/// <summary>http:// through a real HTTP GET (HttpClient.DefaultProxy applies), file:// and
	/// jar:file://PATH!/assets/X from disk. The request is done before the constructor returns.</summary>
	public class WWW {
		static HttpClient klient;
		byte[] dane;
		public readonly string url;
		public string error;
		public bool isDone { get { return true; } }
		public byte[] bytes { get { return dane ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// Each read makes a new blank 1×1 texture named after the last part of the URL. The
		/// downloaded bytes are never decoded into it, as Unity would do.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(1, 1) { name = url.Substring(url.LastIndexOf('/') + 1) }; } }

		public WWW(string url) {
			this.url = url;
			try {
				if (url.StartsWith("http://") || url.StartsWith("https://")) {
					Engine.Loguj("WWW " + url);
					if (klient == null) klient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
					using HttpResponseMessage odp = klient.Send(new HttpRequestMessage(HttpMethod.Get, url));
					using MemoryStream m = new MemoryStream();
					odp.Content.ReadAsStream().CopyTo(m);
					dane = m.ToArray();
					if (!odp.IsSuccessStatusCode) error = (int)odp.StatusCode + " " + odp.ReasonPhrase;
				} else {
					string sciezka = Uri.UnescapeDataString(url.Replace("jar:file://", "").Replace("file://", ""));
					int wJar = sciezka.IndexOf("!/");
					if (wJar >= 0) sciezka = Path.Combine(sciezka.Substring(0, wJar), sciezka.Substring(wJar + 2));
					dane = File.ReadAllBytes(sciezka);
				}
			} catch (Exception e) {
				dane = null;
				error = e.Message;
			}
		}
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	/// <summary>The device's Java side, plain: the activity gives a vibrator that logs, and answers
	/// permission checks from zezwolenia.</summary>
	public class AndroidJavaObject {
		public static HashSet<string> zezwolenia = new HashSet<string> { "android.permission.CAMERA", "android.permission.WRITE_EXTERNAL_STORAGE" };
		readonly string klasa;
		public AndroidJavaObject(string className, params object[] args) { klasa = className; }
		public T GetStatic<T>(string fieldName) {
			// Gives an activity object only for currentActivity and null for any other field.
			// Call<T> gives default(T) for any method other than the two it handles, so no Java
			// code runs.
			return (T)(object)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : null);
		}
		public T Call<T>(string methodName, params object[] args) {
			if (methodName == "getSystemService" && (string)args[0] == "vibrator") return (T)(object)new AndroidJavaObject("android.os.Vibrator");
			if (methodName == "checkSelfPermission") return (T)(object)(zezwolenia.Contains((string)args[0]) ? 0 : -1);
			return default(T);
		}
		public void Call(string methodName, params object[] args) {
			if (klasa == "android.os.Vibrator" && methodName == "vibrate") Engine.Loguj("vibrate " + args[0] + " ms");
		}
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}

	public struct WebCamDevice {
		public string name;
		public bool isFrontFacing;
	}
	/// <summary>One front camera; the picture is blank.</summary>
	public class WebCamTexture : Texture {
		/// <summary>
		/// Always lists one front camera, whatever the device has.
		/// </summary>
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Front Camera", isFrontFacing = true } }; } }
		public bool isPlaying;
		public WebCamTexture() { }
		public WebCamTexture(string deviceName) { name = deviceName; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}
}
