// Stand-in for the Unity engine's small services: Screen, SleepTimeout, Time, Random (seedable), Mathf, Debug
// (prints the line), Application.Quit (ends the host's loop), PlayerPrefs (kept in a file beside the program, so a
// setting saved in one run is read at the next start) and Resources.Load (reads Resources/<path>.* beside the program).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Screen
	{
		/// <summary>
		/// Settable in this stub; in Unity Screen.width and height are read-only.
		/// </summary>
		public static int width { get; set; } = 480;
		public static int height { get; set; } = 800;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Time
	{
		public static float time
		{
			get { return (float)Engine.time; }
		}

		public static float timeScale { get; set; } = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set { generator = new System.Random(value); }
		}

		// max excluded
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}

		// max included
		public static float Range(float min, float max)
		{
			return min + (max - min) * (generator.Next(0, 1 << 24) / (float)((1 << 24) - 1));
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		static string file
		{
			get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0)
						prefs[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
				}
			}
			return prefs;
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs)
				lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
			// Written to the file on every SetInt here; Unity keeps changes in memory until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			return null;
		}
	}
}
