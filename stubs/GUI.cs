// Stand-in for the Unity engine: immediate-mode GUI. Nothing is rendered; each call of an OnGUI
// pass is recorded so the host can show the screen, and GUI.Button answers the host's click.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public Vector2 contentOffset;

		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
		/// <summary>A style by name from the current skin.</summary>
		public static implicit operator GUIStyle(string styleName) => GUI.skin.GetStyle(styleName);
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle("label");
		public GUIStyle button = new GUIStyle("button");
		public GUIStyle box = new GUIStyle("box");
		readonly Dictionary<string, GUIStyle> custom = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			switch (styleName)
			{
				case "label": return label;
				case "button": return button;
				case "box": return box;
			}
			if (!custom.TryGetValue(styleName, out GUIStyle s)) custom[styleName] = s = new GUIStyle(styleName);
			return s;
		}
	}

	/// <summary>One recorded GUI call: kind is texture, label, box or button.</summary>
	public struct GUIRecord
	{
		public string kind;
		public Rect rect;
		public string content;
		public override string ToString() => kind + " " + rect + " " + content;
	}

	public static class GUI
	{
		static GUISkin current;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static List<GUIRecord> pass = new List<GUIRecord>();
		static string click;

		/// <summary>A default skin when none, or null, is set.</summary>
		public static GUISkin skin { get => current ? current : defaultSkin; set => current = value; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		/// <summary>What the last complete OnGUI pass drew.</summary>
		public static List<GUIRecord> Drawn { get; private set; } = new List<GUIRecord>();
		/// <summary>Host side: the button with this text (or, with no text, this style name) is clicked on the next pass.</summary>
		public static void Click(string textOrStyle) { click = textOrStyle; }

		internal static void BeginPass() { pass = new List<GUIRecord>(); matrix = Matrix4x4.identity; }
		internal static void EndPass() { Drawn = pass; click = null; }

		static void Record(string kind, Rect r, string content) { pass.Add(new GUIRecord { kind = kind, rect = r, content = content }); }

		public static void DrawTexture(Rect position, Texture image) { Record("texture", position, image ? image.name : "(none)"); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static void Label(Rect position, string text) { Record("label", position, text); }
		public static void Box(Rect position, string text) { Record("box", position, text); }
		public static bool Button(Rect position, string text) => Button(position, text, skin.button);
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text == "" ? "[" + style.name + "]" : text);
			if (click == null || (text != "" ? text != click : style.name != click)) return false;
			click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Vector3 p = new Vector3(pivotPoint.x, pivotPoint.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
