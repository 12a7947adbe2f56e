/*
 * Loads a stage area's tiles, settings and enemy spawn list from CSV resources into static arrays
 * read by collision and spawning code, then rebuilds play from them. MapInit calls MapLoad first,
 * derives fldhit collision classes from fld, redraws the background, resets both players, the
 * scroll and the gauges, and restarts music only when it changed. Awake must have cached the scene
 * objects, and the 1P object must exist before MapInit runs.
 */
using UnityEngine;

public class Game_StageInit : MonoBehaviour {

	/// <summary>
	/// Stored bottom row first, index y * fldw + x with y = 0 at the bottom, since MapLoad flips
	/// rows; fldw * fldh must fit in 16383 entries.
	/// </summary>
	public static int[]		fld = new int[128 * 128 - 1];		// field
	public static int[]		fldhit = new int[128 * 128 - 1];	// 当たり判定チェック

	public static int[,]	flden = new int[200, 5];		// enemy [*]0=x,1=y,2=type,3=bgpos(x),4=bgpos(y)
	public static bool[]	fldenf = new bool[200];			// 敵出現チェック用配列
	public static int[]		fldenrc = new int[200];			// 復活チェック用配列

	public static int		bgm, bpal, bbg, autoscr;		// 音楽、背景パレット番号、BG画像、自動スクロールフラグ
	public static int		fldw, fldh, fldenc;				// 背景の横と縦要素数、敵の数
	public static int		obgm;							// 前回の音楽

	public Sprite[]			bgChr;
	BGParent 				mainBGP;		// メイン背景
	Transform 				backTR;			// 背景
	SpriteRenderer			backSR;
	Game_MyCtrl				myMC;			// 主人公
	Game_EnemyBorn			enpEB;			// 敵出現
	Game_WarpJudge			bgWJ;			// ワープ判内
	SoundManager			soundM;			// サウンド

