// Stand-in for Unity's engine API: touches and axes as the start sets them, a 1280 x 720 screen
// and a fixed 30 frames a second.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Length; } }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public class Screen
	{
		public const int width = 1280;
		public const int height = 720;
	}

	public class Time
	{
		public const float deltaTime = 1f / 30;
	}
}
