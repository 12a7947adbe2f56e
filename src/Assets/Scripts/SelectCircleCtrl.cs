/*
 * Provides a keyboard and gamepad cursor, the select circle, that other scripts can use in place
 * of the mouse on platforms other than Android and iPhone. Its state lives in static fields, so
 * the position and visibility carry over between scenes, and the static query methods work without
 * an instance. Update moves the circle inside x ±2 and y ±1.2, sets its sprite from how long
 * confirm is held, and flashes its colour. It hides when the mouse is used inside that area and
 * shows again when a mapped key is pressed.
 */
using UnityEngine;

public class SelectCircleCtrl : MonoBehaviour {
	public Sprite[] Chr; //0:止まっている、1：動く、2：クリック
	public static bool cirf = false; //表示させるかどうか
	public static int circlicka = 0; //エンターを押した秒数に応じて大きさを変える
	public static int cirflasha = -1; //エンターフラグを点滅させる
	public static float cirx = 0; //SNIPEへの動作云々
	public static float ciry = 0; //SNIPEへの動作云々
	Vector2 tp_o;
	Transform ciTR;
	SpriteRenderer ciSR;
	// Start is called before the first frame update
	void Start() {
		// The circle reappears where it was left, because its position comes from the statics.
		// tp_o is seeded with the current mouse position so the first frame does not count as
		// mouse movement.
		ciTR = transform; ciSR = GetComponent<SpriteRenderer>(); circlicka = 0; cirflasha = -1; ciTR.position = new Vector3(cirx, ciry, 0.00f); ciSR.sprite = Chr[0]; ciSR.enabled = cirf; tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	// Update is called once per frame
	void Update() {
		// On Android and iPhone the circle is never shown or moved here, but tp_o is still updated
		// below.
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) {
			if (cirf) {
				// circlicka rises by one per frame while confirm is held, up to 5, and falls back
				// to 0 when released. After 3 held frames it is 3, which shows Chr[1]; Chr[2]
				// appears only at 5.
				if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.JoystickButton0)) { circlicka = Mathf.Min(circlicka + 1, 5); } else { circlicka = Mathf.Max(circlicka - 1, 0); }
				switch (circlicka) {
				case 0: ciSR.sprite = Chr[0]; break;
				case 5: ciSR.sprite = Chr[2]; break;
				default: ciSR.sprite = Chr[1]; break;
				}
				// cirflasha cycles from 0 to 15, and dividing by 4 gives four phases of four
				// frames each: phase 0 is white, phase 2 is dark grey, and phases 1 and 3 are mid
				// grey. Starting from -1 makes the first shown frame phase 0.
				cirflasha = (cirflasha + 1) % 16;
				switch (cirflasha / 4) {
				case 0: ciSR.color = new Color(1.00f, 1.00f, 1.00f, 0.75f); break;
				case 2: ciSR.color = new Color(0.50f, 0.50f, 0.50f, 0.75f); break;
				default: ciSR.color = new Color(0.75f, 0.75f, 0.75f, 0.75f); break;
				}
				// Each held direction moves the circle 0.03 units per frame, clamped to the same
				// box the mouse checks below use.
				if (Input.GetKey(KeyCode.DownArrow) || Input.GetAxisRaw("Y_1P") < 0) { ciry = Mathf.Max(ciry - 0.03f, -1.20f); }
				if (Input.GetKey(KeyCode.UpArrow) || Input.GetAxisRaw("Y_1P") > 0) { ciry = Mathf.Min(ciry + 0.03f, 1.20f); }
				if (Input.GetKey(KeyCode.LeftArrow) || Input.GetAxisRaw("X_1P") < 0) { cirx = Mathf.Max(cirx - 0.03f, -2.00f); }
				if (Input.GetKey(KeyCode.RightArrow) || Input.GetAxisRaw("X_1P") > 0) { cirx = Mathf.Min(cirx + 0.03f, 2.00f); }
				ciTR.position = new Vector3(cirx, ciry, 0.00f);
			}
			if (cirf) {
				// The circle hides only when no mapped key, axis or joystick button is active and
				// the mouse is inside [-2,2) by [-1.2,1.2). The mouse must also have moved more
				// than 0.02 units on one axis since last frame, or have a button held. Hiding
				// resets the size and flash counters.
				if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.Return) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl) && Input.GetAxisRaw("Y_1P") == 0 && Input.GetAxisRaw("X_1P") == 0 && !Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && !Input.GetKey(KeyCode.JoystickButton2) && -2 <= Camera.main.ScreenToWorldPoint(Input.mousePosition).x && Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2 && -1.2f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).y && Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f && (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f || Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))) { cirf = false; circlicka = 0; cirflasha = -1; ciSR.enabled = cirf; }
			}
			else if (!(-2 <= Camera.main.ScreenToWorldPoint(Input.mousePosition).x && Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2 && -1.2f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).y && Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f && (Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f || Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f || Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)))) {
				if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetAxisRaw("Y_1P") != 0 || Input.GetAxisRaw("X_1P") != 0 || Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) || Input.GetKey(KeyCode.JoystickButton2)) { cirf = true; ciSR.enabled = cirf; }
			}
		}
		// tp_o is refreshed after the checks, so the next frame measures mouse movement against
		// this frame's position.
		tp_o = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	/// <summary>
	/// The value comes from the statics, so it stays valid after the circle hides and keeps its
	/// last position.
	/// </summary>
	public static Vector3 SelectCirclePosition() {
		return new Vector3(cirx, ciry, 0.00f);
	}
	/// <summary>
	/// n chooses the button: 0 is Return or joystick 0, 1 is either Shift or joystick 1, and 2 is
	/// either Control or joystick 2. Any other n, or a hidden circle, returns false.
	/// </summary>
	public static bool GetSelectCircle(int n) {
		if (cirf) { switch (n) { case 0: return Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.JoystickButton0); case 1: return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.JoystickButton1); case 2: return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.JoystickButton2); default: return false; } }
		else { return false; }
	}
	/// <summary>
	/// Same mapping as GetSelectCircle, but true only on the frame the key goes down.
	/// </summary>
	public static bool GetSelectCircleDown(int n) {
		if (cirf) { switch (n) { case 0: return Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0); case 1: return Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.JoystickButton1); case 2: return Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.JoystickButton2); default: return false; } }
		else { return false; }
	}
	/// <summary>
	/// Same mapping as GetSelectCircle, but true only on the frame the key is released.
	/// </summary>
	public static bool GetSelectCircleUp(int n) {
		if (cirf) { switch (n) { case 0: return Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0); case 1: return Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift) || Input.GetKeyUp(KeyCode.JoystickButton1); case 2: return Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetKeyUp(KeyCode.JoystickButton2); default: return false; } }
		else { return false; }
	}
}
