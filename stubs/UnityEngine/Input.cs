// Stand-in for the Unity engine: Input reads the state that the host set for this frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// These members keep Unity's names but not its numbers (Unity gives A the value 97), and many
	/// Unity keys are absent, so numeric casts to KeyCode do not match Unity.
	/// </summary>
	public enum KeyCode {
		None,
		A, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, AltGr, Ampersand, Asterisk, At, B, BackQuote, Backslash, Backspace, Break, C, CapsLock, Caret, Clear, Colon, Comma, D, Delete, Dollar, DoubleQuote, DownArrow, E, Equals, Escape, Exclaim, F, G, Greater, H, Hash, I, J, K, Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadDivide, KeypadEnter, KeypadEquals, KeypadMinus, KeypadMultiply, KeypadPeriod, KeypadPlus, L, LeftAlt, LeftArrow, LeftBracket, LeftCommand, LeftControl, LeftParen, LeftShift, Less, M, Minus, N, O, P, Period, Plus, Q, Question, Quote, R, Return, RightAlt, RightArrow, RightBracket, RightCommand, RightControl, RightParen, RightShift, S, Semicolon, Slash, Space, T, Tab, U, Underscore, UpArrow, V, W, X, Y, Z,
		JoystickButton0, JoystickButton1, JoystickButton2,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
		Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5, Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9,
		Joystick2Button10, Joystick2Button11, Joystick2Button12, Joystick2Button13, Joystick2Button14, Joystick2Button15, Joystick2Button16, Joystick2Button17, Joystick2Button18, Joystick2Button19
	}

	/// <summary>
	/// Only position exists here; Unity's Touch also carries fields such as fingerId and phase.
	/// </summary>
	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		internal static readonly bool[] mouse = new bool[3], lastMouse = new bool[3];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Touch[] touchList = new Touch[0];
		internal static int lastTouches;
		internal static Vector3 mousePos;

		// as the engine does on phones, the first touch also acts as mouse button 0
		public static Vector3 mousePosition { get { return touchList.Length > 0 ? (Vector3)touchList[0].position : mousePos; } }
		public static Touch[] touches { get { return touchList; } }
		public static int touchCount { get { return touchList.Length; } }

		// JoystickButtonN is button N of any pad
		static bool Held(HashSet<KeyCode> set, KeyCode k) {
			if (KeyCode.JoystickButton0 <= k && k <= KeyCode.JoystickButton2) {
				int n = k - KeyCode.JoystickButton0;
				return set.Contains(k) || set.Contains(KeyCode.Joystick1Button0 + n) || set.Contains(KeyCode.Joystick2Button0 + n);
			}
			return set.Contains(k);
		}
		public static bool GetKey(KeyCode k) { return Held(held, k); }
		public static bool GetKeyDown(KeyCode k) { return Held(held, k) && !Held(last, k); }
		public static bool GetKeyUp(KeyCode k) { return !Held(held, k) && Held(last, k); }
		static bool Mouse(int b, bool[] set, int touching) { return set[b] || (b == 0 && touching > 0); }
		public static bool GetMouseButton(int b) { return Mouse(b, mouse, touchList.Length); }
		public static bool GetMouseButtonDown(int b) { return Mouse(b, mouse, touchList.Length) && !Mouse(b, lastMouse, lastTouches); }
		public static bool anyKeyDown {
			get { return held.Any(k => !last.Contains(k)) || Enumerable.Range(0, 3).Any(GetMouseButtonDown); }
		}
		/// <summary>
		/// An axis the host never set reads 0 here, whereas Unity throws for an axis that is not
		/// set up in its input settings.
		/// </summary>
		public static float GetAxisRaw(string axis) { return axes.TryGetValue(axis, out float v) ? v : 0f; }

		// the host's side: what was held last frame becomes the "last" state before it sets this frame's
		internal static void NextFrame() {
			last.Clear();
			last.UnionWith(held);
			System.Array.Copy(mouse, lastMouse, 3);
			lastTouches = touchList.Length;
		}
	}
}
