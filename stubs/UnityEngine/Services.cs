// Plain stand-in for the Unity engine, not the engine itself: time, input, screen, application, saved values, resources, the log and layers.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>The host fills buttonsDown, axes and mousePosition for each frame; "mouse 0" is the left button.</summary>
	public static class Input
	{
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static bool GetButtonDown(string buttonName)
		{
			return buttonsDown.Contains(buttonName);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown.Contains("mouse " + button);
		}
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static bool showCursor = true;
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Application
	{
		/// <summary>The folder the game's data ships in: beside the binaries.</summary>
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		/// <summary>The scene registered under this name replaces the current one at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextScene = name;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>An asset of the type for a file of that name under dataPath/Resources, or null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(Application.dataPath, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
				return null;
			Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(builtIn, layerName);
		}
	}
}
