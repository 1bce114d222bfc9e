// Stand-in for the Unity engine's immediate-mode GUI, which can't be had here. Nothing is drawn:
// each control records what it shows in Engine.Shown and answers the pointer and the click.
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static string tooltip = string.Empty;
		// The position of the window whose function is running.
		static float windowX, windowY;

		public static bool Button(Rect position, string text)
		{
			return Button(position, new GUIContent(text, string.Empty), null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, new GUIContent(text, string.Empty), style);
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return Button(position, content, null);
		}

		/// <summary>True when this frame's click falls in the button and no control before it took the click.</summary>
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			Show("[" + content.text + "]");
			if (Over(position))
			{
				tooltip = content.tooltip;
				return Take();
			}
			return false;
		}

		public static void Label(Rect position, string text)
		{
			Show(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Show(text);
		}

		public static void Label(Rect position, Texture2D image, GUIStyle style)
		{
			DrawTexture(position, image);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Show("<" + image.name + ">");
		}

		/// <summary>The value under a click in the slider, between its two ends; else the value it was given.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Over(position) && Take())
			{
				Rect screen = OnScreen(position);
				return leftValue + (Engine.PointerX - screen.x) / screen.width * (rightValue - leftValue);
			}
			return value;
		}

		/// <summary>Calls the window's function with the window's position applied to its controls.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			windowX = clientRect.x;
			windowY = clientRect.y;
			tooltip = string.Empty;
			func(id);
			windowX = 0;
			windowY = 0;
			return clientRect;
		}

		static void Show(string text)
		{
			Engine.Shown.Add(color.a < 1 ? text + " (alpha " + color.a.ToString("0.##", CultureInfo.InvariantCulture) + ")" : text);
		}

		// The rect in screen pixels: moved by the window it is in, then by GUI.matrix.
		static Rect OnScreen(Rect position)
		{
			return new Rect((position.x + windowX) * matrix.m00 + matrix.m03, (position.y + windowY) * matrix.m11 + matrix.m13,
				position.width * matrix.m00, position.height * matrix.m11);
		}

		static bool Over(Rect position)
		{
			Rect screen = OnScreen(position);
			return Engine.PointerX >= screen.x && Engine.PointerX < screen.x + screen.width
				&& Engine.PointerY >= screen.y && Engine.PointerY < screen.y + screen.height;
		}

		// The frame's click is used by the first control that takes it.
		static bool Take()
		{
			bool taken = Engine.click;
			Engine.click = false;
			return taken;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	/// <summary>Translation and scale on the screen's plane only: the scripts never rotate the GUI.</summary>
	public struct Matrix4x4
	{
		public static readonly Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public float m00, m11, m03, m13;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { m00 = s.x, m11 = s.y, m03 = pos.x, m13 = pos.y };
		}
	}

	public struct Color
	{
		public static readonly Color white = new Color(1, 1, 1, 1);
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class GUIContent
	{
		public string text;
		public string tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	/// <summary>The GUI event that OnGUI runs for. The stand-in runs OnGUI once a frame, as the repaint.</summary>
	public class Event
	{
		public static readonly Event current = new Event();
		public readonly EventType type = EventType.Repaint;
	}

	public enum EventType
	{
		Repaint
	}

	public class GUIStyle
	{
	}

	public class GUISkin
	{
	}

	/// <summary>Blank art: only a name, which the GUI shows where the texture would be drawn.</summary>
	public class Texture2D
	{
		public string name;
	}
}
