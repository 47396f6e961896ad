// Stand-in for the Unity engine: services (Debug, PlayerPrefs, Application, WWW, Resources,
// SceneManager, JsonUtility, UnityEvent).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {

	/// <summary>Writes to standard error, so that standard output stays the screen.</summary>
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key, string default_value = "") {
			object value;
			return prefs.TryGetValue(key, out value) && value is string s ? s : default_value;
		}

		public static int GetInt(string key, int default_value = 0) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int i ? i : default_value;
		}

		public static void SetString(string key, string value) {
			prefs[key] = value;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static void DeleteAll() {
			prefs.Clear();
		}
	}

	public static class Application {
		/// <summary>The device's browser: the address is recorded and printed.</summary>
		public static void OpenURL(string url) {
			EngineHost.opened_urls.Add(url);
			Console.WriteLine("[browser] " + url);
		}
	}

	public class WWWForm {
	}

	/// <summary>file:// is read from disk; http(s) goes through HttpClient.</summary>
	public class WWW {
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> task;

		public WWW(string url) : this(url, null) {
		}

		public WWW(string url, WWWForm form) {
			if (url.StartsWith("file://")) {
				task = Task.FromResult(0).ContinueWith(_ => File.ReadAllText(new Uri(url).LocalPath), TaskContinuationOptions.ExecuteSynchronously);
			} else if (form != null) {
				// The form argument only selects a POST; its contents are never sent and an empty
				// form body is posted, unlike Unity's WWW, which sends the fields of the WWWForm.
				task = client.PostAsync(url, new FormUrlEncodedContent(new Dictionary<string, string>())).ContinueWith(r => r.Result.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result);
			} else {
				task = client.GetStringAsync(url);
			}
		}

		public bool isDone {
			get { return task.IsCompleted; }
		}

		public string text {
			get { return task.IsCompletedSuccessfully ? task.Result : string.Empty; }
		}

		public string error {
			get { return task.IsFaulted ? task.Exception.GetBaseException().Message : null; }
		}
	}

	public class TextAsset : Object {
		public string text { get; private set; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	/// <summary>Reads the Resources folder copied beside the program.</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Only TextAsset can be loaded here, so any other type gives null even when a matching
			// file exists, unlike Unity, which also loads prefabs, textures, sprites and other
			// assets.
			if (file == null || typeof(T) != typeof(TextAsset)) {
				return null;
			}
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } as T;
		}
	}

	/// <summary>
	/// Fills public and [SerializeField] fields from JSON, as the engine fills a component with its
	/// scene-serialised settings; FillDefaults gives unset serialised fields the engine's defaults.
	/// </summary>
	public static class JsonUtility {
		public static void FromJsonOverwrite(string json, object target) {
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				Fill(target, doc.RootElement);
			}
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type) {
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly) {
						yield return f;
					}
				}
			}
		}

		static bool IsSerializableClass(Type t) {
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
				&& !t.IsGenericType && t != typeof(string);
		}

		internal static void FillDefaults(object target, int depth) {
			if (depth > 7) {
				return;
			}
			foreach (FieldInfo f in SerializedFields(target.GetType())) {
				if (f.GetValue(target) != null) {
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(string)) {
					f.SetValue(target, string.Empty);
				} else if (t.IsArray) {
					f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				} else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
					f.SetValue(target, Activator.CreateInstance(t));
				} else if (IsSerializableClass(t)) {
					object value = Activator.CreateInstance(t, true);
					FillDefaults(value, depth + 1);
					f.SetValue(target, value);
				}
			}
		}

		static void Fill(object target, JsonElement json) {
			foreach (FieldInfo f in SerializedFields(target.GetType())) {
				JsonElement value;
				if (json.TryGetProperty(f.Name, out value)) {
					f.SetValue(target, Convert(value, f.FieldType, f.GetValue(target)));
				}
			}
		}

		static object Convert(JsonElement json, Type t, object existing) {
			if (t == typeof(string)) return json.GetString();
			if (t == typeof(int)) return json.GetInt32();
			if (t == typeof(float)) return json.GetSingle();
			if (t == typeof(bool)) return json.GetBoolean();
			if (t.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(t, json.GetString()) : Enum.ToObject(t, json.GetInt32());
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				Type item = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
				foreach (JsonElement e in json.EnumerateArray()) {
					list.Add(Convert(e, item, null));
				}
				if (!t.IsArray) return list;
				Array array = Array.CreateInstance(item, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			object target = existing ?? Activator.CreateInstance(t, true);
			if (t.IsValueType) {
				// Vector2, Vector3, Color and other structs: their public fields by name.
				foreach (FieldInfo f in t.GetFields()) {
					JsonElement value;
					if (json.TryGetProperty(f.Name, out value)) {
						f.SetValue(target, Convert(value, f.FieldType, null));
					}
				}
				return target;
			}
			Fill(target, json);
			return target;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	/// <summary>Records the scene asked for; the host loads it.</summary>
	public static class SceneManager {
		public static void LoadScene(string scene_name) {
			EngineHost.requested_scene = scene_name;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = EngineHost.active_scene };
		}
	}
}

namespace UnityEngine.Events {

	public delegate void UnityAction();

	[Serializable]
	public class UnityEvent {
		readonly List<UnityAction> calls = new List<UnityAction>();

		public void AddListener(UnityAction call) {
			calls.Add(call);
		}

		public void Invoke() {
			foreach (UnityAction call in calls.ToArray()) {
				call();
			}
		}
	}
}
