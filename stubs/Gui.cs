// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, Texture): not Unity's code, only the
// members that the game's scripts call. Nothing is drawn: each call is recorded in GUI.drawn, with
// its rect in screen pixels, for the host to read, and buttons answer the host's tap.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public class Item
		{
			public string kind, text;
			public Rect rect;
			public Texture texture;
		}

		public static Matrix4x4 matrix = Matrix4x4.identity;
		// Host: what was drawn this frame, and the tap that this frame's buttons answer.
		public static readonly List<Item> drawn = new List<Item>();
		internal static Vector2? tap;
		static readonly List<Vector2> groups = new List<Vector2>();

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null); }
		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, null, image); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", position, null, image); }

		// True once: for the first button that holds the tap.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Record("Button", position, text, null);
			if (tap == null || !r.Contains(tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			Record("Group", position, null, null);
			groups.Add(new Vector2(position.x, position.y));
		}

		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		static Rect Record(string kind, Rect position, string text, Texture texture)
		{
			float x = position.x, y = position.y;
			foreach (Vector2 g in groups)
			{
				x += g.x;
				y += g.y;
			}
			Vector3 a = matrix.MultiplyPoint(new Vector3(x, y, 0)), b = matrix.MultiplyPoint(new Vector3(x + position.width, y + position.height, 0));
			Item item = new Item { kind = kind, rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y), text = text, texture = texture };
			drawn.Add(item);
			return item.rect;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	// A blank placeholder of the given size.
	public class Texture : Object
	{
		public int width, height;
		public Texture(int width, int height) { this.width = width; this.height = height; }
	}
}
