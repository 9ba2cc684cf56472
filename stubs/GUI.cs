// Stand-in for Unity's immediate-mode GUI (UnityEngine): GUI, GUILayout, styles, skins and events, with real rectangles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum EventType { Repaint, MouseDown, MouseUp, KeyDown, KeyUp, Layout }

    public sealed class Event
    {
        public static Event current { get; internal set; }
        public EventType type { get; internal set; }
        public Vector2 mousePosition { get; internal set; }
        /// <summary>
        /// Sets a consumed flag and leaves type unchanged; Unity's Event.Use instead changes type
        /// to EventType.Used.
        /// </summary>
        internal bool used;
    }

    public sealed class Drawn
    {
        public string Kind;
        public string Text;
        public Rect Rect;
    }

    internal static class GUIState
    {
        internal static List<Drawn> Screen = new List<Drawn>();
        internal static string TypedText;
        internal static Dictionary<int, float> Slides = new Dictionary<int, float>();

        internal sealed class Group
        {
            internal float x, y, cursor, extent, w = -1, h = -1;
            internal bool horizontal, area;
        }

        static int sliders;
        static bool typed;
        static GUISkin defaultSkin;
        internal static Vector2 origin;
        static Stack<Vector2> groups = new Stack<Vector2>();
        static List<Group> layout = new List<Group> { new Group() };
        internal static Rect lastRect;

        internal static void BeginPass(EventType type, Vector2 mouse)
        {
            Event.current = new Event { type = type, mousePosition = mouse };
            if (type == EventType.Repaint) Screen.Clear();
            sliders = 0;
            typed = false;
        }

        internal static void BeginScript()
        {
            origin = new Vector2(0, 0);
            groups.Clear();
            layout.Clear();
            layout.Add(new Group());
            lastRect = new Rect(0, 0, 0, 0);
            GUI.skin = DefaultSkin;
            GUI.color = new Color(1, 1, 1, 1);
            GUI.matrix = default(Matrix4x4);
            GUI.depth = 0;
        }

        internal static GUISkin DefaultSkin
        {
            get { if (defaultSkin == null) defaultSkin = new GUISkin(); return defaultSkin; }
        }

        static bool Repaint { get { return Event.current != null && Event.current.type == EventType.Repaint; } }

        internal static void Record(string kind, string text, Rect rect)
        {
            if (Repaint) Screen.Add(new Drawn { Kind = kind, Text = text ?? "", Rect = rect });
        }

        internal static bool Clicked(Rect rect)
        {
            Event e = Event.current;
            // In this stub a mouse release inside the rectangle counts as a click on its own,
            // whereas Unity's buttons also need the press to have started on the same control.
            if (e == null || e.type != EventType.MouseUp || e.used || !rect.Contains(e.mousePosition)) return false;
            e.used = true;
            return true;
        }

        internal static float Slide(float value)
        {
            sliders++;
            float v;
            if (Slides != null && Slides.TryGetValue(sliders, out v)) return v;
            return value;
        }

        internal static string Typed(string text, int maxLength)
        {
            if (!typed && TypedText != null) text = TypedText;
            typed = true;
            if (text == null) text = "";
            if (maxLength > 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
            return text;
        }

        internal static Rect Abs(Rect r) { return new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height); }

        internal static string Name(Texture t) { return t == null ? "" : t.name; }
        internal static string Text(GUIContent c) { return c == null ? "" : c.image != null ? Name(c.image) : c.text; }
        /// <summary>
        /// Text is measured as 8 pixels per character by 20 pixels high, with no font; for example,
        /// "OK" gives 16 by 20. Unity measures text with the style's font.
        /// </summary>
        internal static Vector2 Size(string s) { return new Vector2(8 * (s ?? "").Length, 20); }
        internal static Vector2 Size(Texture t) { return t == null ? new Vector2(0, 0) : new Vector2(t.width, t.height); }
        internal static Vector2 Size(GUIContent c) { return c != null && c.image != null ? Size(c.image) : Size(c == null ? "" : c.text); }

        static void Options(GUILayoutOption[] options, ref float w, ref float h)
        {
            if (options == null) return;
            foreach (GUILayoutOption o in options)
            {
                if (o == null) continue;
                // Only Width ('w') and Height ('h') options change the size here. ExpandWidth
                // ('e') and any other kind are skipped, so they have no effect on placement,
                // unlike Unity's layout.
                if (o.kind == 'w') w = o.value;
                else if (o.kind == 'h') h = o.value;
            }
        }

        static Group Top { get { return layout[layout.Count - 1]; } }

        static void Advance(Group g, float w, float h)
        {
            if (g.horizontal) { g.cursor += w; g.extent = System.Math.Max(g.extent, h); }
            else { g.cursor += h; g.extent = System.Math.Max(g.extent, w); }
        }

        internal static Rect Place(Vector2 size, GUILayoutOption[] options)
        {
            float w = size.x, h = size.y;
            Options(options, ref w, ref h);
            Group g = Top;
            Rect r = g.horizontal ? new Rect(g.x + g.cursor, g.y, w, h) : new Rect(g.x, g.y + g.cursor, w, h);
            Advance(g, w, h);
            lastRect = r;
            return r;
        }

        internal static void Space(float pixels) { Top.cursor += pixels; }

        internal static void BeginLayout(bool horizontal, GUILayoutOption[] options)
        {
            Group g = Top;
            Group c = new Group { horizontal = horizontal };
            c.x = g.horizontal ? g.x + g.cursor : g.x;
            c.y = g.horizontal ? g.y : g.y + g.cursor;
            Options(options, ref c.w, ref c.h);
            layout.Add(c);
        }

        internal static void BeginArea(Rect r)
        {
            layout.Add(new Group { x = origin.x + r.x, y = origin.y + r.y, w = r.width, h = r.height, area = true });
        }

        internal static void EndLayout()
        {
            if (layout.Count < 2) return;
            Group c = Top;
            layout.RemoveAt(layout.Count - 1);
            if (c.area) return;
            float w = c.w >= 0 ? c.w : (c.horizontal ? c.cursor : c.extent);
            float h = c.h >= 0 ? c.h : (c.horizontal ? c.extent : c.cursor);
            Advance(Top, w, h);
        }

        internal static void BeginGroup(Rect r)
        {
            groups.Push(origin);
            origin = new Vector2(origin.x + r.x, origin.y + r.y);
        }

        internal static void EndGroup()
        {
            if (groups.Count > 0) origin = groups.Pop();
        }

        /// <summary>
        /// The window's contents start 20 pixels below its top. The rectangle comes back unchanged
        /// because this stub does no dragging, whereas Unity returns the window's moved position.
        /// </summary>
        internal static Rect Window(int id, Rect rect, GUI.WindowFunction func, string text)
        {
            Record("window", text, rect);
            Vector2 saveOrigin = origin;
            Stack<Vector2> saveGroups = groups;
            List<Group> saveLayout = layout;
            origin = new Vector2(rect.x, rect.y);
            groups = new Stack<Vector2>();
            layout = new List<Group> { new Group { x = rect.x, y = rect.y + 20 } };
            try { if (func != null) func(id); }
            finally { origin = saveOrigin; groups = saveGroups; layout = saveLayout; }
            return rect;
        }
    }

    public class GUI
    {
        public delegate void WindowFunction(int id);

        static GUISkin skinValue;
        public static GUISkin skin
        {
            get { if (skinValue == null) skinValue = GUIState.DefaultSkin; return skinValue; }
            set { skinValue = value; }
        }
        public static Color color { get; set; } = new Color(1, 1, 1, 1);
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; }

        static void Draw(string kind, string text, Rect position) { GUIState.Record(kind, text, GUIState.Abs(position)); }

        public static void Label(Rect position, string text) { Draw("label", text, position); }
        /// <summary>
        /// The style is ignored here, as in every overload in this stub that takes a GUIStyle;
        /// Unity draws with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", text, position); }
        public static void Label(Rect position, Texture image) { Draw("label", GUIState.Name(image), position); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Draw("label", GUIState.Name(image), position); }
        public static void Label(Rect position, GUIContent content) { Draw("label", GUIState.Text(content), position); }
        public static void Box(Rect position, string text) { Draw("box", text, position); }
        public static void Box(Rect position, string text, GUIStyle style) { Draw("box", text, position); }

        static bool DoButton(Rect position, string text)
        {
            Rect r = GUIState.Abs(position);
            GUIState.Record("button", text, r);
            return GUIState.Clicked(r);
        }

        public static bool Button(Rect position, string text) { return DoButton(position, text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position, text); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton(position, GUIState.Name(image)); }

        public static void DrawTexture(Rect position, Texture image) { Draw("texture", GUIState.Name(image), position); }
        /// <summary>
        /// scaleMode and alphaBlend are ignored, and the texture is recorded at the full position
        /// rectangle.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

        public static void BeginGroup(Rect position) { GUIState.BeginGroup(position); }
        /// <summary>
        /// The text and style are neither drawn nor recorded; only the origin shift takes place,
        /// whereas Unity draws the content behind the group.
        /// </summary>
        public static void BeginGroup(Rect position, string text, GUIStyle style) { GUIState.BeginGroup(position); }
        public static void EndGroup() { GUIState.EndGroup(); }

        /// <summary>
        /// No scrollbars are drawn and nothing is clipped. The scroll position comes back
        /// unchanged, whereas Unity returns it as moved by the user.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            GUIState.BeginGroup(new Rect(position.x - scrollPosition.x, position.y - scrollPosition.y, viewRect.width, viewRect.height));
            return scrollPosition;
        }
        public static void EndScrollView() { GUIState.EndGroup(); }

        /// <summary>
        /// leftValue and rightValue are ignored. The value comes back unchanged unless
        /// GUIState.Slides holds an entry for this slider's 1-based call order in the pass; for
        /// example, the second slider drawn reads key 2. Unity changes the value by mouse drag
        /// within the range.
        /// </summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Draw("slider", "", position);
            return GUIState.Slide(value);
        }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Draw("slider", "", position);
            return GUIState.Slide(value);
        }

        public static string TextArea(Rect position, string text) { return TextField(position, text, 0, null); }
        public static string TextField(Rect position, string text) { return TextField(position, text, 0, null); }
        /// <summary>
        /// Only the first text field in a pass takes GUIState.TypedText, whereas Unity edits text
        /// from keyboard events.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            text = GUIState.Typed(text, maxLength);
            Draw("textfield", text, position);
            return text;
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            Rect r = GUIState.Abs(position);
            GUIState.Record("toggle", text, r);
            return GUIState.Clicked(r) ? !value : value;
        }

        public static int Toolbar(Rect position, int selected, string[] texts)
        {
            return Cells(GUIState.Abs(position), selected, texts);
        }

        internal static int Cells(Rect r, int selected, string[] texts)
        {
            if (texts == null || texts.Length == 0) return selected;
            float w = r.width / texts.Length;
            for (int i = 0; i < texts.Length; i++)
            {
                Rect cell = new Rect(r.x + i * w, r.y, w, r.height);
                GUIState.Record("toolbar", texts[i], cell);
                if (GUIState.Clicked(cell)) selected = i;
            }
            return selected;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return GUIState.Window(id, clientRect, func, text); }
        /// <summary>
        /// Empty body; Unity makes the window draggable.
        /// </summary>
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
    }

    public sealed class GUILayoutOption
    {
        internal char kind;
        internal float value;
        internal GUILayoutOption(char kind, float value) { this.kind = kind; this.value = value; }
    }

    public class GUILayout
    {
        static void Draw(string kind, string text, Vector2 size, GUILayoutOption[] options)
        {
            GUIState.Record(kind, text, GUIState.Place(size, options));
        }

        static bool DoButton(string text, Vector2 size, GUILayoutOption[] options)
        {
            Rect r = GUIState.Place(size, options);
            GUIState.Record("button", text, r);
            return GUIState.Clicked(r);
        }

        public static void Label(string text, params GUILayoutOption[] options) { Draw("label", text, GUIState.Size(text), options); }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Label(text, options); }
        public static void Label(Texture image, params GUILayoutOption[] options) { Draw("label", GUIState.Name(image), GUIState.Size(image), options); }
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { Label(image, options); }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { Draw("label", GUIState.Text(content), GUIState.Size(content), options); }
        public static void Box(string text, params GUILayoutOption[] options) { Draw("box", text, GUIState.Size(text), options); }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { Box(text, options); }
        public static void Box(Texture image, params GUILayoutOption[] options) { Draw("box", GUIState.Name(image), GUIState.Size(image), options); }

        public static bool Button(string text, params GUILayoutOption[] options) { return DoButton(text, GUIState.Size(text), options); }
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return DoButton(text, GUIState.Size(text), options); }
        public static bool Button(Texture image, params GUILayoutOption[] options) { return DoButton(GUIState.Name(image), GUIState.Size(image), options); }
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return DoButton(GUIState.Name(image), GUIState.Size(image), options); }

        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
        {
            float w = 0;
            if (texts != null) foreach (string t in texts) w = System.Math.Max(w, GUIState.Size(t).x);
            Rect r = GUIState.Place(new Vector2(w * (texts == null ? 0 : texts.Length), 20), options);
            return GUI.Cells(r, selected, texts);
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            Draw("slider", "", new Vector2(100, 20), options);
            return GUIState.Slide(value);
        }

        public static void Space(float pixels) { GUIState.Space(pixels); }
        /// <summary>
        /// Empty body; Unity inserts space that grows to fill the room left in the group.
        /// </summary>
        public static void FlexibleSpace() { }

        public static void BeginArea(Rect screenRect) { GUIState.BeginArea(screenRect); }
        public static void BeginArea(Rect screenRect, GUIStyle style) { GUIState.BeginArea(screenRect); }
        public static void EndArea() { GUIState.EndLayout(); }
        public static void BeginHorizontal(params GUILayoutOption[] options) { GUIState.BeginLayout(true, options); }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { GUIState.BeginLayout(true, options); }
        public static void EndHorizontal() { GUIState.EndLayout(); }
        public static void BeginVertical(params GUILayoutOption[] options) { GUIState.BeginLayout(false, options); }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { GUIState.BeginLayout(false, options); }
        public static void EndVertical() { GUIState.EndLayout(); }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption('w', width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption('h', height); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption('e', 0); }

        /// <summary>
        /// The layout options are ignored and the window keeps the size of screenRect, whereas
        /// Unity sizes a layout window to fit its contents.
        /// </summary>
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
        {
            return GUIState.Window(id, screenRect, func, text);
        }
    }

    public class GUILayoutUtility
    {
        public static Rect GetLastRect() { return GUIState.lastRect; }
    }

    public class GUIUtility
    {
        /// <summary>
        /// Empty body; Unity rotates GUI.matrix around the pivot point.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public class GUIContent
    {
        internal string text;
        internal Texture image;
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
    }

    [Serializable]
    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    [Serializable]
    public class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            normal = Copy(other.normal);
            hover = Copy(other.hover);
            active = Copy(other.active);
            padding = other.padding;
            alignment = other.alignment;
            clipping = other.clipping;
            contentOffset = other.contentOffset;
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            wordWrap = other.wordWrap;
        }

        static GUIStyleState Copy(GUIStyleState s)
        {
            return new GUIStyleState { background = s.background, textColor = s.textColor };
        }

        public static GUIStyle none { get { return new GUIStyle(); } }

        public GUIStyleState normal { get; } = new GUIStyleState();
        public GUIStyleState hover { get; } = new GUIStyleState();
        public GUIStyleState active { get; } = new GUIStyleState();
        public RectOffset padding { get; set; }
        public TextAnchor alignment { get; set; }
        public TextClipping clipping { get; set; }
        public Vector2 contentOffset { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public bool wordWrap { get; set; }

        /// <summary>
        /// Returns a new empty style, whereas Unity looks the name up in the current GUI.skin.
        /// </summary>
        public static implicit operator GUIStyle(string str) { return new GUIStyle(); }
    }

    [Serializable]
    public sealed class GUISkin : Object
    {
        public GUIStyle window { get; } = new GUIStyle();
    }
}
