// Stand-in for the Unity engine (UnityEngine): time, screen, input, player prefs, application, web requests and the GUI.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed frame time of 1/30 s scaled by timeScale, rather than Unity's measured frame
		/// time.
		/// </summary>
		public static float deltaTime => timeScale / 30f;
		public static float fixedDeltaTime => 0.02f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 540×960, where Unity reports the real window size.
		/// </summary>
		public static int width => 540;
		public static int height => 960;
		public static int sleepTimeout;
	}

	// Positions have Unity's bottom-left origin.
	public static class Input
	{
		internal static bool clicked;
		internal static KeyCode? key, lastKey;
		internal static Touch[] touchList = new Touch[0];
		internal static string typed;
		internal static Vector3 mouse;

		public static bool GetKey(KeyCode code) => key == code;
		public static bool GetKey(string name) => key?.ToString().ToLowerInvariant() == name;
		public static bool GetKeyDown(KeyCode code) => key == code && lastKey != code;
		/// <summary>
		/// The button name is ignored: any frame with a click counts for every button.
		/// </summary>
		public static bool GetButtonDown(string buttonName) => clicked;
		/// <summary>
		/// The button index is ignored, and the result is true for the whole click frame rather
		/// than only on release.
		/// </summary>
		public static bool GetMouseButtonUp(int button) => clicked;
		public static Vector3 mousePosition => mouse;
		public static int touchCount => touchList.Length;
		public static Touch[] touches => touchList;
	}

	// In memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key) => values.GetValueOrDefault(key) is float f ? f : 0;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, whatever the host is.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void LoadLevel(string name) => PlayerLoop.pendingLevel = name;
		public static void OpenURL(string url) => PlayerLoop.Print("open URL " + url);

		public static void Quit()
		{
			PlayerLoop.quit = true;
			PlayerLoop.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => PlayerLoop.Print("log " + message);

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	// Fetched at construction, through the proxy that http_proxy names, so a coroutine that yields it resumes the next frame.
	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url)
		{
			PlayerLoop.Print("request " + url);
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			}
			PlayerLoop.Print("answer " + (error ?? text).Replace("\n", "\\n"));
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;

		public override string ToString() => name;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	// Each control is listed for the screen; a button is true in the frame of a click inside it.
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = new Color(1, 1, 1);
		public static GUISkin skin = new GUISkin();
		static Vector2 window;
		internal static Vector2? focus, click;

		static Rect Place(Rect r, string kind, string label)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + window.x, r.y + window.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + window.x + r.width, r.y + window.y + r.height, 0));
			Vector3 c = matrix.MultiplyPoint3x4(new Vector3(r.x + window.x + r.width, r.y + window.y, 0));
			Vector3 d = matrix.MultiplyPoint3x4(new Vector3(r.x + window.x, r.y + window.y + r.height, 0));
			float x = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x)), y = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
			var placed = new Rect(x, y, Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x)) - x, Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y)) - y);
			double angle = Math.Round(Math.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / Math.PI, 1);
			PlayerLoop.drawn.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} \"{1}\" {2} alpha {3:0.00}{4}", kind, label.Replace("\n", "\\n"), placed, color.a, angle != 0 ? " angle " + angle : ""));
			return placed;
		}

		public static void Box(Rect position, string text) => Place(position, "Box", text);
		public static void Label(Rect position, string text) => Place(position, "Label", text);
		public static void DrawTexture(Rect position, Texture image) => Place(position, "DrawTexture", image?.name ?? "");
		public static bool Button(Rect position, string text) => Button(position, text, new GUIStyle());
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect placed = Place(position, "Button", text.Length > 0 ? text : style.name);
			return click != null && placed.Contains(click.Value);
		}

		// Takes the frame's typed text when the last click fell in it; \b deletes.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			Rect placed = Place(position, "TextField", text);
			if (Input.typed == null || focus == null || !placed.Contains(focus.Value))
				return text;
			foreach (char ch in Input.typed)
				text = ch != '\b' ? text + ch : text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Place(clientRect, "Window", text);
			window = new Vector2(window.x + clientRect.x, window.y + clientRect.y);
			func(id);
			window = new Vector2(window.x - clientRect.x, window.y - clientRect.y);
			return clientRect;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			var pivot = new Vector3(pivotPoint.x, pivotPoint.y, 0);
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.Euler(0, 0, angle), Vector3.one) * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
