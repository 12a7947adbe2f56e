/*
 * Runs the title screen's nested menus: Start caches nine menu panels, ChangeMenu shows exactly
 * one of them and records the current menu, sub-index and step in menun, and Update routes each
 * click or select-circle press by the hit button's tag and the current menu. The key-config menus
 * capture keyboard or pad inputs one step at a time into the static Title_ButtonCtrl.keyconf and
 * padconf arrays and store them in PlayerPrefs. The file menu either loads a save slot into
 * Game_WarpJudge statics through SelectFile or, on a long hold, erases it through DeleteFile.
 * Setting pbn starts a frame countdown that fades out and then loads the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleSel_ButtonCtrl : MonoBehaviour {
	/// <summary>
	/// Current state as [menu number, sub-index, step]; only ChangeMenu writes it. The sub-index
	/// selects the binding set (0 and 1 keyboard, 2 and 3 pad), and the step is the binding
	/// currently being captured.
	/// </summary>
	private int[] menun = new int[3];
	private KeyCodeSetter configKCS = new KeyCodeSetter ();
	/// <summary>
	/// The index of each panel is the menu number used by ChangeMenu and by Update's switches,
	/// fixed by the order of the Find calls in Start.
	/// </summary>
	private GameObject[] menuGO = new GameObject[9];
	/// <summary>
	/// Sound-test BGM counter in 0..12, where 0 means stop and any other value plays BGM index
	/// bgmtrack - 1.
	/// </summary>
	private int bgmtrack;
	/// <summary>
	/// Sound-test SE counter in 0..34, passed straight to sePlay.
	/// </summary>
	private int setrack;
	/// <summary>
	/// Pending scene change: -1 means none, 0 loads the selected file and 1 reloads the title
	/// scene; any other value blocks all menu input.
	/// </summary>
	private int pbn;
	/// <summary>
	/// Countdown in frames. It starts at 46, so the first countdown frame reaches 45 and starts the
	/// fade-out, and the scene loads when it hits 0.
	/// </summary>
	private int pbc;
	/// <summary>
	/// Save slot armed for deletion (-1 for none), with delt counting the frames the delete button
	/// has been held.
	/// </summary>
	private int deln;
	private int delt;
	/// <summary>
	/// Frames spent on the main menu, which drives the idle sprite animation in Update.
	/// </summary>
	private int grc;
	private Vector2 tp;
	private Collider2D col;
	public Sprite[] grapChr;
	public LayerMask ckLM;
	private SpriteRenderer grapSR;
	private SoundManager soundM;

	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so every panel must be active when Start
		// runs; the references stay valid after ChangeMenu deactivates the panels.
		menuGO [0] = GameObject.Find ("Menu_Main");
		menuGO [1] = GameObject.Find ("Menu_File");
		menuGO [2] = GameObject.Find ("Menu_Option_A");
		menuGO [3] = GameObject.Find ("Menu_Option_P");
		menuGO [4] = GameObject.Find ("Menu_KConfig");
		menuGO [5] = GameObject.Find ("Menu_KConfigQ");
		menuGO [6] = GameObject.Find ("Menu_KConfiging");
		menuGO [7] = GameObject.Find ("Menu_Volume");
		menuGO [8] = GameObject.Find ("Menu_STest");
		grapSR = menuGO[0].transform.Find ("Menu_B").Find ("Menu_G").GetComponent<SpriteRenderer> ();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		// BGM starts only when nothing is already playing, so a track still running from an
		// earlier scene is not restarted.
		if (soundM.bgmCheck () == false) {
			soundM.bgmPlay (0, 0.25f * Title_ButtonCtrl.bgmvol);
		}
		grc = 0;
		bgmtrack = 0;
		setrack = 0;
		pbn = -1;
		pbc = 46;
		deln = -1;
		delt = 0;
		// Hides the other eight panels and sets menun to the main menu before the fade-in begins.
		ChangeMenu (0, 0, 0);
		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update () {
		int i, j, k;

		int keyn = -1;
		// Idle animation: after 1800 main-menu frames, SE 33 plays once and the sprite cycles
		// through grapChr[1..4], changing every 4 frames. For example, grc = 1805 gives (5 / 4) %
		// 4 + 1 = 2. Leaving the main menu resets the counter and sprite 0.
		if (menun [0] == 0) {
			grc++;
			if (grc >= 1800) {
				if (grc == 1800) {
					soundM.sePlay (33, 0.375f * Title_ButtonCtrl.sevol);
				}
				grapSR.sprite = grapChr [Mathf.FloorToInt ((grc - 1800) / 4) % 4 + 1];
			}
		} else {
			if (grc > 0) {
				grc = 0;
				grapSR.sprite = grapChr [0];
			}
		}
		// Menu input is read only while no scene change is pending.
		if (pbn == -1) {
			// Menu 6 captures a binding from any key press instead of reading button clicks.
			if (menun [0] == 6) {
				if (Input.anyKeyDown) {
					switch (menun [1]) {
					case 0:
					case 1:
						{
							keyn = -1;
							// Takes the first keyboard index whose KeyCode, via configKCS, went
							// down this frame.
							for (i = 0; i < KeyCodeSetter.b_keyc.Length; i++) {
								if (Input.GetKeyDown (configKCS.KNumToKey (i))) {
									keyn = i;
									break;
								}
							}
							// Rejects a key already bound to an earlier step of the same set; only
							// steps before the current one are compared.
							for (i = 0; i < menun [2]; i++) {
								if (keyn == Title_ButtonCtrl.keyconf [menun [1], i]) {
									keyn = -1;
									break;
								}
							}
							// Breaking here leaves the case without advancing the step, so the
							// user must press a different key.
							if (keyn == -1) {
								soundM.sePlay (4, 0.375f * Title_ButtonCtrl.sevol);
								break;
							}
							switch (menun [2]) {
							case 0:
								soundM.sePlay (2, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 1:
								soundM.sePlay (8, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 2:
								soundM.sePlay (17, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 3:
								soundM.sePlay (18, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 4:
								soundM.sePlay (7, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 5:
								soundM.sePlay (10, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 6:
								soundM.sePlay (19, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 7:
								soundM.sePlay (5, 0.375f * Title_ButtonCtrl.sevol);
								break;
							}
							Title_ButtonCtrl.keyconf [menun [1], menun [2]] = keyn;
							// Step 7 is the eighth and last key. All eight are saved as
							// KeyConfig_{set}_{i} before returning to menu 4; otherwise ChangeMenu
							// advances the step, which also updates the prompt.
							if (menun [2] == 7) {
								for (i = 0; i < 8; i++) {
									PlayerPrefs.SetInt ("KeyConfig_" + menun [1] + "_" + i, Title_ButtonCtrl.keyconf [menun [1], i]);
								}
								PlayerPrefs.Save ();
								ChangeMenu (4, 0, 0);
							} else {
								ChangeMenu (6, menun [1], menun [2] + 1);
							}
							break;
						}
					case 2:
					case 3:
						{
							keyn = -1;
							// There is no break, so when several pad inputs go down in the same
							// frame, the highest matching index is kept.
							for (i = 0; i < KeyCodeSetter.b_padc.Length; i++) {
								if (Input.GetKeyDown (configKCS.PNumToKey (i))) {
									keyn = i;
								}
							}
							for (i = 0; i < menun [2]; i++) {
								// Pad sets 2 and 3 map to padconf rows 0 and 1. Their PlayerPrefs
								// keys keep the set number 2 or 3, so they do not collide with
								// keyboard sets 0 and 1.
								if (keyn == Title_ButtonCtrl.padconf [menun [1] - 2, i]) {
									keyn = -1;
									break;
								}
							}
							if (keyn == -1) {
								soundM.sePlay (4, 0.375f * Title_ButtonCtrl.sevol);
							} else {
								switch (menun [2]) {
								case 0:
									soundM.sePlay (7, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 1:
									soundM.sePlay (10, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 2:
									soundM.sePlay (19, 0.375f * Title_ButtonCtrl.sevol);
									break;
								case 3:
									soundM.sePlay (5, 0.375f * Title_ButtonCtrl.sevol);
									break;
								}
								Title_ButtonCtrl.padconf [menun [1] - 2, menun [2]] = keyn;
								// Pad sets have four steps, so step 3 is the last one; after it
								// the four values are saved and menu 4 returns.
								if (menun [2] == 3) {
									for (i = 0; i < 4; i++) {
										PlayerPrefs.SetInt ("KeyConfig_" + menun [1] + "_" + i, Title_ButtonCtrl.padconf [menun [1] - 2, i]);
									}
									PlayerPrefs.Save ();
									ChangeMenu (4, 0, 0);
								} else {
									ChangeMenu (6, menun [1], menun [2] + 1);
								}
							}
							break;
						}
					}
				}
			} else {
				// A left click uses the mouse position converted to world space, and a
				// select-circle press uses the circle's position. OverlapPoint on ckLM finds the
				// button collider, whose tag picks the button while menun[0] picks what that
				// button does.
				if (Input.GetMouseButtonDown (0) || SelectCircleCtrl.GetSelectCircleDown (0)) {
					if (Input.GetMouseButtonDown (0)) {
						tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					} else {
						tp = SelectCircleCtrl.SelectCirclePosition ();
					}
					col = Physics2D.OverlapPoint (tp, ckLM);
					if (col != null) {
						if (col.gameObject.tag == "Button_0") {
							switch (menun [0]) {
							case 0:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (1, 0, 0);
								break;
							case 1:
								SelectFile (0);
								break;
							case 2:
							case 3:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (4, 0, 0);
								break;
							case 4:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (5, 0, 0);
								break;
							case 5:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (4, 0, 0);
								break;
							case 7:
								Title_ButtonCtrl.bgmvol = 0;
								soundM.bgmVolC (0.25f * Title_ButtonCtrl.bgmvol);
								break;
							case 8:
								// Adding 12 modulo 13 steps back with wraparound, so 0 becomes 12.
								bgmtrack = (bgmtrack + 12) % 13;
								GameObject.Find ("T_Title_1").GetComponent<Text> ().text = bgmtrack.ToString ("D2");
								break;
							}
						} else if (col.gameObject.tag == "Button_1") {
							switch (menun [0]) {
							case 0:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								// The options panel depends on platform: Android and iPhone get
								// menu 2, others menu 3. Both are handled identically in these
								// switches.
								if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
									ChangeMenu (2, 0, 0);
								} else {
									ChangeMenu (3, 0, 0);
								}
								break;
							case 1:
								// Odd-numbered buttons in the file menu only arm deletion of a
								// slot; the slot is erased only after the hold handled further
								// down.
								deln = 0;
								delt = 0;
								break;
							case 2:
							case 3:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (7, 0, 0);
								break;
							case 4:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (5, 1, 0);
								break;
							case 5:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (6, menun [1], 0);
								break;
							case 7:
								Title_ButtonCtrl.bgmvol = 1;
								soundM.bgmVolC (0.25f * Title_ButtonCtrl.bgmvol);
								break;
							case 8:
								bgmtrack = (bgmtrack + 1) % 13;
								GameObject.Find ("T_Title_1").GetComponent<Text> ().text = bgmtrack.ToString ("D2");
								break;
							}
						} else if (col.gameObject.tag == "Button_2") {
							switch (menun [0]) {
							case 0:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								// Setting pbn to 1 starts the countdown that reloads the title
								// scene.
								pbn = 1;
								break;
							case 1:
								SelectFile (1);
								break;
							case 2:
							case 3:
								// BGM stops when entering the sound test; its Button_6 restarts
								// track 0 when leaving.
								soundM.bgmStop ();
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (8, 0, 0);
								break;
							case 4:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (5, 2, 0);
								break;
							case 7:
								Title_ButtonCtrl.bgmvol = 2;
								soundM.bgmVolC (0.25f * Title_ButtonCtrl.bgmvol);
								break;
							case 8:
								if (bgmtrack == 0) {
									soundM.bgmStop ();
								} else {
									soundM.bgmPlay (bgmtrack - 1, 0.25f * Title_ButtonCtrl.bgmvol);
								}
								break;
							}
						} else if (col.gameObject.tag == "Button_3") {
							switch (menun [0]) {
							case 1:
								deln = 1;
								delt = 0;
								break;
							case 2:
							case 3:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (0, 0, 0);
								break;
							case 4:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (5, 3, 0);
								break;
							case 7:
								Title_ButtonCtrl.bgmvol = 3;
								soundM.bgmVolC (0.25f * Title_ButtonCtrl.bgmvol);
								break;
							case 8:
								// Adding 34 modulo 35 steps back with wraparound, so 0 becomes 34.
								setrack = (setrack + 34) % 35;
								GameObject.Find ("T_Title_3").GetComponent<Text> ().text = setrack.ToString ("D2");
								break;
							}
						} else if (col.gameObject.tag == "Button_4") {
							switch (menun [0]) {
							case 1:
								SelectFile (2);
								break;
							case 4:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
									ChangeMenu (2, 0, 0);
								} else {
									ChangeMenu (3, 0, 0);
								}
								break;
							case 7:
								Title_ButtonCtrl.sevol = 0;
								soundM.sePlay (0, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 8:
								setrack = (setrack + 1) % 35;
								GameObject.Find ("T_Title_3").GetComponent<Text> ().text = setrack.ToString ("D2");
								break;
							}
						} else if (col.gameObject.tag == "Button_5") {
							switch (menun [0]) {
							case 1:
								deln = 2;
								delt = 0;
								break;
							case 4:
								soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
								// Restores the built-in bindings for both keyboard and both pad
								// sets.
								Title_ButtonCtrl.keyconf = new int[,] { 
									{ 96, 30, 62, 82, 20, 99, 101, 80 }, 
									{ 51, 45, 47, 49, 46, 44, 48, 52 }
								};
								Title_ButtonCtrl.padconf = new int[,] { 
									{ 3, 2, 5, 8 }, 
									{ 23, 22, 25, 28 }
								};
								// Erases the stored entries for every set: j covers keyboard sets
								// 0 and 1 with 8 keys each, and j + 2 covers pad sets 2 and 3 with
								// 4 keys each.
								for (j = 0; j < 2; j++) {
									for (k = 0; k < 8; k++) {
										PlayerPrefs.DeleteKey ("KeyConfig_" + j + "_" + k);
									}
									for (k = 0; k < 4; k++) {
										PlayerPrefs.DeleteKey ("KeyConfig_" + (j + 2) + "_" + k);
									}
								}
								PlayerPrefs.Save ();
								break;
							case 7:
								Title_ButtonCtrl.sevol = 1;
								soundM.sePlay (0, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 8:
								soundM.sePlay (setrack, 0.375f * Title_ButtonCtrl.sevol);
								break;
							}
						} else if (col.gameObject.tag == "Button_6") {
							switch (menun [0]) {
							case 1:
								SelectFile (3);
								break;
							case 7:
								Title_ButtonCtrl.sevol = 2;
								soundM.sePlay (0, 0.375f * Title_ButtonCtrl.sevol);
								break;
							case 8:
								soundM.bgmPlay (0, 0.25f * Title_ButtonCtrl.bgmvol);
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
									ChangeMenu (2, 0, 0);
								} else {
									ChangeMenu (3, 0, 0);
								}
								break;
							}
						} else if (col.gameObject.tag == "Button_7") {
							switch (menun [0]) {
							case 1:
								deln = 3;
								delt = 0;
								break;
							case 7:
								Title_ButtonCtrl.sevol = 3;
								soundM.sePlay (0, 0.375f * Title_ButtonCtrl.sevol);
								break;
							}
						} else if (col.gameObject.tag == "Button_8") {
							switch (menun [0]) {
							case 1:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								ChangeMenu (0, 0, 0);
								break;
							case 7:
								soundM.sePlay (3, 0.375f * Title_ButtonCtrl.sevol);
								// Volumes are written to PlayerPrefs only when leaving through
								// this button; the volume buttons above only change them for the
								// running session.
								PlayerPrefs.SetInt ("BGMVolume", Title_ButtonCtrl.bgmvol);
								PlayerPrefs.SetInt ("SEVolume", Title_ButtonCtrl.sevol);
								PlayerPrefs.Save ();
								if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
									ChangeMenu (2, 0, 0);
								} else {
									ChangeMenu (3, 0, 0);
								}
								break;
							}
						}
					}
				} else if (Input.GetMouseButtonDown (1) || SelectCircleCtrl.GetSelectCircleDown (1)) {
					// A secondary press on a pad binding screen swaps every binding of that set
					// between the two halves of the 0..39 range, then saves and redraws it. For
					// example, 3 + 20 = 23, and 23 + 20 = 43 % 40 = 3.
					if (menun [0] == 5) {
						if (menun [1] == 2) {
							soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
							for (i = 0; i < 4; i++) {
								Title_ButtonCtrl.padconf [0, i] = (Title_ButtonCtrl.padconf [0, i] + 20) % 40;
							}
							for (i = 0; i < 4; i++) {
								PlayerPrefs.SetInt ("KeyConfig_2_" + i, Title_ButtonCtrl.padconf [menun [1] - 2, i]);
							}
							PlayerPrefs.Save ();
							ChangeMenu (5, 2, 0);
						} else if (menun [1] == 3) {
							soundM.sePlay (1, 0.375f * Title_ButtonCtrl.sevol);
							for (i = 0; i < 4; i++) {
								Title_ButtonCtrl.padconf [1, i] = (Title_ButtonCtrl.padconf [1, i] + 20) % 40;
							}
							for (i = 0; i < 4; i++) {
								PlayerPrefs.SetInt ("KeyConfig_3_" + i, Title_ButtonCtrl.padconf [menun [1] - 2, i]);
							}
							PlayerPrefs.Save ();
							ChangeMenu (5, 3, 0);
						}
					} else if (menun [0] == 8) {
						// In the sound test, a secondary press on Button_2 or Button_5 picks a
						// random track. Random.Range with int arguments excludes the upper bound,
						// giving BGM 1..12 and SE 0..34.
						if (Input.GetMouseButtonDown (1)) {
							tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
						} else {
							tp = SelectCircleCtrl.SelectCirclePosition ();
						}
						col = Physics2D.OverlapPoint (tp, ckLM);
						if (col != null) {
							if (col.gameObject.tag == "Button_2") {
								bgmtrack = Random.Range (1, 13);
								GameObject.Find ("T_Title_1").GetComponent<Text> ().text = bgmtrack.ToString ("D2");
								if (bgmtrack == 0) {
									soundM.bgmStop ();
								} else {
									soundM.bgmPlay (bgmtrack - 1, 0.25f * Title_ButtonCtrl.bgmvol);
								}
							} else if (col.gameObject.tag == "Button_5") {
								setrack = Random.Range (0, 35);
								GameObject.Find ("T_Title_3").GetComponent<Text> ().text = setrack.ToString ("D2");
								soundM.sePlay (setrack, 0.375f * Title_ButtonCtrl.sevol);
							}
						}
					}
				}
				// The armed deletion proceeds while the press stays on any of the four delete
				// buttons. delt counts frames, and the slot is erased at frame 300.
				if (menun [0] == 1) {
					if (deln != -1) {
						if (Input.GetMouseButton (0) || SelectCircleCtrl.GetSelectCircle (0)) {
							if (Input.GetMouseButton (0)) {
								tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
							} else {
								tp = SelectCircleCtrl.SelectCirclePosition ();
							}
							col = Physics2D.OverlapPoint (tp, ckLM);
							if (col != null) {
								if (col.gameObject.tag == "Button_1" || col.gameObject.tag == "Button_3" || col.gameObject.tag == "Button_5" || col.gameObject.tag == "Button_7") {
									delt++;
									if (delt == 300) {
										DeleteFile (deln);
										deln = -1;
										delt = 0;
										ChangeMenu (1, 0, 0);
									} else if (delt % 60 == 1) {
										soundM.sePlay (0, 0.375f * Title_ButtonCtrl.sevol);
									} else if (delt % 15 == 1) {
										soundM.sePlay (0, 0.125f * Title_ButtonCtrl.sevol);
									}
								}
							} else {
								// Moving off every button, or releasing the press, disarms the
								// deletion and loses the held time.
								deln = -1;
							}
						} else {
							deln = -1;
						}
					}
				}
			}
		} else {
			// Frame 45 starts the fade-out, and 44 frames later pbc reaches 0 and the scene loads.
			pbc--;
			if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				// Keeps the SoundManager alive across the scene load.
				Object.DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				switch (pbn) {
				case 0:
					soundM.bgmStop ();
					// stage_m 8 is what SelectFile sets for a file without an autosave. Such a
					// file enters "game" at stage 8 if goalf[0] is set, otherwise at stage 0. Any
					// other stage_m loads "asdata".
					if (Game_WarpJudge.stage_m == 8) {
						if (Game_WarpJudge.goalf [0]) {
							Game_WarpJudge.stage_m = 8;
							Game_WarpJudge.area_m = 0;
							Game_WarpJudge.stage = Game_WarpJudge.b_stagel [Game_WarpJudge.stage_m,Game_WarpJudge.area_m];
							Game_WarpJudge.area = -1;
							SceneManager.LoadScene ("game");
						} else {
							Game_WarpJudge.stage_m = 0;
							Game_WarpJudge.area_m = 0;
							Game_WarpJudge.stage = Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m,Game_WarpJudge.area_m];
							Game_WarpJudge.area = -1;
							SceneManager.LoadScene ("game");
						}
					} else {
						SceneManager.LoadScene ("asdata");
					}
					break;
				case 1:
					SceneManager.LoadScene ("title");
					break;
				}
			}
		}
	}

	/// <summary>
	/// Deactivates all nine panels, activates panel numa, fills that panel's text and records
	/// (numa, numb, numc) in menun last, so menun still holds the previous menu while the body
	/// runs.
	/// </summary>
	private void ChangeMenu(int numa, int numb, int numc) {
		int i, j;
		int[] numf = new int[3];
		string strs = "";
		for (i = 0; i < 9; i++) {
			menuGO [i].SetActive (false);
		}
		menuGO [numa].SetActive (true);
		switch (numa) {
		case 1:
			for (i = 0; i < 4; i++) {
				// A missing AutoSaveF, read with the default -1, means the slot has never been
				// saved.
				numf [0] = PlayerPrefs.GetInt ("File_" + i + "_AutoSaveF", -1);
				if (numf [0] == -1) {
					// Slot buttons are the even T_Button_ entries 0, 2, 4 and 6, matching
					// Button_0/2/4/6 in Update, which select slots 0..3.
					menuGO [numa].transform.Find ("Menu_Canvas").transform.Find ("T_Button_" + (i * 2)).GetComponent<Text> ().text = "[" + (i + 1) + "] 始めから";
				} else {
					// Dividing by 2^7 = 128 and taking % 2 tests bit 7 of Goal; this label takes
					// priority over the others.
					if (Mathf.FloorToInt (PlayerPrefs.GetInt ("File_" + i + "_Goal", 0) / (int)Mathf.Pow (2, 7)) % 2 == 1) {
						menuGO [numa].transform.Find ("Menu_Canvas").transform.Find ("T_Button_" + (i * 2)).GetComponent<Text> ().text = "[" + (i + 1) + "] 全クリア";
					} else if (numf [0] == 0) {
						numf [1] = PlayerPrefs.GetInt ("File_" + i + "_Goal", 0);
						numf [2] = 0;
						// Counts the set bits 0..7 of Goal; for example, Goal = 5 (binary 101)
						// shows 2/8.
						for (j = 0; j < 8; j++) {
							if (Mathf.FloorToInt (numf [1] / (int)Mathf.Pow (2, j)) % 2 == 1) {
								numf [2]++;
							}
						}
						menuGO [numa].transform.Find ("Menu_Canvas").transform.Find ("T_Button_" + (i * 2)).GetComponent<Text> ().text = "[" + (i + 1) + "] 面選 " + numf [2] + "/8";
					} else {
						numf [1] = PlayerPrefs.GetInt ("File_" + i + "_AS_StageM", 8);
						numf [2] = PlayerPrefs.GetInt ("File_" + i + "_AS_AreaM", 0);
						// Shows the suspended stage and area, with the area displayed one-based.
						menuGO [numa].transform.Find ("Menu_Canvas").transform.Find ("T_Button_" + (i * 2)).GetComponent<Text> ().text = "[" + (i + 1) + "] 中断 " + numf [1] + "-" + (numf [2] + 1);
					}
				}
			}
			break;
		case 5:
			switch (numb) {
			case 0:
				// Menu 5 lists the current bindings of set numb, converted to text with KNumToStr
				// for keyboard and PNumToStr for pad.
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = "上　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 0]) + "\n下　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 1]) + "\n左　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 2]) + "\n右　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 3]) + "\n跳　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 4]) + "\n弾　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 5]) + "\n変　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 6]) + "\n停止：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [0, 7]);
				break;
			case 1:
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = "上　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 0]) + "\n下　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 1]) + "\n左　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 2]) + "\n右　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 3]) + "\n跳　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 4]) + "\n弾　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 5]) + "\n変　：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 6]) + "\n参加：" + configKCS.KNumToStr (Title_ButtonCtrl.keyconf [1, 7]);
				break;
			case 2:
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = "跳　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [0, 0]) + "\n弾　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [0, 1]) + "\n変　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [0, 2]) + "\n停止：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [0, 3]) + "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
				break;
			case 3:
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = "跳　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [1, 0]) + "\n弾　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [1, 1]) + "\n変　：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [1, 2]) + "\n参加：" + configKCS.PNumToStr (Title_ButtonCtrl.padconf [1, 3]) + "\n\n<size=8>右クリック、Shift、1ボタンでAB反転</size>";
				break;
			}
			break;
		case 6:
			switch (numb) {
			case 0:
			case 1:
				switch (numc) {
				case 0:
					// Menu 6 prompts for the binding at step numc. The last step's label depends
					// on the set: 0 versus 1 for keyboard, 2 versus 3 for pad.
					strs = "「上キー」";
					break;
				case 1:
					strs = "「下キー」";
					break;
				case 2:
					strs = "「左キー」";
					break;
				case 3:
					strs = "「右キー」";
					break;
				case 4:
					strs = "「ジャンプキー」";
					break;
				case 5:
					strs = "「弾攻撃キー」";
					break;
				case 6:
					strs = "「装備変更キー」";
					break;
				case 7:
					if (numb == 0) {
						strs = "「ポーズキー」";
					} else {
						strs = "「参加/離脱キー」";
					}
					break;
				}
				strs += "\nを割り当てよう";
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = strs;
				break;
			case 2:
			case 3:
				switch (numc) {
				case 0:
					strs = "「ジャンプボタン」";
					break;
				case 1:
					strs = "「弾攻撃ボタン」";
					break;
				case 2:
					strs = "「装備変更ボタン」";
					break;
				case 3:
					if (numb == 2) {
						strs = "「ポーズボタン」";
					} else {
						strs = "「参加/離脱ボタン」";
					}
					break;
				}
				strs += "\nを割り当てよう";
				GameObject.Find ("T_Title_0").GetComponent<Text> ().text = strs;
				break;
			}
			break;
		case 8:
			// Refreshes the sound-test counters, which Update changes while the panel is shown.
			GameObject.Find ("T_Title_1").GetComponent<Text> ().text = bgmtrack.ToString ("D2");
			GameObject.Find ("T_Title_3").GetComponent<Text> ().text = setrack.ToString ("D2");
			break;
		}
		menun [0] = numa;
		menun [1] = numb;
		menun [2] = numc;
	}
	/// <summary>
	/// Copies save slot num from PlayerPrefs into the Game_WarpJudge statics, then sets pbn to 0 so
	/// the countdown loads the game. numd holds, for stages 1..6, the area index an autosave must
	/// pass to also grant that stage's weapon.
	/// </summary>
	private void SelectFile(int num) {
		int[] numd = new int[]{ 0, 0, 0, 1, 0, 1 };
		int i,j;
		int numa = 0;
		bool autosavef = false;
		// A missing key reads as 0, so only a stored 1 counts as an autosave.
		autosavef = (PlayerPrefs.GetInt ("File_" + num + "_AutoSaveF", 0) == 1);
		numa = PlayerPrefs.GetInt ("File_" + num + "_Goal", 0);
		for (i = 0; i < 8; i++) {
			// goalf[i] is bit i of the stored Goal value.
			Game_WarpJudge.goalf[i] = Mathf.FloorToInt (numa / (int)Mathf.Pow(2, i)) % 2 == 1;
		}
		Game_WarpJudge.zanki = PlayerPrefs.GetInt ("File_" + num + "_Zanki", 5);
		Game_WarpJudge.fullp = PlayerPrefs.GetInt ("File_" + num + "_FullPack", 1);
		if (autosavef) {
			Game_WarpJudge.stage_m = PlayerPrefs.GetInt ("File_" + num + "_AS_StageM", 8);
			Game_WarpJudge.area_m = PlayerPrefs.GetInt ("File_" + num + "_AS_AreaM", 0);
			for (i = 0; i < 2; i++) {
				Game_WarpJudge.mylife [i] = PlayerPrefs.GetInt ("File_" + num + "_AS_Life_" + i, 48);
				for (j = 0; j < 7; j++) {
					Game_WarpJudge.mywpne [i, j] = PlayerPrefs.GetInt ("File_" + num + "_AS_WeaponE_" + i + "_" + j, 96);
				}
			}
		} else {
			// Without an autosave, the file starts at stage 8, area 0, with life 48 and energy 96
			// for both players and all seven weapons, the same values used as read defaults above.
			Game_WarpJudge.stage_m = 8;
			Game_WarpJudge.area_m = 0;
			for (i = 0; i < 2; i++) {
				Game_WarpJudge.mylife [i] = 48;
				for (j = 0; j < 7; j++) {
					Game_WarpJudge.mywpne [i, j] = 96;
				}
			}
		}
		Game_WarpJudge.mychara [0] = 0;
		Game_WarpJudge.mychara [1] = -1;
		Game_WarpJudge.mywpn [0] = 0;
		Game_WarpJudge.mywpn [1] = 0;
		Game_WarpJudge.weapon = new bool[]{ true, false, false, false, false, false, false };
		// Weapon 0 is always available, and weapon i + 1 is granted once goal flag i + 1 is set.
		for( i = 0; i < 6; i++) {
			if (Game_WarpJudge.goalf [i + 1]) {
				Game_WarpJudge.weapon [i + 1] = true;
			}
		}
		if (autosavef) {
			// For example, an autosave at stage_m 4, area_m 2 compares numd[3] = 1 < 2 and grants
			// weapon 4.
			if ( 1 <= Game_WarpJudge.stage_m && Game_WarpJudge.stage_m < 7 && numd[Game_WarpJudge.stage_m - 1] < Game_WarpJudge.area_m ) {
				Game_WarpJudge.weapon [Game_WarpJudge.stage_m] = true;
			}
		}
		Game_WarpJudge.filen = num;
		soundM.sePlay (2, 0.375f * Title_ButtonCtrl.sevol);
		pbn = 0;
	}
	/// <summary>
	/// Removes every PlayerPrefs key SelectFile reads for slot num: two life entries and 2 × 7
	/// weapon-energy entries among them. The slot then reads as never saved, and ChangeMenu(1) in
	/// the caller redraws its label.
	/// </summary>
	private void DeleteFile(int num) {
		PlayerPrefs.DeleteKey ("File_" + num + "_AutoSaveF");
		PlayerPrefs.DeleteKey ("File_" + num + "_Goal");
		PlayerPrefs.DeleteKey ("File_" + num + "_Zanki");
		PlayerPrefs.DeleteKey ("File_" + num + "_FullPack");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_StageM");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_AreaM");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_Life_0");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_Life_1");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_0");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_1");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_2");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_3");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_4");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_5");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_0_6");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_0");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_1");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_2");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_3");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_4");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_5");
		PlayerPrefs.DeleteKey ("File_" + num + "_AS_WeaponE_1_6");
		PlayerPrefs.Save ();
		soundM.sePlay (32, 0.375f * Title_ButtonCtrl.sevol);
	}
}
