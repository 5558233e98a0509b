// Stand-in for Unity's engine API: scene loading, saved preferences kept in memory for the run,
// quality levels, Debug.Log and ExecuteInEditMode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Application
	{
		public static int loadedLevel;
		public static int targetFrameRate;
		// False in the editor, where ExecuteInEditMode scripts run too.
		public static bool isPlaying;
		// Asked for by LoadLevel, or -1; the start loads it at the end of the frame.
		public static int levelToLoad = -1;

		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}
	}

	public class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public class QualitySettings
	{
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		private static int level;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
