// Stand-in for the game engine's immediate-mode GUI (namespace UnityEngine), which can't be had here.
// Nothing is drawn: each call made during OnGUI is recorded in GUI.drawn for the host to show, and the
// first Button drawn with the text the host clicks answers true on that frame: one click, one button.
using System.Collections.Generic;

namespace UnityEngine
{
	public record Drawn(string kind, Rect rect, string text, Texture texture);

	public static class GUI
	{
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current = standard;
		public static readonly List<Drawn> drawn = new List<Drawn>();
		internal static string clicked;

		public static GUISkin skin
		{
			get => current;
			set => current = value ?? standard;
		}

		public static void Label(Rect position, string text) => drawn.Add(new Drawn("label", position, text, null));
		public static void Label(Rect position, Texture image) => drawn.Add(new Drawn("label", position, null, image));
		public static void Box(Rect position, string text) => drawn.Add(new Drawn("box", position, text, null));
		public static void DrawTexture(Rect position, Texture image) => drawn.Add(new Drawn("texture", position, null, image));

		public static bool Button(Rect position, string text)
		{
			drawn.Add(new Drawn("button", position, text, null));
			if (text != clicked)
				return false;
			clicked = null;
			return true;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle(), box = new GUIStyle();
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor { UpperLeft }
}
