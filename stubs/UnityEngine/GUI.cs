// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI. Nothing is rendered: every
// control drawn is recorded (Host.Drawn) so the host can print the screen, and a button, toggle,
// text field or slider answers the input the host gave for the next frame. Not the engine; see
// README.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public RectOffset margin = new RectOffset(), padding = new RectOffset(), border = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;
		public FontStyle fontStyle;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			name = other.name; fontSize = other.fontSize; alignment = other.alignment; fontStyle = other.fontStyle;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
			margin = Copy(other.margin); padding = Copy(other.padding); border = Copy(other.border);
		}

		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { background = s.background, textColor = s.textColor }; }
		static RectOffset Copy(RectOffset o) { return new RectOffset { left = o.left, right = o.right, top = o.top, bottom = o.bottom }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" }, label = new GUIStyle { name = "label" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string style)
		{
			GUIStyle found = new[] { button, label }.Concat(customStyles).FirstOrDefault(s => string.Equals(s.name, style, StringComparison.OrdinalIgnoreCase));
			if (found == null) Debug.LogWarning("Unable to find style '" + style + "' in skin '" + name + "'");
			return found;
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		internal static string click, typed;
		internal static float? slide;
		internal static Rect last;
		static GUISkin current;
		static readonly GUISkin builtin = new GUISkin { name = "builtin" };

		public delegate void WindowFunction(int id);

		public static GUISkin skin { get { return current ?? builtin; } set { current = value; } }
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;

		internal static void BeginPass() { current = null; color = Color.white; matrix = Matrix4x4.identity; depth = 0; }

		internal static void EndFrame()
		{
			if (click != null) Host.Print("(nothing to click: " + click + ")");
			click = typed = null;
			slide = null;
		}

		internal static bool Control(string kind, string text, Rect rect, bool pressable)
		{
			Host.Drawn.Add(kind + ": " + text);
			last = rect;
			if (!pressable || click == null || click != text) return false;
			click = null;
			return true;
		}

		internal static string Name(Texture t) { return t == null ? "" : t.name; }

		// A control drawn with a null style throws, as in the engine.
		internal static GUIStyle Check(GUIStyle style) { if (style == null) throw new NullReferenceException("The control's style is null."); return style; }

		public static bool Button(Rect r, string text) { return Control("Button", text, r, true); }
		public static bool Button(Rect r, string text, GUIStyle style) { Check(style); return Control("Button", text, r, true); }
		public static bool Button(Rect r, Texture image) { return Control("Button", Name(image), r, true); }
		public static bool Button(Rect r, Texture image, GUIStyle style) { Check(style); return Control("Button", Name(image), r, true); }
		public static void Label(Rect r, string text) { Control("Label", text, r, false); }
		public static void Label(Rect r, string text, GUIStyle style) { Check(style); Control("Label", text, r, false); }
		public static void Label(Rect r, Texture image) { Control("Label", Name(image), r, false); }
		public static void DrawTexture(Rect r, Texture image) { Control("Texture", Name(image), r, false); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend) { DrawTexture(r, image); }
		/// <summary>
		/// The group's rect is ignored here, whereas Unity offsets and clips the controls inside a
		/// group by it.
		/// </summary>
		public static void BeginGroup(Rect r) { }
		public static void EndGroup() { }

		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			if (slide.HasValue) { value = Mathf.Clamp(slide.Value, left, right); slide = null; }
			Control("Slider", value.ToString(), r, false);
			return value;
		}

		public static Rect ModalWindow(int id, Rect r, WindowFunction func, string text)
		{
			Control("Window", text, r, false);
			func(id);
			return r;
		}
	}

	public static class GUILayout
	{
		static readonly Rect none = new Rect();

		/// <summary>
		/// The size passed is ignored and no layout is computed here; every GUILayout control is
		/// recorded with an empty Rect.
		/// </summary>
		public static GUILayoutOption Width(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxWidth(float w) { return new GUILayoutOption(); }
		public static GUILayoutOption MaxHeight(float h) { return new GUILayoutOption(); }
		public static void BeginArea(Rect r) { }
		public static void EndArea() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) { return position; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Control("Button", text, none, true); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Check(style); return GUI.Control("Button", text, none, true); }
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Control("Label", text, none, false); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Control(GUI.skin.customStyles.Contains(GUI.Check(style)) ? "Label (" + style.name + ")" : "Label", text, none, false); }
		public static void Box(string text, params GUILayoutOption[] options) { GUI.Control("Box", text, none, false); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Check(style); GUI.Control("Box", text, none, false); }

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			if (GUI.Control("Toggle", text, none, true)) value = !value;
			Host.Drawn[Host.Drawn.Count - 1] += value ? " [x]" : " [ ]";
			return value;
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			if (GUI.typed != null) { text = GUI.typed; GUI.typed = null; }
			GUI.Control("TextField", text, none, false);
			return text;
		}
	}

	public static class GUILayoutUtility
	{
		/// <summary>
		/// After a GUILayout control this gives that empty Rect, where Unity gives the rect its
		/// layout placed the control in.
		/// </summary>
		public static Rect GetLastRect() { return GUI.last; }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector3 p = new Vector3(pivot.x, pivot.y, 0);
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
