// Stand-in for Unity 3's UnityEngine (not Unity's code): time, prefs, levels, the iPhone's input, audio, textures,
// cameras, GUI elements and WWW, each holding the state that Hobo Heli's scripts read and write.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Time {
		public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in this dictionary, so nothing is kept between runs, unlike Unity, which
		/// saves them.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { return values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application {
		internal static object requested;
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		/// <summary>
		/// Always false here, whereas Unity gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int index) { requested = index; }
		public static void LoadLevel(string name) { requested = name; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Screen {
		/// <summary>
		/// A fixed 480 by 320 here, where Unity gives the real screen size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 320; } }
	}

	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct iPhoneTouch {
		public int fingerId;
		public Vector2 position;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput {
		public static int touchCount { get { return Host.touches.Count; } }
		public static iPhoneTouch GetTouch(int index) { return Host.touches[index]; }
	}

	public static class Input {
		internal static bool mouseDown, mouseHeld, mouseUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static bool GetKey(string name) { return Host.keys.Contains(name); }
		public static float GetAxis(string axisName) { return Host.axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" ? mouseDown : Host.buttonsDown.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public class iPhoneKeyboard {
		public static bool autorotateToLandscapeLeft;
		public string text;
		public bool done { get; internal set; }
		/// <summary>
		/// The keyboard type is ignored here, whereas Unity picks the keyboard's layout by it.
		/// </summary>
		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType) {
			return Host.keyboard = new iPhoneKeyboard { text = text ?? "" };
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets isPlaying, which stays true until Stop. Unity plays the clip and clears
		/// isPlaying when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		/// <summary>
		/// Width and height are ignored here, whereas Unity makes a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
		public static Camera main {
			get { return Scene.Active().Where(g => g.tag == "MainCamera").Select(g => g.camera).FirstOrDefault(c => c != null && c.enabled); }
		}
		// A ray from the camera through a point of the screen (pixels from the bottom left), through its field of view.
		public Ray ScreenPointToRay(Vector3 position) {
			float tan = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
			var direction = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.TransformDirection(direction));
		}
	}

	public class GUIElement : Behaviour {
		internal virtual Rect ScreenRect() { return new Rect(); }
	}

	public class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		internal override Rect ScreenRect() {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
	}

	public class GUILayer : Behaviour {
		// The topmost enabled GUITexture on an active object whose rectangle holds the point.
		public GUIElement HitTest(Vector3 screenPosition) {
			return Scene.Active().SelectMany(g => g.components.OfType<GUITexture>())
				.Where(t => t.enabled && t.ScreenRect().Contains(screenPosition))
				.OrderByDescending(t => t.transform.position.z).FirstOrDefault();
		}
	}

	public class GUIStyle { }

	public class GUISkin : Object { }

	// The immediate GUI: labels are recorded for the host to read; a button answers a mouse-up inside it.
	public static class GUI {
		public static GUISkin skin;
		public static Color color = Color.white;
		static Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2 offset { get { return offsets.Count == 0 ? Vector2.zero : offsets.Peek(); } }
		internal static void BeginFrame() { offsets.Clear(); Host.labels.Clear(); }
		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		public static void Label(Rect position, string text) { Host.labels.Add((Place(position), text)); }
		/// <summary>
		/// The style is ignored here, as in the Button overload below, whereas Unity draws with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static bool Button(Rect position, string text) {
			Host.labels.Add((Place(position), text));
			var point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.mouseUp && Place(position).Contains(point);
		}
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			offsets.Push(offset + new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y));
			// The position comes back unchanged and nothing is clipped, whereas Unity returns the
			// position the player scrolled to.
			return scrollPosition;
		}
		public static void EndScrollView() { if (offsets.Count > 0) offsets.Pop(); }
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	// A real HTTP request through the framework's HttpClient; a coroutine that yields it waits until it is done.
	public class WWW {
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;
		public WWW(string url) { request = Fetch(client.GetAsync(url)); }
		public WWW(string url, WWWForm form) { request = Fetch(client.PostAsync(url, new FormUrlEncodedContent(form.fields))); }
		static async Task<string> Fetch(Task<HttpResponseMessage> send) {
			HttpResponseMessage response = await send;
			response.EnsureSuccessStatusCode();
			return await response.Content.ReadAsStringAsync();
		}
		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
	}
}

namespace Boo.Lang {
	// Boo's runtime namespace, which the scripts converted from Boo name in a using line and no more.
	public static class Builtins { }
}
