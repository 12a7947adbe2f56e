/*
 * Runs the continue screen shown after losing: on start it refills lives and weapon energy in the
 * shared Game_WarpJudge state, keeps or starts BGM track 10 and fades in. Update waits for a mouse
 * click, or a select-circle confirm, on one of three tagged buttons. Each button rebuilds the
 * weapon flags from the goal flags, saves through SaveFile, plays a sound and stores its choice in
 * pbn. Once pbn is set, the pbc countdown fades out and loads "game" or "title". SaveFile writes
 * every value under keys prefixed with the current file number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Over_ButtonCtrl : MonoBehaviour {
	int pbn;
	int pbc;
	Vector2 tp;
	Collider2D col;
	public LayerMask ckLM;
	SoundManager soundM;
	// Start is called before the first frame update
	void Start() {
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if (!soundM.bgmCheck()) { soundM.bgmPlay(10, 0.25f * Title_ButtonCtrl.bgmvol); }
		//残機設定
		Game_WarpJudge.zanki = 5;
		// fullp is raised to at least 1, so a stored 0 becomes 1, while larger values are kept.
		Game_WarpJudge.fullp = Mathf.Max(Game_WarpJudge.fullp, 1);
		//回復設定
		for (int m = 0; m < 2; m++) {
			Game_WarpJudge.mylife[m] = 48;
			for (int q = 0; q < 7; q++) {
				Game_WarpJudge.mywpne[m, q] = 96;
			}
		}
		// pbn -1 means nothing is chosen yet. The first decrement of pbc takes it from 46 to 45,
		// which starts the fade-out, and the scene loads 46 frames after the choice.
		pbn = -1;
		pbc = 46;
		FadeChange.isFadeIn = true;
	}
	// Update is called once per frame
	void Update() {
		// This table is indexed by stage_m - 1. The current stage's weapon is granted only when
		// area_m is past its entry: stage_m 4 reads 1, so area_m must be at least 2, while stage_m
		// 1 reads 0, so area_m 1 is enough.
		int[] b_page_swich = new int[] { 0, 0, 0, 1, 0, 1 };
		if (pbn == -1) {
			if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)) {
				// When the mouse is pressed, its position wins even if the circle's confirm is
				// pressed in the same frame.
				if (Input.GetMouseButtonDown(0)) { tp = Camera.main.ScreenToWorldPoint(Input.mousePosition); }
				else { tp = SelectCircleCtrl.SelectCirclePosition(); }
				// Only colliders on the ckLM layers can be hit, so other objects under the point
				// are ignored.
				col = Physics2D.OverlapPoint(tp, ckLM);
				if (col != null) {
					if (col.gameObject.tag == "Button_0") {
						//次のステージ準備
						Game_WarpJudge.area = -1;
						//武器増加
						Game_WarpJudge.weapon = new bool[7] { true, false, false, false, false, false, false };
						// Weapon 0 is always owned, and weapons 1 to 6 mirror goalf[1] to
						// goalf[6].
						for (int q = 0; q < 6; q++) { if (Game_WarpJudge.goalf[q + 1]) { Game_WarpJudge.weapon[q + 1] = true; } }
						if (1 <= Game_WarpJudge.stage_m && Game_WarpJudge.stage_m < 7 && b_page_swich[Game_WarpJudge.stage_m - 1] < Game_WarpJudge.area_m) { Game_WarpJudge.weapon[Game_WarpJudge.stage_m] = true; }
						// Passing true marks an autosave and also stores stage, area, lives and
						// energy, so play can resume at the current stage.
						SaveFile(true);
						soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
						pbn = 0;
					}
					else if (col.gameObject.tag == "Button_1") {
						//次のステージ準備
						Game_WarpJudge.area = -1;
						//武器増加
						Game_WarpJudge.weapon = new bool[7] { true, false, false, false, false, false, false };
						for (int q = 0; q < 6; q++) { if (Game_WarpJudge.goalf[q + 1]) { Game_WarpJudge.weapon[q + 1] = true; } }
						if (1 <= Game_WarpJudge.stage_m && Game_WarpJudge.stage_m < 7 && b_page_swich[Game_WarpJudge.stage_m - 1] < Game_WarpJudge.area_m) { Game_WarpJudge.weapon[Game_WarpJudge.stage_m] = true; }
						SaveFile(true);
						soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
						pbn = 1;
					}
					else if (col.gameObject.tag == "Button_2") {
						//次のステージ準備
						if (Game_WarpJudge.goalf[0]) {
							// If goalf[0] is set, play restarts at stage_m 8, otherwise at stage_m
							// 0, with the stage read from b_stagel at area 0.
							Game_WarpJudge.stage_m = 8;
							Game_WarpJudge.area_m = 0;
							Game_WarpJudge.stage = Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m, Game_WarpJudge.area_m];
							Game_WarpJudge.area = -1;
						}
						else {
							Game_WarpJudge.stage_m = 0;
							Game_WarpJudge.area_m = 0;
							Game_WarpJudge.stage = Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m, Game_WarpJudge.area_m];
							Game_WarpJudge.area = -1;
						}
						//武器増加
						Game_WarpJudge.weapon = new bool[7] { true, false, false, false, false, false, false };
						for (int q = 0; q < 6; q++) { if (Game_WarpJudge.goalf[q + 1]) { Game_WarpJudge.weapon[q + 1] = true; } }
						// Passing false clears the autosave flag and leaves the AS_ keys as they
						// were.
						SaveFile(false);
						soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
						pbn = 2;
					}
				}
			}
		}
		else {
			//フェードアウト
			pbc--;
			// pbc equals 45 only on the first countdown frame, so the fade-out is requested once.
			if (pbc == 45) { FadeChange.isFadeOut = true; }
			if (pbc <= 0) {
				// SoundManager is kept across the scene load so the next scene can find it again.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop();
				//ページ移動
				switch (pbn) {
				case 0: SceneManager.LoadScene("game"); break;
				case 1: SceneManager.LoadScene("title"); break;
				case 2: SceneManager.LoadScene("game"); break;
				default: break;
				}
			}
		}
	}
	public void SaveFile(bool autosavef) {
		int q = 0;
		// Every key has the form File_<filen>_<name>, so each save file number has its own set of
		// values.
		if (autosavef) { PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AutoSaveF", 1); }
		else { PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AutoSaveF", 0); }
		q = 0;
		// The eight goal flags are packed as bits, so goalf[0] and goalf[2] alone give 1 + 4 = 5.
		for (int m = 0; m < 8; m++) { if (Game_WarpJudge.goalf[m]) { q += (int)Mathf.Pow(2, m); } }
		PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_Goal", q);
		PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_Zanki", Game_WarpJudge.zanki);
		PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_FullPack", Game_WarpJudge.fullp);
		if (autosavef) {
			PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AS_StageM", Game_WarpJudge.stage_m);
			PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AS_AreaM", Game_WarpJudge.area_m);
			for (int m = 0; m < 2; m++) {
				PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AS_Life_" + m.ToString(), Game_WarpJudge.mylife[m]);
				for (int v = 0; v < 7; v++) { PlayerPrefs.SetInt("File_" + Game_WarpJudge.filen.ToString() + "_AS_WeaponE_" + m.ToString() + "_" + v.ToString(), Game_WarpJudge.mywpne[m, v]); }
			}
		}
		// Save writes the PlayerPrefs changes to storage now instead of waiting for the
		// application to quit.
		PlayerPrefs.Save();
	}
}
