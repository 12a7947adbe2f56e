/*
 * Runs the staff-roll scene. A staged animation, driven by sgn, walks Lauren in, scrolls road and
 * background layers, fades them in, and ends with a jump. In parallel, a frame timer shows each
 * entry of b_staff in turn and then the closing text. After endf is set, any key starts the same
 * pbc fade-out countdown used elsewhere, and the scene loads "game" at stage_m 8 if goalf[0] is
 * set, or at stage_m 0 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Staff_ButtonCtrl : MonoBehaviour {
	int pbn;
	int pbc;
	int[] anic = new int[2];
	string[] b_staff = new string[11] { "スタッフ", "企画\nＺＥＴＡ", "プログラム\nＺＥＴＡ", "美術\nＺＥＴＡ", "キャラクター\nＺＥＴＡ", "ステージ\nＺＥＴＡ", "デモシナリオ\nＺＥＴＡ", "効果音\n（Ｃ） 効果音ラボ さん", "音楽\n（Ｃ） ＴＡＭ ＭＵＳＩＣ ＦＡＣＴＯＲＹ さん", "その他感謝\nＭａｐ Ａｒｒａｎｇｅｒ さん\nＨｅｌｐｅｒ０１ さん", "製作・著作\nＺＥＴＡ－ＷＯＲＫＳ" };
	int srn;
	int srt;
	bool endf;
	int sgn;
	float vecy;
	float[] scrx = new float[2];
	KeyCodeSetter configKCS = new KeyCodeSetter();
	public Sprite[] Chr;
	Transform myTR;
	Transform juTR;
	Transform phTR;
	Transform trTR;
	Transform[] roTR = new Transform[2];
	Transform[] bgTR = new Transform[2];
	SpriteRenderer mySR, roSR, bgSR;
	Text srTX;
	SoundManager soundM;
	// Start is called before the first frame update
	void Start() {
		myTR = GameObject.Find("Lauren").transform;
		juTR = GameObject.Find("Jude").transform;
		phTR = GameObject.Find("Phil").transform;
		trTR = GameObject.Find("Tree").transform;
		for (int q = 0; q < 2; q++) { roTR[q] = GameObject.Find("Road_" + q.ToString()).transform; }
		for (int q = 0; q < 2; q++) { bgTR[q] = GameObject.Find("backg_" + q.ToString()).transform; }
		mySR = GameObject.Find("Lauren").GetComponent<SpriteRenderer>();
		roSR = GameObject.Find("Road_1").GetComponent<SpriteRenderer>();
		bgSR = GameObject.Find("backg_1").GetComponent<SpriteRenderer>();
		srTX = GameObject.Find("Talk_Lines").GetComponent<Text>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		soundM.bgmPlay(8, 0.25f * Title_ButtonCtrl.bgmvol);
		pbn = -1; pbc = 46; sgn = 0; srn = 0; srt = 0; endf = false;
		for (int q = 0; q < 2; q++) { anic[q] = -1; }
		vecy = 0;
		// The two scroll layers start at -204 and -202.
		for (int q = 0; q < 2; q++) { scrx[q] = -204 + q * 2; }
		FadeChange.isFadeIn = true;
	}
	// Update is called once per frame
	void Update() {
		// Both counters cycle from 0 to 23, and dividing by 3 later gives animation frames 0 to 7.
		// Starting at -1 makes the first frame 0.
		anic[0]++; if (anic[0] >= 24) { anic[0] -= 24; }
		anic[1]++; if (anic[1] >= 24) { anic[1] -= 24; }
		switch (sgn) {
		case 0:
			myTR.position = new Vector3(myTR.position.x - 0.025f, myTR.position.y, 0.00f);
			mySR.sprite = Chr[anic[0] / 3];
			// Lauren walks left 0.025 units per frame, is snapped to x 0.4, and the scene moves to
			// stage 1.
			if (myTR.position.x <= 0.4f) { myTR.position = new Vector3(0.4f, myTR.position.y, 0.00f); sgn += 1; }
			break;
		case 1:
			juTR.position = new Vector3(juTR.position.x + 0.025f, juTR.position.y, 0.00f);
			phTR.position = new Vector3(phTR.position.x + 0.025f, phTR.position.y, 0.00f);
			trTR.position = new Vector3(trTR.position.x + 0.0375f, trTR.position.y, 0.00f);
			for (int q = 0; q < 2; q++) {
				// Layer 0 advances 2.5 per frame and layer 1 advances 1.25, wrapping back by 96 on
				// reaching -200. For example, -204 becomes -201.5, then -199, which wraps to -295.
				// Positions are scaled by 0.01 to world units.
				scrx[q] += 2.5f / (q + 1);
				if (scrx[q] >= -200) { scrx[q] -= 96; }
			}
			for (int q = 0; q < 2; q++) {
				roTR[q].position = new Vector3(scrx[0] * 0.01f, -0.56f, 0.00f);
				bgTR[q].position = new Vector3(scrx[1] * 0.01f, -0.56f, 0.00f);
			}
			// While Lauren is at or left of the tree, the walk frames come from the second set,
			// Chr[8] to Chr[15].
			if (myTR.position.x <= trTR.position.x) { mySR.sprite = Chr[anic[0] / 3 + 8]; } else { mySR.sprite = Chr[anic[0] / 3]; }
			// Every 24 frames the Road_1 alpha rises by 1/128, and backg_1 copies that alpha.
			if (anic[1] == 0) { roSR.color = new Color(1.00f, 1.00f, 1.00f, roSR.color.a + 0.0078125f); bgSR.color = new Color(1.00f, 1.00f, 1.00f, roSR.color.a); }
			// When Phil reaches x -0.6, Lauren switches to Chr[16] and starts a jump with upward
			// speed 5.4375.
			if (phTR.position.x >= -0.6f) { mySR.sprite = Chr[16]; vecy = 5.4375f; sgn++; }
			break;
		case 2:
			if (vecy > 0) {
				// The speed drops by 0.1875 each frame, so the rise lasts 29 frames before Chr[17]
				// is shown and movement stops.
				vecy -= 0.1875f;
				myTR.position = new Vector3(myTR.position.x, myTR.position.y + vecy * 0.01f, 0.00f);
				if (vecy <= 0) { mySR.sprite = Chr[17]; }
			}
			break;
		}
		if (endf) {
			if (pbn == -1) {
				// Input is read only after the credits finish, and the first key press starts the
				// countdown.
				if (Input.anyKeyDown) { soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol); pbn = 0; }
			}
			else {
				pbc--;
				if (pbc == 45) { FadeChange.isFadeOut = true; }
				if (pbc <= 0) {
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					soundM.bgmStop();
					if (Game_WarpJudge.goalf[0]) {
						Game_WarpJudge.stage_m = 8; Game_WarpJudge.area_m = 0; Game_WarpJudge.stage = Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m, Game_WarpJudge.area_m]; Game_WarpJudge.area = -1; SceneManager.LoadScene("game");
					}
					else {
						Game_WarpJudge.stage_m = 0; Game_WarpJudge.area_m = 0; Game_WarpJudge.stage = Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m, Game_WarpJudge.area_m]; Game_WarpJudge.area = -1; SceneManager.LoadScene("game");
					}
				}
			}
		}
		else {
			srt++;
			// Entry srn is shown from frame (6·srn+2)·60 and cleared at (6·srn+7)·60, so entry 0
			// runs from frame 120 to 420 and entry 10 from 3720 to 4020. Past frame 4080 nothing
			// changes until frame 4110, when endf is set and the closing text appears.
			if (srt < (60 + 60 * 6 * 11) + 60) {
				if (srt == (srn * 6 + 2) * 60) { srTX.text = b_staff[srn]; }
				else if (srt == (srn * 6 + 7) * 60) { srTX.text = ""; srn += 1; }
			}
			else if (srt >= (60 + 60 * 6 * 11) + 60 + 30) { endf = true; srTX.text = "Ｌ・ＳＮＩＰＥ\nお\u3000し\u3000ま\u3000い"; }
		}
	}
}