	void	Awake() {
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backTR = GameObject.Find("backg").transform;
		backSR = GameObject.Find("backg").GetComponent<SpriteRenderer>();
		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
		bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	public	void	MapInit(int stage, int area, int startx, int starty, int starth) {
		int		x, y;
		Vector2	spos;
		Game_MyCtrl smc = null;
		myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
		if(Game_WarpJudge.mychara[1] >= 0) {
			smc = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>();
		}

		// 地形データ(f*.csv), ステージ情報(h*.csv), 敵出現データ(o*.csv)の読み込み
		MapLoad(stage, area);
		// 初期化
		for(x = 0; x < 200; x++) {
			fldenf[x] = false;
			fldenrc[x] = 0;
		}
		// 当たり判定チェック用配列の初期化
		for(x = 0; x < fldw * fldh; x++) {
			// fld 0–1 maps to 0 and 2–3 to solid 1; higher values depend on bpal, e.g. with bpal 3
			// only 19 and above are solid, and unlisted palettes make them all solid.
			if(fld[x] < 2) {
				fldhit[x] = 0;
			}else if(fld[x] < 4) {
				fldhit[x] = 1;
			}else{
				switch(bpal) {
				case 3:
					if(fld[x] < 19) {
						fldhit[x] = 0;
					}else{
						fldhit[x] = 1;
					}
					break;
				case 4:
				case 6:
					if(fld[x] < 5) {
						fldhit[x] = 0;
					}else{
						fldhit[x] = 1;
					}
					break;
				case 8:
					if(fld[x] < 18) {
						fldhit[x] = 0;
					}else{
						fldhit[x] = 1;
					}
					break;
				default:
					fldhit[x] = 1;
					break;
				}
			}
		}

		// 初期化いろいろ
		enpEB.DestroyEnemys();
		Game_FieldScrl.scrx = 4;
		Game_FieldScrl.scry = 0;
		mainBGP.ChangeScr(fldw, fldh, bpal);
		for(y = 0; y < fldh; y++) {
			for(x = 0; x < fldw; x++) {
				mainBGP.SetChip(x, y, fld[y * fldw + x], 1f, 1f, 1f);
			}
		}
		mainBGP.PrioBG(180);
		backSR.sprite = bgChr[bbg];
		myMC.ResetStatus(false, startx, starty, starth);
		if(smc != null) {
			// 2P starts left of 1P by half of starth.
			smc.ResetStatus(false, startx - 0.5f * starth, starty, starth);
		}
		Game_WarpJudge.bossf = false;
		// 主人公スクロール処理
		Game_FieldScrl.cenx = 200;
		Game_FieldScrl.ceny = 120;
		GameObject.Find("BGParent_Main").GetComponent<Game_FieldScrl>().BGScr(true);
		bgWJ.DrawZankiFullp(false);
		bgWJ.DrawGuage(0);
		spos= myMC.GetPos();
		// Map coordinates become world units by subtracting the scroll and the 200, 120 view
		// centre and scaling by 0.01: x 300 with scrx 4 gives 0.96.
		GameObject.Find("My_1P(Clone)").transform.position = new Vector3((spos.x - Game_FieldScrl.scrx - 200) * 0.01f, (spos.y - Game_FieldScrl.scry - 120) * 0.01f, 0);
		if(smc != null) {
			bgWJ.DrawGuage(1);
			spos= smc.GetPos();
			GameObject.Find("My_2P(Clone)").transform.position = new Vector3((spos.x - Game_FieldScrl.scrx - 200) * 0.01f, (spos.y - Game_FieldScrl.scry - 120) * 0.01f, 0);
		}
		// 必要なら音楽を流しなおす
		if(bgm != obgm) {
			if(bgm == -1) {
				soundM.bgmStop();
			}else{
				soundM.bgmPlay(bgm, 0.250f * Title_ButtonCtrl.bgmvol);
			}
			obgm = bgm;
		}
	}

	CSVReader	csvCB = new CSVReader();
	public	void	MapLoad(int stage, int area) {
		// 背景情報の整形
		csvCB.CSVRead("Stages/h" + stage.ToString() + "_" + area.ToString());
		// Row 0 of the h file holds music, palette and autoscroll; bbg reuses the palette number.
		bgm = int.Parse(csvCB.csvDatas[0][0]);
		bpal = int.Parse(csvCB.csvDatas[0][1]);
		bbg = bpal;
		autoscr = int.Parse(csvCB.csvDatas[0][2]);

		// フィールドデータの整形
		csvCB.CSVRead("Stages/f" + stage.ToString() + "_" + area.ToString());
		fldw = int.Parse(csvCB.csvDatas[0][1]);
		fldh = int.Parse(csvCB.csvDatas[0][2]);
		for(var y = 0; y < fldh; y++) {
			for(var x = 0; x < fldw; x++) {
				// Each cell combines three CSV columns as first * 3 + third * 8 + second, so 1, 0,
				// 2 gives 19; CSV row 1 becomes map row fldh - 1.
				fld[(fldh - 1 - y) * fldw + x] = int.Parse(csvCB.csvDatas[y + 1][x * 3]) * 3 + int.Parse(csvCB.csvDatas[y + 1][x * 3 + 2]) * 8 + int.Parse(csvCB.csvDatas[y + 1][x * 3 + 1]);
			}
		}

		// 敵出現データの整形
		csvCB.CSVRead("Stages/o" + stage.ToString() + "_" + area.ToString());
		// Every CSV row is one enemy entry, at most 200 fit in flden, and y is flipped like the
		// tiles.
		fldenc = csvCB.csvDatas.Count;
		for(var e = 0; e < fldenc; e++) {
			flden[e, 0] = int.Parse(csvCB.csvDatas[e][0]);
			flden[e, 1] = fldh - 1 - int.Parse(csvCB.csvDatas[e][1]);
			flden[e, 2] = int.Parse(csvCB.csvDatas[e][2]);
			flden[e, 3] = int.Parse(csvCB.csvDatas[e][3]);
			flden[e, 4] = int.Parse(csvCB.csvDatas[e][4]);
		}
	}
}
