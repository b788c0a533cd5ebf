// Stand-in for the Unity 4 engine (UnityEngine): immediate-mode GUI. Every widget drawn in a frame
// is recorded; a button, text field or slider gives what the host queued for it.
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle {
		public float fixedWidth;
		public float fixedHeight;
	}
	public class GUISkin : Object {
		public Font font;
		public GUIStyle horizontalSliderThumb = new GUIStyle();
	}

	public class GUIContent {
		public string text = string.Empty;
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	/// <summary>One widget drawn: its kind, place, text, picture and skin.</summary>
	public class Widget {
		public string rodzaj, tekst, obraz, skora;
		public Rect rect;
		public float alfa;
		public override string ToString() {
			return rodzaj + " " + rect + (string.IsNullOrEmpty(tekst) ? "" : " \"" + tekst.Replace("\n", "\\n") + "\"")
				+ (obraz == null ? "" : " [" + obraz + "]") + (skora == null ? "" : " {" + skora + "}") + (alfa < 1 ? " alpha " + alfa.ToString("0.0") : "");
		}
	}

	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;
		/// <summary>The widgets drawn in the current frame.</summary>
		public static List<Widget> narysowane = new List<Widget>();
		/// <summary>Queued by the host: the text of a button to press, the text for the next text
		/// field, the number (from 1) and value of a slider.</summary>
		public static string klik, wpis;
		public static int suwak;
		public static float wartoscSuwaka;
		static int suwakow;

		/// <summary>The host calls it before the frame's OnGUI calls.</summary>
		public static void NowaKlatka() { narysowane = new List<Widget>(); suwakow = 0; color = Color.white; }

		static Widget Zapisz(string rodzaj, Rect r, string tekst, Texture obraz) {
			Widget w = new Widget { rodzaj = rodzaj, rect = r, tekst = tekst, obraz = obraz ? obraz.name : null, skora = skin ? skin.name : null, alfa = color.a };
			narysowane.Add(w);
			return w;
		}

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text)); }
		public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image)); }
		public static bool Button(Rect position, GUIContent content) {
			Widget w = Zapisz("Button", position, content.text, content.image);
			if (klik == null || !((w.tekst ?? "").Contains(klik) || (w.obraz ?? "").Contains(klik))) return false;
			klik = null;
			return true;
		}
		public static void Label(Rect position, string text) { Zapisz("Label", position, text, null); }
		public static void Label(Rect position, GUIContent content) { Zapisz("Label", position, content.text, content.image); }
		public static void Box(Rect position, string text) { Zapisz("Box", position, text, null); }
		public static void Box(Rect position, Texture image) { Zapisz("Box", position, null, image); }
		public static void DrawTexture(Rect position, Texture image) { Zapisz("DrawTexture", position, null, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static string TextArea(Rect position, string text) { Zapisz("TextArea", position, text, null); return text; }
		public static string TextField(Rect position, string text, int maxLength) {
			if (wpis != null) { text = wpis.Length > maxLength ? wpis.Substring(0, maxLength) : wpis; wpis = null; }
			Zapisz("TextField", position, text, null);
			return text;
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (++suwakow == suwak) { value = Mathf.Clamp(wartoscSuwaka, leftValue, rightValue); suwak = 0; }
			Zapisz("HorizontalSlider", position, value.ToString("0.00") + " of " + leftValue.ToString("0.00") + ".." + rightValue.ToString("0.00"), null);
			return value;
		}
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) {
			Zapisz("HorizontalScrollbar", position, size.ToString("0.00") + " of " + leftValue.ToString("0.00") + ".." + rightValue.ToString("0.00"), null);
			return value;
		}
	}
}
