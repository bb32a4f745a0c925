// Stand-in for the Unity engine: Time, Input, Application, Screen, Resources, Debug and the quality
// settings, as the host's frames and commands drive them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount;
	}

	public enum KeyCode { None, Escape, LeftControl, RightControl, Minus, Equals, Plus }

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static Vector3 acceleration;
		/// <summary>Where the screen is touched, in pixels; set by the host.</summary>
		public static Vector3 mousePosition;

		/// <summary>Host: the key is down in the coming frame.</summary>
		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }

		/// <summary>Host: the button (or key) is held until Release.</summary>
		public static void Hold(string button) { if (buttons.Add(button)) buttonsDown.Add(button); }

		public static void Release(string button) { buttons.Remove(button); }

		internal static void EndFrame() { held.Clear(); down.Clear(); buttonsDown.Clear(); }

		public static bool GetKey(KeyCode key) { return held.Contains(key) || buttons.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key) || buttonsDown.Contains(key.ToString()); }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		/// <summary>Mouse button 0, 1 or 2 went down this frame: the host holds "Mouse0" and so on.</summary>
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains("Mouse" + button); }
		/// <summary>No keyboard or joystick axis on the device.</summary>
		public static float GetAxis(string axisName) { return 0; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;

		/// <summary>Set by the host from its --data argument.</summary>
		public static string persistentDataPath = "save";

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void LoadLevel(int index) { Engine.RequestLoad(Engine.BuildOrder[index]); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
		public static int sleepTimeout = SleepTimeout.SystemSetting;

		static int pendingWidth, pendingHeight;

		/// <summary>As on a device, the switch takes effect when the current frame is finished.</summary>
		public static void SetResolution(int w, int h, bool fullscreen, int preferredRefreshRate)
		{
			pendingWidth = w;
			pendingHeight = h;
		}

		internal static void EndFrame()
		{
			if (pendingWidth == 0) return;
			width = pendingWidth;
			height = pendingHeight;
			pendingWidth = 0;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

		/// <summary>Folder of the shipped text resources.</summary>
		public static string folder = "Resources";

		/// <summary>Host: a prefab that Load returns under this path.</summary>
		public static void Register(string path, Object asset) { registered[path] = asset; }

		public static Object Load(string path)
		{
			Object asset;
			if (registered.TryGetValue(path, out asset)) return asset;
			foreach (string file in new[] { path, path + ".txt", path + ".json", path + ".xml" })
			{
				string full = Path.Combine(folder, file);
				if (File.Exists(full)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(full) };
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		static QualityLevel level = QualityLevel.Fantastic;

		/// <summary>Reports each change, which a player would see in the rendering.</summary>
		public static QualityLevel currentLevel
		{
			get { return level; }
			set { level = value; Debug.Log("Quality: " + value); }
		}
	}

	public static class Shader
	{
		public static int globalMaximumLOD = 600;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

}
