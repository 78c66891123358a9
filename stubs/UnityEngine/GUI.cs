// Stand-in for the engine's immediate-mode GUI: records each control drawn in a frame for the host,
// and makes the button under a host click return true once. It is not the engine.
using System.Collections.Generic;

namespace UnityEngine {

	public enum TextAnchor { UpperLeft }

	// A blank placeholder with a name and a size.
	public class Texture2D : Object {
		public int width;
		public int height;

		public Texture2D(int width, int height){
			this.width = width;
			this.height = height;
		}
	}

	public class GUIContent {
		public string text;
		public Texture2D image;

		public GUIContent(string text, Texture2D image){
			this.text = text;
			this.image = image;
		}
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin {
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI {
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static GUISkin skin = new GUISkin();

		// A control drawn in the last frame: its kind, place and text or texture name.
		public class Control {
			public string kind;
			public Rect rect;
			public string text;
		}

		public static readonly List<Control> drawn = new List<Control>();
		internal static Vector2? click;

		public static bool Button(Rect position, Texture2D image){
			return Button(position, image.name);
		}

		public static bool Button(Rect position, string text){
			Draw("Button", position, text);
			if(click.HasValue && position.Contains(click.Value)){
				click = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text){
			Draw("Box", position, text);
		}

		public static void Box(Rect position, Texture2D image){
			Draw("Box", position, image.name);
		}

		public static void Box(Rect position, GUIContent content){
			Draw("Box", position, content.image.name + " " + content.text);
		}

		public static void Label(Rect position, Texture2D image){
			Draw("Label", position, image.name);
		}

		static void Draw(string kind, Rect position, string text){
			drawn.Add(new Control { kind = kind, rect = position, text = text });
		}
	}
}
