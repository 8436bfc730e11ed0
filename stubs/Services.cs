// Stand-in for the engine's services the scripts call: Time, Input, PlayerPrefs (kept in a file),
// Application (scene loads through Engine; no store, browser or renderer), Screen, Debug and the
// script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		// deltaTime and time follow timeScale: 0 stops the game's clock.
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode { C, Escape, Return, LeftArrow, RightArrow }

	public static class Input
	{
		// Set by the host for one frame.
		public static KeyCode? key;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown(KeyCode k)
		{
			return key == k;
		}

		public static float GetAxis(string axisName)
		{
			return axes.GetValueOrDefault(axisName);
		}
	}

	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> prefs = new Dictionary<string, string>();

		// For the host: the file the prefs live in, as a device keeps them.
		public static void Open(string file)
		{
			path = file;
			prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key)
		{
			int value;
			int.TryParse(GetString(key), out value);
			return value;
		}

		public static string GetString(string key)
		{
			return prefs.GetValueOrDefault(key, "");
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			if (path != null)
				File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quit;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes[loadedLevel]; } }

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Array.IndexOf(Engine.scenes, name));
		}

		public static void Quit()
		{
			quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}

		// No renderer: writes a blank placeholder under that name.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, new byte[0]);
			Console.WriteLine("screenshot " + filename + " at " + superSize + "x");
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		static string last;

		// A run of the same message prints once, as the scripts log every frame.
		public static void Log(object message)
		{
			string text = "" + message;
			if (text != last)
				Console.WriteLine(text);
			last = text;
		}
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
