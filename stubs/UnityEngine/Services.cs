// Stand-in for Unity's engine services the game's scripts call: Time, Input, Application, PlayerPrefs (kept in
// memory, written to a file on Save), Resources (the copied Resources/ folder), Debug, and the attributes.
// Not the Unity engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledDelta, scaledTime, unscaledTime;
		internal static float sinceLevelLoad;
		internal static bool inFixedStep;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = Engine.FrameTime;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : scaledDelta; } }
		/// <summary>
		/// Gives the scaled time even inside a fixed step; Unity returns fixedTime there.
		/// </summary>
		public static float time { get { return scaledTime; } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return sinceLevelLoad; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame(float frame)
		{
			frameCount++;
			scaledDelta = frame * timeScale;
			scaledTime += scaledDelta;
			sinceLevelLoad += scaledDelta;
			unscaledTime += frame;
		}
		internal static void Reset()
		{
			scaledDelta = scaledTime = unscaledTime = sinceLevelLoad = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	/// <summary>
	/// Only these keys exist, and their numbers differ from Unity's, where Escape is 27 and Space
	/// is 32.
	/// </summary>
	public enum KeyCode { None, Escape, Space, W, A, S, D }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }

		// The host's key press: down and held for the next frame, up the frame after.
		public static void Press(KeyCode k) { down.Add(k); held.Add(k); }
		internal static void EndFrame()
		{
			up.Clear();
			foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
			down.Clear();
		}
		internal static void Reset() { down.Clear(); held.Clear(); up.Clear(); acceleration = Vector3.zero; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 2048;
		public static int graphicsMemorySize = 512;
		public static bool supportsImageEffects = true;
	}

	public sealed class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get { return Engine.SceneName; } }
		public static Action QuitHandler = () => Engine.Log("application: quit");
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevelAsync(name); }
		// As Unity does on quitting, the PlayerPrefs are written first.
		public static void Quit() { PlayerPrefs.Save(); QuitHandler(); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Log("error: " + message); }
		public static void LogWarning(object message) { Engine.Log("warning: " + message); }
	}

	// Kept in memory; Save() writes the file named by PLAYERPREFS_FILE (else playerprefs.txt in the working folder).
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
		static string Key(string key) { if (key == null) throw new ArgumentNullException("key"); return key; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			// Every value is stored as text, so a number saved with SetString is read back here.
			// Unity keeps the stored type and gives the default for a key of another type.
			return Values.TryGetValue(Key(key), out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(Key(key), out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(Key(key), out string v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[Key(key)] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[Key(key)] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[Key(key)] = value ?? ""; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + Escape(kv.Value)));
		}
		internal static void Reload() { values = null; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	// Loads from the Resources/ folder copied beside the program: a .prefab is a template GameObject, a .txt a
	// TextAsset, and an art file a blank placeholder asset of its kind. No file gives null, as in Unity.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly Dictionary<string, Type> art = new Dictionary<string, Type>
		{
			{ ".png", typeof(Texture2D) }, { ".jpg", typeof(Texture2D) }, { ".tga", typeof(Texture2D) }, { ".psd", typeof(Texture2D) },
			{ ".exr", typeof(Texture2D) }, { ".mat", typeof(Material) }, { ".asset", typeof(LightProbes) },
			{ ".wav", typeof(AudioClip) }, { ".ogg", typeof(AudioClip) }, { ".mp3", typeof(AudioClip) }, { ".shader", typeof(Shader) },
		};

		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out Object cached) && cached != null) return cached;
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir)
				? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)).OrderBy(f => f).FirstOrDefault()
				: null;
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			Object asset;
			if (ext == ".prefab") asset = Prefab.Template(File.ReadAllText(file), Path.GetFileName(path));
			else if (art.TryGetValue(ext, out Type type)) asset = (Object)Activator.CreateInstance(type, true);
			else asset = new TextAsset { text = File.ReadAllText(file) };
			asset.name = Path.GetFileName(path);
			return cache[path] = asset;
		}

		/// <summary>
		/// Does nothing, and the cache keeps the asset; Unity frees it from memory.
		/// </summary>
		public static void UnloadAsset(Object asset) { }
		/// <summary>
		/// Frees nothing and reports itself done at once; Unity unloads the assets that are no
		/// longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1f, isDone = true }; }
	}

	public enum HideFlags { None = 0, HideAndDontSave = 61 }
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
		public string oldName { get; }
	}
}

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}

// The scripts name this namespace (using UnityEngine.UI) without using a type from it.
namespace UnityEngine.UI
{
	internal static class Namespace { }
}
