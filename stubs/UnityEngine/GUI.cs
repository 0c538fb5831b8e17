// Stand-in for the Unity engine's immediate-mode GUI: nothing is rendered. Each call of the frame
// is recorded in Engine.Drawn, and a button returns true when the frame's click lies in its rect.
namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		public static int depth;

		public static GUISkin skin;

		static Vector2 offset;

		static bool Draw (string kind, Rect position, string text, GUIStyle style)
		{
			position.x += offset.x;
			position.y += offset.y;
			Engine.Drawn.Add (new Drawing { kind = kind, rect = position, text = text, style = style?.name });
			return Engine.click is Vector2 click && position.Contains (click);
		}

		public static bool Button (Rect position, string text, GUIStyle style = null) => Draw ("Button", position, text, style);

		public static bool Button (Rect position, Texture image) => Draw ("Button", position, image?.name, null);

		public static void Box (Rect position, string text, GUIStyle style = null) => Draw ("Box", position, text, style);

		public static void Label (Rect position, string text, GUIStyle style) => Draw ("Label", position, text, style);

		public static void DrawTexture (Rect position, Texture image) => Draw ("DrawTexture", position, image?.name, null);

		/// <summary>Draws the window's contents at once, offset by the window's position.</summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Draw ("Window", clientRect, text, style);
			offset = new Vector2 (clientRect.x, clientRect.y);
			func (id);
			offset = new Vector2 ();
			return clientRect;
		}
	}
}
