// Plain stand-in for the Unity engine API (immediate-mode GUI), run under the .NET SDK.
// Nothing is drawn: every control is recorded, in screen pixels, for the `screen` command.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		static readonly GUIStyle s_none = new GUIStyle();
		public static GUIStyle none { get { return s_none; } }

		public string name = "";
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public FontStyle fontStyle;
		public bool wordWrap, richText = true, stretchWidth = true, stretchHeight;
		public float fixedWidth, fixedHeight;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState(), onFocused = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			if (other == null)
				return;
			name = other.name;
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
			fontStyle = other.fontStyle;
			wordWrap = other.wordWrap;
			richText = other.richText;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
			fixedWidth = other.fixedWidth;
			fixedHeight = other.fixedHeight;
			normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
			onNormal = Copy(other.onNormal); onHover = Copy(other.onHover); onActive = Copy(other.onActive); onFocused = Copy(other.onFocused);
		}
		static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background }; }
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle label = new GUIStyle { name = "label", wordWrap = true };
		public GUIStyle button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
		public GUIStyle toggle = new GUIStyle { name = "toggle" };
		public GUIStyle textField = new GUIStyle { name = "textfield" };
		public GUIStyle textArea = new GUIStyle { name = "textarea", wordWrap = true };
		public GUIStyle box = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };
		public GUIStyle window = new GUIStyle { name = "window", alignment = TextAnchor.UpperCenter };
	}

	public class GUIContent
	{
		public static GUIContent none { get { return new GUIContent(); } }
		public string text = "", tooltip = "";
		public Texture image;

		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		struct Area
		{
			public Vector2 offset;
			public Rect clip;
			public float width, layoutY;
		}

		internal static List<string> lastPass = new List<string>();
		static List<string> pass = new List<string>();
		static Stack<Area> areas = new Stack<Area>();
		static Area area;
		static bool clickTaken;
		// The text field that a click gave the keyboard to.
		static Rect? focus;
		// Text typed for the focused text field, taken by the next pass.
		internal static string typed;
		static GUISkin defaultSkin = new GUISkin(), m_skin;

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static bool enabled = true, changed;
		public static int depth;
		public static GUISkin skin { get { return m_skin ?? defaultSkin; } set { m_skin = value; } }

		internal static void BeginFrame()
		{
			pass = new List<string>();
			clickTaken = false;
		}

		// Each script's OnGUI starts from a clean state, as in Unity.
		internal static void BeginScript()
		{
			matrix = Matrix4x4.identity;
			color = contentColor = backgroundColor = Color.white;
			enabled = true;
			changed = false;
			depth = 0;
			m_skin = null;
			areas.Clear();
			area = new Area { offset = Vector2.zero, clip = new Rect(0, 0, Screen.width, Screen.height), width = Screen.width, layoutY = 0f };
		}

		internal static void EndFrame() { lastPass = pass; typed = null; }

		internal static void ResetAll()
		{
			BeginScript();
			BeginFrame();
			lastPass = new List<string>();
			focus = null;
		}

		// ---- geometry and input ----

		static Rect ToScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + area.offset.x, r.y + area.offset.y, 0f));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + area.offset.x, r.yMax + area.offset.y, 0f));
			return Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x0 = Math.Max(a.xMin, b.xMin), y0 = Math.Max(a.yMin, b.yMin);
			return Rect.MinMaxRect(x0, y0, Math.Max(x0, Math.Min(a.xMax, b.xMax)), Math.Max(y0, Math.Min(a.yMax, b.yMax)));
		}

		static bool Visible(Rect s) { return s.xMin <= area.clip.xMax && s.xMax >= area.clip.xMin && s.yMin <= area.clip.yMax && s.yMax >= area.clip.yMin; }
		static bool Inside(Rect s, Vector2 p) { return s.Contains(p) && area.clip.Contains(p); }

		// True in the frame the mouse is released, when press and release both fall inside;
		// the first control that takes a click consumes it.
		static bool Clicked(Rect s)
		{
			if (!enabled || clickTaken || !Input.mouseUp || !Inside(s, Input.pressPos) || !Inside(s, Input.mousePos))
				return false;
			clickTaken = true;
			changed = true;
			return true;
		}

		static int R(float f) { return (int)Math.Round(f, MidpointRounding.AwayFromZero); }
		static string Coords(Rect s) { return R(s.x) + " " + R(s.y) + " " + R(s.width) + " " + R(s.height); }
		static string Text(string t) { return string.IsNullOrEmpty(t) ? "" : " " + t.Replace("\r", "").Replace("\n", "\\n"); }

		static void Record(string kind, Rect s, string text, bool control)
		{
			if (Visible(s))
				pass.Add(kind + " " + Coords(s) + Text(text) + (control && !enabled ? " (disabled)" : ""));
		}

		static void RecordTexture(Rect s, Texture image)
		{
			if (image != null && Visible(s))
				pass.Add("tex " + image.name + " " + Coords(s));
		}

		static string ContentText(GUIContent c) { return c == null ? "" : c.image != null ? c.image.name : c.text; }

		// ---- controls ----

		public static void DrawTexture(Rect position, Texture image) { RecordTexture(ToScreen(position), image); }
		/// <summary>
		/// The scale mode and alpha blend arguments are ignored, and the whole rectangle is
		/// recorded; Unity fits, crops or stretches the image by the scale mode.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }

		public static void Label(Rect position, string text) { Record("label", ToScreen(position), text, false); }
		/// <summary>
		/// The style is ignored in this stub and in the other style overloads; Unity lays out and
		/// draws the control with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Label(Rect position, Texture image) { RecordTexture(ToScreen(position), image); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, image); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, null); }
		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			if (content != null && content.image != null)
				Label(position, content.image);
			if (content != null && !string.IsNullOrEmpty(content.text))
				Label(position, content.text);
		}

		public static void Box(Rect position, string text) { Record("box", ToScreen(position), text, false); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
		public static void Box(Rect position, GUIContent content) { Box(position, ContentText(content)); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Box(position, ContentText(content)); }

		static bool DoButton(Rect position, string label)
		{
			Rect s = ToScreen(position);
			Record("button", s, label, true);
			return Clicked(s);
		}
		public static bool Button(Rect position, string text) { return DoButton(position, text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position, text); }
		public static bool Button(Rect position, Texture image) { return DoButton(position, image != null ? image.name : ""); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image); }
		public static bool Button(Rect position, GUIContent content) { return DoButton(position, ContentText(content)); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return DoButton(position, ContentText(content)); }

		// True every frame while the mouse, pressed inside, is held down inside.
		static bool DoRepeatButton(Rect position, string label)
		{
			Rect s = ToScreen(position);
			Record("button", s, label, true);
			return enabled && Input.mouseHeld && Inside(s, Input.pressPos) && Inside(s, Input.mousePos);
		}
		public static bool RepeatButton(Rect position, string text) { return DoRepeatButton(position, text); }
		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return DoRepeatButton(position, text); }
		public static bool RepeatButton(Rect position, Texture image) { return DoRepeatButton(position, image != null ? image.name : ""); }
		public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return RepeatButton(position, image); }

		static bool DoToggle(Rect position, bool value, string label)
		{
			Rect s = ToScreen(position);
			if (Clicked(s))
				value = !value;
			if (Visible(s))
				pass.Add("toggle " + Coords(s) + Text(label) + (value ? " on" : " off") + (enabled ? "" : " (disabled)"));
			return value;
		}
		public static bool Toggle(Rect position, bool value, string text) { return DoToggle(position, value, text); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return DoToggle(position, value, text); }
		public static bool Toggle(Rect position, bool value, Texture image) { return DoToggle(position, value, image != null ? image.name : ""); }
		public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) { return Toggle(position, value, image); }
		public static bool Toggle(Rect position, bool value, GUIContent content) { return DoToggle(position, value, ContentText(content)); }
		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style) { return DoToggle(position, value, ContentText(content)); }

		// A click gives the field the keyboard; text typed then (the `type` command) replaces its text.
		public static string TextField(Rect position, string text)
		{
			Rect s = ToScreen(position);
			if (Clicked(s))
				focus = s;
			if (typed != null && s == focus && enabled)
			{
				text = typed;
				typed = null;
				changed = true;
			}
			Record("textfield", s, text, true);
			return text;
		}
		public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text); }
		/// <summary>
		/// maxLength is ignored here, so typed text of any length is kept; Unity cuts the text to
		/// maxLength.
		/// </summary>
		public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return TextField(position, text); }

		// ---- groups, scroll views, windows ----

		static void Push(Rect position, Vector2 contentOffset)
		{
			areas.Push(area);
			Rect s = ToScreen(position);
			area.clip = Intersect(area.clip, s);
			area.offset = area.offset + position.position + contentOffset;
			area.width = position.width;
			area.layoutY = 0f;
		}

		static void Pop()
		{
			if (areas.Count > 0)
				area = areas.Pop();
		}

		public static void BeginGroup(Rect position) { Push(position, Vector2.zero); }
		public static void BeginGroup(Rect position, string text)
		{
			Label(position, text);
			Push(position, Vector2.zero);
		}
		public static void BeginGroup(Rect position, string text, GUIStyle style) { BeginGroup(position, text); }
		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position); }
		public static void BeginGroup(Rect position, GUIContent content) { BeginGroup(position, ContentText(content)); }
		public static void EndGroup() { Pop(); }

		// Contents are offset by position - scroll; the scroll is kept inside the view. A press
		// inside the view drags the contents with the pointer.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) { return BeginScrollView(position, scrollPosition, viewRect, false, false); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect s = ToScreen(position);
			if ((Input.mouseHeld || Input.mouseUp) && Inside(s, Input.pressPos))
				scrollPosition += new Vector2((Input.lastPos.x - Input.mousePos.x) * position.width / s.width, (Input.lastPos.y - Input.mousePos.y) * position.height / s.height);
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
			Push(position, -scrollPosition - viewRect.position);
			return scrollPosition;
		}
		public static void EndScrollView() { Pop(); }
		/// <summary>
		/// handleScrollWheel is ignored and the wheel never scrolls here; Unity handles wheel
		/// events when it is true.
		/// </summary>
		public static void EndScrollView(bool handleScrollWheel) { Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, text, null); }
		/// <summary>
		/// The window function runs at once, inside this call, and the window is recorded as a box;
		/// Unity runs window functions later and draws windows above the rest of the GUI.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Box(clientRect, text);
			Push(clientRect, Vector2.zero);
			int saved = areas.Count;
			try
			{
				func(id);
			}
			finally
			{
				while (areas.Count > saved)
					Pop();
				Pop();
			}
			return clientRect;
		}
		/// <summary>
		/// Both DragWindow overloads do nothing in this stub, so Window always returns clientRect
		/// unchanged; in Unity they let the user drag the window, and Window returns the moved
		/// rectangle.
		/// </summary>
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }

		// ---- a plain vertical layout for GUILayout ----

		internal static Rect LayoutRect(float height, GUILayoutOption[] options)
		{
			float w = area.width;
			if (options != null)
				foreach (GUILayoutOption o in options)
				{
					if (o.width) w = o.value;
					else height = o.value;
				}
			Rect r = new Rect(0f, area.layoutY, w, height);
			area.layoutY += height + 4f;
			return r;
		}
		internal static float AreaWidth { get { return area.width; } }
		internal static void LayoutSpace(float pixels) { area.layoutY += pixels; }
	}

	public sealed class GUILayoutOption
	{
		internal bool width;
		internal float value;
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float w) { return new GUILayoutOption { width = true, value = w }; }
		public static GUILayoutOption Height(float h) { return new GUILayoutOption { width = false, value = h }; }

		static float Height(GUIStyle style, float plain) { return style != null && style.fixedHeight > 0f ? style.fixedHeight : plain; }

		public static void Label(string text, params GUILayoutOption[] options) { Label(text, null, options); }
		/// <summary>
		/// Rows are a fixed 22 pixels for labels and 30 for buttons unless the style sets
		/// fixedHeight; Unity measures the text with the style to size them.
		/// </summary>
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(GUI.LayoutRect(Height(style, 22f), options), text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return Button(text, null, options); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(GUI.LayoutRect(Height(style, 30f), options), text); }
		public static void Space(float pixels) { GUI.LayoutSpace(pixels); }
		public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
		public static void EndArea() { GUI.EndGroup(); }

		// Cells in rows of xCount, drawn as toggles (the selected one "on"); answers the clicked index.
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return SelectionGrid(selected, texts, xCount, null, options); }
		public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options)
		{
			xCount = Math.Max(1, xCount);
			int rows = (texts.Length + xCount - 1) / xCount;
			float h = Height(style, 30f);
			Rect all = GUI.LayoutRect(rows * h + Math.Max(0, rows - 1) * 4f, options);
			float w = (all.width - (xCount - 1) * 4f) / xCount;
			int result = selected;
			for (int i = 0; i < texts.Length; i++)
			{
				Rect cell = new Rect(all.x + (i % xCount) * (w + 4f), all.y + (i / xCount) * (h + 4f), w, h);
				if (GUI.Toggle(cell, i == selected, texts[i]) && i != selected)
					result = i;
			}
			return result;
		}
	}
}
