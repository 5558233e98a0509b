// Stand-in for Unity's engine API: immediate-mode GUI, Texture and GUIStyle. Nothing is drawn:
// each control is written into a list that the start prints, and a button is pressed when the
// tap that the start handed in for this frame lies inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class GUIStyle
	{
	}

	public class GUI
	{
		// The frame's tap, from the top left, or null; and the controls of the last OnGUI pass.
		public static Vector2? tap;
		public static List<string> drawn = new List<string>();

		public static bool Button(Rect position, Texture image)
		{
			return Control("Button", position, NameOf(image));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Control("Button", position, text);
		}

		public static bool RepeatButton(Rect position, Texture image)
		{
			return Control("RepeatButton", position, NameOf(image));
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			return Control("RepeatButton", position, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Control("DrawTexture", position, NameOf(image));
		}

		static bool Control(string kind, Rect position, string content)
		{
			drawn.Add(kind + " " + position + " " + content);
			return tap.HasValue && position.Contains(tap.Value);
		}

		static string NameOf(Texture image)
		{
			return image == null ? "no texture" : image.name;
		}
	}
}
