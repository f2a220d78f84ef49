// The host's hooks, not Unity's API: whoever plays the engine and the device (the example program, a test)
// runs frames, touches the screen, holds keys, types on the keyboard and keeps prefabs out of the scene with these.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Host {
		public static List<iPhoneTouch> touches = new List<iPhoneTouch>();
		public static HashSet<string> keys = new HashSet<string>(), buttonsDown = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static iPhoneKeyboard keyboard;
		// What the immediate GUI showed in the last frame: each label's or button's rectangle (from the top left) and text.
		public static List<(Rect rect, string text)> labels = new List<(Rect, string)>();
		static float fixedTime;

		// One frame of the given length, in Unity's order.
		public static void Frame(float seconds = 1 / 30f) {
			Scene.frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			iPhoneTouch? first = touches.Count > 0 ? touches[0] : (iPhoneTouch?)null;
			Input.mouseDown = first?.phase == iPhoneTouchPhase.Began;
			Input.mouseUp = first?.phase == iPhoneTouchPhase.Ended || first?.phase == iPhoneTouchPhase.Canceled;
			Input.mouseHeld = first != null && !Input.mouseUp;
			if (first != null) Input.mousePosition = first.Value.position;
			Scene.inFrame = true;
			try {
				Scene.StartPending();
				float frameDelta = Time.deltaTime;
				while (Time.timeScale > 0 && fixedTime + Time.fixedDeltaTime <= Time.time) {
					fixedTime += Time.fixedDeltaTime;
					Time.deltaTime = Time.fixedDeltaTime;
					Scene.Broadcast("FixedUpdate");
					Physics.Step(Time.fixedDeltaTime);
				}
				fixedTime = Mathf.Max(fixedTime, Time.time - Time.fixedDeltaTime);
				Time.deltaTime = frameDelta;
				Scene.Broadcast("Update");
				Scene.ResumeCoroutines();
				Scene.Broadcast("LateUpdate");
				GUI.BeginFrame();
				Scene.Broadcast("OnGUI");
				foreach (Object o in Scene.pendingDestroy.ToList()) Scene.DestroyNow(o);
				Scene.pendingDestroy.Clear();
				if (Application.requested != null) {
					object level = Application.requested;
					Application.requested = null;
					Scene.LoadLevel();
					Physics.contacts.Clear();
					Application.loadedLevel = level is int i ? i : (string)level == "MainMenu" ? 0 : -1;
					Application.loadedLevelName = level as string ?? (Application.loadedLevel == 0 ? "MainMenu" : level.ToString());
				}
			} finally {
				Scene.inFrame = false;
			}
			touches.RemoveAll(t => t.phase == iPhoneTouchPhase.Ended || t.phase == iPhoneTouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++) touches[i] = new iPhoneTouch { fingerId = touches[i].fingerId, position = touches[i].position, phase = iPhoneTouchPhase.Stationary };
			buttonsDown.Clear();
		}

		// Frames of the given length until the given time has passed.
		public static void Run(float seconds, float frame = 1 / 30f) {
			for (float t = 0; t < seconds - 1e-4f; t += frame) Frame(frame);
		}

		// A finger on the screen, in pixels from the bottom left: it begins, moves or ends.
		public static void Touch(float x, float y, iPhoneTouchPhase phase = iPhoneTouchPhase.Began, int fingerId = 0) {
			touches.RemoveAll(t => t.fingerId == fingerId);
			touches.Add(new iPhoneTouch { fingerId = fingerId, position = new Vector2(x, y), phase = phase });
		}

		// A finger down for a frame and up the next.
		public static void Tap(float x, float y) {
			Touch(x, y);
			Frame();
			Touch(x, y, iPhoneTouchPhase.Ended);
			Frame();
		}

		// The player types on the on-screen keyboard that a script opened, and presses Done.
		public static void Type(string text) {
			keyboard.text = text;
			keyboard.done = true;
		}

		// Keeps an object and all below it out of the scene, as a prefab: no events, not found, only copied.
		public static GameObject Prefab(GameObject go) {
			foreach (Transform t in go.transform.Descendants()) {
				t.gameObject.prefab = true;
				Scene.objects.Remove(t.gameObject);
			}
			return go;
		}

		// Everything back to a fresh start of the program: an empty scene, no prefs, time 0, the device untouched.
		public static void Reset() {
			foreach (GameObject g in Scene.objects.ToList()) Scene.DestroyNow(g);
			Scene.kept.Clear();
			Scene.coroutines.Clear();
			Scene.pendingDestroy.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = Time.deltaTime = fixedTime = 0;
			Time.timeScale = 1;
			touches.Clear();
			keys.Clear();
			buttonsDown.Clear();
			axes.Clear();
			acceleration = Vector3.zero;
			keyboard = null;
			labels.Clear();
			Input.mousePosition = Vector3.zero;
			Application.requested = null;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			AudioListener.volume = 1;
			GUI.color = Color.white;
			GUI.skin = null;
			Physics.ignored.Clear();
			Physics.contacts.Clear();
		}
	}
}
