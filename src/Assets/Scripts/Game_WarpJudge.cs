/*
 * Runs the in-game flow as a per-frame state machine on the static gamef. Start finds the HUD
 * renderers, spawns the player characters, chooses the area and builds its map; Update then moves
 * between fade-in, play, area clear, stage clear, miss, retire and restart. Game progress lives in
 * public static fields, so it survives the scene reloads this code triggers. Each transition waits
 * for FadeChange's fade flag to drop before acting. The stage order comes from b_stagel rows
 * walked by stage_m and area_m, and SaveFile writes progress to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Linq;

public class Game_WarpJudge : MonoBehaviour {

	public static int gamef = 0 ;					//プレイ画面状態変数（０：フェイドイン，１：プレイ中，２：エリアクリア，３：スステージクリア，４：お亡くなりになりました，５：リタイア，６：リスタート
	public static bool pausef = false ;				//ポーズフラグ（TRUE：Pause）
	public static int stage_m = 0 ;
	public static int area_m ;
	public static int stage = 0 ;					//ステージ
	public static int area = 0 ;					//エリア画面
	public static bool missf = false;				//ミスフラグ（TRUE：自機破壊）
	public static int missc = 0 ;					//ミスカウンタ（画面切り替えまで残り時間）
	public static int clearc = 0 ;					//クリアカウンタ（画面切り替えまで残り時間）
	public static bool bossf = false ;				//BOSSフラグ（TRUE：BOSS戦）
	public static GameObject bossob ;		//ボス
	public static int bosslifem ;				//ボスMAXLife値
	/// <summary>
	/// Row stage_m, column area_m gives the stage number to load next, and -1 ends the row. For
	/// example, row 1 walks stages 0, 1 and 2; when area_m reaches 3 it hits -1, which Update
	/// treats as the row being finished.
	/// </summary>
	public static int[,] b_stagel = new int[9,6]{	// ステージリスト
		{ 23, -1, -1, -1, -1, -1 },
		{  0,  1,  2, -1, -1, -1 },
		{  3,  4,  5, -1, -1, -1 },
		{  6,  7,  8, -1, -1, -1 },
		{  9, 10, 11, -1, -1, -1 },
		{ 12, 13, 14, -1, -1, -1 },
		{ 15, 16, 17, -1, -1, -1 },
		{ 18, 19, 20, 21, 22, -1 },
		{ 24, -1, -1, -1, -1, -1 }
	} ;
	public static int zanki ;					//残機
	public static int fullp ;					//フルパック
	/// <summary>
	/// Filled from the first three columns of the current area's CSV row and passed to MapInit.
	/// </summary>
	public static int[] warpp = new int[3]{ 0, 0, 0 } ;				//ワープ番号
	public static int[] mychara = new int[2] ;				//現在キャラ
	public static int[] mylife = new int[2] ;				//自機体力
	public static int[,] mywpne = new int[2,7] ;		//武器エネルギー
	public static int[] mywpn = new int[2]{ 0, 0 } ;										//現在武器
	public static bool[] weapon = new bool[7] ;		//武器取得フラグ
	/// <summary>
	/// SaveFile stores these as a bit mask, with bit i for goalf[i].
	/// </summary>
	public static bool[] goalf = new bool[8]{		//ステージフラグ
		false, false, false, false, false, false,
		false, false
	} ;
	public static int filen = 0 ;					//セーブファイルナンバー
	private CSVReader csvCB = new CSVReader();
	private SpriteRenderer[] mylifeSR = new SpriteRenderer[6];
	private SpriteRenderer[] mywpneSR = new SpriteRenderer[6];
	private SpriteRenderer[] mywpniSR = new SpriteRenderer[4];
	private SpriteRenderer[] zankiSR = new SpriteRenderer[2];
	private SpriteRenderer[] fullpSR = new SpriteRenderer[2];
	private SpriteRenderer[] bolifeSR = new SpriteRenderer[3];
	private Game_MyCtrl myMC ;
	private Game_EnemyBorn enpEB ;
	private SoundManager soundM ;
	/// <summary>
	/// Counts qualifying button frames while paused; reaching 5 retires from the stage.
	/// </summary>
	private int escapebtnc = 0 ;

	public Sprite[] stChr ;
	public Color[] eqClr ;

	// Start is called before the first frame update
	void Start() {

		// 各種設定
		for(int i=0; i<2; i++){
			// Each side gets three renderers in slots side*3+0..2. ChangeMyChr toggles all three,
			// while DrawGuage resizes only the first of each group.
			mylifeSR[i*3+0] = GameObject.Find("Life_"+i).GetComponent<SpriteRenderer>() ;
			mylifeSR[i*3+1] = GameObject.Find("LifeB_"+i).GetComponent<SpriteRenderer>() ;
			mylifeSR[i*3+2] = GameObject.Find("LifeF_"+i).GetComponent<SpriteRenderer>() ;
			mywpneSR[i*3+0] = GameObject.Find("Weapon_"+i).GetComponent<SpriteRenderer>() ;
			mywpneSR[i*3+1] = GameObject.Find("WeaponB_"+i).GetComponent<SpriteRenderer>() ;
			mywpneSR[i*3+2] = GameObject.Find("WeaponF_"+i).GetComponent<SpriteRenderer>() ;
			mywpniSR[i*2+0] = GameObject.Find("WIcon_"+i).GetComponent<SpriteRenderer>() ;
			mywpniSR[i*2+1] = GameObject.Find("WIconB_"+i).GetComponent<SpriteRenderer>() ;
		}
		zankiSR[0] = GameObject.Find("Zanki_NC").GetComponent<SpriteRenderer>() ;
		zankiSR[1] = GameObject.Find("Zanki").GetComponent<SpriteRenderer>() ;
		fullpSR[0] = GameObject.Find("Full_NC").GetComponent<SpriteRenderer>() ;
		fullpSR[1] = GameObject.Find("Full").GetComponent<SpriteRenderer>() ;
		bolifeSR[0] = GameObject.Find("Life_2").GetComponent<SpriteRenderer>() ;
		bolifeSR[1] = GameObject.Find("LifeB_2").GetComponent<SpriteRenderer>() ;
		bolifeSR[2] = GameObject.Find("LifeF_2").GetComponent<SpriteRenderer>() ;
		
		// Outside Android and iPhone builds, the boss gauge is moved to a fixed position.
		if(Application.platform!=RuntimePlatform.Android && Application.platform!=RuntimePlatform.IPhonePlayer){
			for(int i=0; i<3; i++){
				bolifeSR[i].transform.position = new Vector3( -1.93f, -1.10f, 0f) ;
			}
		}

		// プレイヤーキャラを作る
		Instantiate( Resources.Load("Prefabs/My_1P") as GameObject ) ;
		// Instantiate names the copy with a (Clone) suffix, and this lookup depends on that name.
		myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>() ;
		myMC.SetID(0) ;
		// mychara[1] of -1 means there is no second player, so none is spawned.
		if(mychara[1]>=0){
			GameObject my2pob = Instantiate( Resources.Load("Prefabs/My_2P") as GameObject ) ;
			my2pob.GetComponent<Game_MyCtrl>().SetID(1) ;
		}

		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>() ;
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>() ;

		gamef = 0;
		pausef = false;
		escapebtnc = 0 ;

		// An area of -1 marks a fresh entry into a stage. A reload after a miss keeps area, so the
		// same area restarts. For stage 24, area 1 is chosen only when goalf[1] through goalf[6]
		// are all set.
		if(area==-1){
			// areaマップ画面指定
			if(stage==24){
				if(goalf[1] && goalf[2] && goalf[3] && goalf[4] && goalf[5] && goalf[6]){
					area = 1 ;
				}else{
					area = 0 ;
				}
			}else{
				area = 0 ;
			}

			// 変数リセット
			StateReset() ;
		}

		// マップ表示
		csvCB.CSVRead("Stages/s"+stage) ;
		// Row area of Stages/s{stage} supplies three integers; int.Parse throws if a cell is not
		// an integer.
		for(int i=0; i<3; i++){
			warpp[i] = int.Parse(csvCB.csvDatas[area][i]) ;
		}
		AreaStart() ;

		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update() {
		// Play begins on the first frame that FadeChange.isFadeIn reads false.
		if(gamef==0){
			if(FadeChange.isFadeIn==false){
				gamef = 1;
			}
			return ;
		}else if(gamef==1){
			// Toggling pause also shows or hides the lives and full-pack display.
			if(Game_GetButton.btn[0,1,7] == true){
				soundM.sePlay( 5, 0.375f*Title_ButtonCtrl.sevol ) ;
				pausef = !pausef;
				DrawZankiFullp( pausef ) ;
			}

			// The second player joins or leaves, but not during pause or a miss. Joining copies
			// 1P's position and facing. Leaving requires 2P's GetDie() to be 0 and restores its
			// life to 48 and its weapon to 0. Both paths call EnemyBorn with the 2P weapon number.
			if(!pausef && !missf && Game_GetButton.btn[1,1,7]){
				if(mychara[1]==-1){
					soundM.sePlay( 20, 0.375f*Title_ButtonCtrl.sevol ) ;
					mychara[1] = 1 ;
					enpEB.EnemyBorn( -1, 46, myMC.GetPos().x, myMC.GetPos().y, null, new float[1]{ mywpn[1] } ) ;
					Game_MyCtrl my2pc = Instantiate( Resources.Load("Prefabs/My_2P") as GameObject ).GetComponent<Game_MyCtrl>() ;
					my2pc.SetID(1) ;
					my2pc.ResetStatus( true, myMC.GetPos().x, myMC.GetPos().y, myMC.GetHoko() ) ;
					DrawGuage(1) ;
					DrawWeapon(1) ;
					DrawGuage(3) ;
				}else{
					Game_MyCtrl my2pc = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>() ;
					if(my2pc.GetDie()==0){
						soundM.sePlay( 20, 0.375f*Title_ButtonCtrl.sevol ) ;
						enpEB.EnemyBorn( -1, 46, my2pc.GetPos().x, my2pc.GetPos().y, null, new float[1]{ mywpn[1] } ) ;
						mychara[1] = -1 ;
						mylife[1] = 48 ;
						mywpn[1] = 0 ;
						GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().SetChara() ;
					}
				}
			}

			// Retire is offered only while paused on a stage whose goalf is already set. Each
			// frame with btn[0,1,4] true and btn[0,0,6] false adds one, and btn[0,0,6] resets the
			// count. The fifth count starts a fade-out into state 5.
			if(0<=stage_m && stage_m<8 && goalf[stage_m] && pausef && !missf){
				if(!Game_GetButton.btn[0,0,6]){
					if(Game_GetButton.btn[0,1,4]){
						escapebtnc++ ;
						if(escapebtnc>=5){
							soundM.sePlay( 3, 0.375f*Title_ButtonCtrl.sevol ) ;
							gamef = 5;
							FadeChange.isFadeOut = true;
						}
					}
				}else{
					escapebtnc = 0 ;
				}
			}else{
				escapebtnc = 0 ;
			}

			// After a miss, missc drops by one per frame; at 0 the fade-out starts and state 4
			// finishes the miss.
			if(missf==true){
				missc -- ;
				if(missc<=0){
					FadeChange.isFadeOut = true;
					gamef = 4;
					return ;
				}
			}
		}else if(gamef==2){
			// Once fade-out ends, the next CSV row of the same stage is loaded in this scene
			// without a scene reload. The exception is stage 22 reaching area 1, which goes to
			// demo_1.
			if( FadeChange.isFadeOut==false ){
				area ++ ;

				if(stage==22 && area==1){
					// DontDestroyOnLoad keeps SoundManager alive through LoadScene; each scene
					// change below does the same.
					DontDestroyOnLoad( GameObject.Find("SoundManager") ) ;
					soundM.bgmStop() ;
					SceneManager.LoadScene( "demo_1" ) ;
					return ;
				}

				// マップ表示
				csvCB.CSVRead("Stages/s"+stage) ;
				for(int i=0; i<3; i++){
					warpp[i] = int.Parse(csvCB.csvDatas[area][i]) ;
				}
				AreaStart() ;

				gamef = 0;
				FadeChange.isFadeIn = true;
			}
		}else if(gamef==3){
			// clearc is a frame delay before the fade-out starts.
			if(clearc>0){
				clearc -- ;
				if(clearc<=0){
					FadeChange.isFadeOut = true;
				}
			}

			// Example: stage_m 1 with area_m 2 steps to 3, and b_stagel[1,3] is -1. So goalf[1] is
			// set, life and weapons are refilled, a non-autosave is written, and play returns to
			// row 8 if goalf[0] is set, otherwise to row 0. Any other entry moves on to that stage
			// with life +8, weapons 0 and an autosave.
			if(clearc<=0 && FadeChange.isFadeOut==false){
				area_m ++ ;
				if(b_stagel[stage_m,area_m]==-1){
					goalf[stage_m] = true ;
				}
				DontDestroyOnLoad( GameObject.Find("SoundManager") ) ;
				soundM.bgmStop() ;

				if(b_stagel[stage_m,area_m]==-1){
					LifeReset() ;
					WeaponReset() ;
					SaveFile(false) ;
					if(stage_m==7){
						Demo2_ButtonCtrl.s_myx = myMC.GetPos().x ;
						Demo2_ButtonCtrl.s_myh = myMC.GetHoko() ;
						SceneManager.LoadScene( "demo_2" ) ;
					}else{
						if(goalf[0]){
							stage_m=8 ; area_m=0 ;
						}else{
							stage_m=0 ; area_m=0 ;
						}
						stage = b_stagel[stage_m,area_m] ;
						area = -1 ;
						SceneManager.LoadScene( "game" ) ;
					}
				}else{
					mywpn[0] = 0 ;
					mywpn[1] = 0 ;
					LifeCPlus(8) ;
					SaveFile(true) ;
					stage = b_stagel[stage_m,area_m] ;
					area = -1 ;
					SceneManager.LoadScene( "game" ) ;
				}
			}
		}else if(gamef==4){
			// A life is spent. At 0 or below the over scene loads; otherwise the game scene
			// reloads with area unchanged, so Start skips choosing the area again.
			if(FadeChange.isFadeOut==false){
				zanki -- ;
				LifeReset() ;
				mywpn[0] = 0 ;
				mywpn[1] = 0 ;

				DontDestroyOnLoad( GameObject.Find("SoundManager") ) ;
				soundM.bgmStop() ;
				if(zanki<=0){
					SceneManager.LoadScene( "over" ) ;
				}else{
					StateReset() ;
					SceneManager.LoadScene( "game" ) ;
				}
			}
		}else if(gamef==5){
			// Retire writes a non-autosave with full life and energy, then returns to row 8 or row
			// 0 as a finished stage does, but leaves goalf unchanged.
			if(FadeChange.isFadeOut==false){
				DontDestroyOnLoad( GameObject.Find("SoundManager") ) ;
				soundM.bgmStop() ;
				LifeReset() ;
				WeaponReset() ;
				SaveFile(false) ;

				if(goalf[0]){
					stage_m=8 ; area_m=0 ;
				}else{
					stage_m=0 ; area_m=0 ;
				}
				stage = b_stagel[stage_m,area_m] ;
				area = -1 ;
				SceneManager.LoadScene( "game" ) ;
			}
		}else if(gamef==6){
			// Restart sends stage_m -1 to the title scene and 7 to demo_0; any other value replays
			// the row from area_m 0.
			if(FadeChange.isFadeOut==false){
				DontDestroyOnLoad( GameObject.Find("SoundManager") ) ;
				soundM.bgmStop() ;
				LifeReset() ;
				WeaponReset() ;

				if(stage_m==-1){
					SceneManager.LoadScene( "title" ) ;
				}else if(stage_m==7){
					SceneManager.LoadScene( "demo_0" ) ;
				}else{
					area_m=0 ;
					stage = b_stagel[stage_m,area_m] ;
					area = -1 ;
					SceneManager.LoadScene( "game" ) ;
				}
			}
		}
	}

	/// <summary>
	/// Adds to both sides, capped at 48: for example, 44+8 gives 48.
	/// </summary>
	private void LifeCPlus(int plus){
		for(int i=0; i<2; i++){
			mylife[i] = Mathf.Min(mylife[i]+plus, 48);
		}
	}

	private void LifeReset(){
		for(int i=0; i<2; i++){
			mylife[i] = 48 ;
		}
	}

	/// <summary>
	/// 96 is the full energy value that DrawGuage clamps to.
	/// </summary>
	private void WeaponReset(){
		for(int i=0; i<2; i++){
			mywpn[i] = 0 ;
			for(int j=0; j<7; j++){
				mywpne[i,j] = 96 ;
			}
		}
	}

	/// <summary>
	/// Clears miss state so a reloaded scene starts without a pending miss countdown.
	/// </summary>
	private void StateReset(){
		missf = false ;
		missc = 0 ;

		Game_StageInit.obgm = -1 ;	//BGM変更用（BGMが違う場合は曲（オブジェクト）を引き継がない）
	}

	/// <summary>
	/// Runs on every area load. It shows or hides each side's HUD, hides the boss gauge until
	/// OnBoss, then builds the map from stage, area and warpp.
	/// </summary>
	private void AreaStart(){
		for(int i=0; i<2; i++){
			ChangeMyChr(i) ;
		}
		for(int i=0; i<3; i++){
			bolifeSR[i].enabled = false ;
		}

		GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit( stage, area, warpp[0], warpp[1], warpp[2] ) ;
	}

	/// <summary>
	/// Stores the boss and its maximum life, which DrawGuage case 4 divides by, and shows the boss
	/// gauge.
	/// </summary>
	public void OnBoss( GameObject ob, int lifemax ){
		bossf = true ;
		bossob = ob ;
		bosslifem = lifemax ;
		for(int i=0; i<3; i++){
			bolifeSR[i].enabled = true ;
		}

		DrawGuage(4) ;
	}
	/// <summary>
	/// A side's HUD renderers are enabled only when mychara[side] is non-negative.
	/// </summary>
	public void ChangeMyChr( int side ){
		for(int i=0; i<3; i++){
			mylifeSR[side*3+i].enabled = mychara[side]>=0 ;
			mywpneSR[side*3+i].enabled = mychara[side]>=0 ;
		}
		for(int i=0; i<2; i++){
			mywpniSR[side*2+i].enabled = mychara[side]>=0 ;
		}
	}

	/// <summary>
	/// eqClr and stChr are indexed by the side's current weapon number.
	/// </summary>
	public void DrawWeapon( int num ){
		mywpneSR[num*3+0].color = eqClr[mywpn[num]] ;
		mywpneSR[num*3+1].color = eqClr[mywpn[num]] ;
		mywpniSR[num*2+0].sprite = stChr[mywpn[num]] ;
		mywpniSR[num*2+0].color = eqClr[mywpn[num]] ;
	}

	/// <summary>
	/// Cases 0 and 1 are life for each side, 2 and 3 are current weapon energy, and 4 is the boss.
	/// Widths are in sprite units and run up to 48.
	/// </summary>
	public void DrawGuage( int num ){
		switch(num){
			case 0 :
				mylifeSR[0*3+0].size = new Vector2( Mathf.Min( Mathf.Max(0,mylife[0]), 48), 6f ) ;
				break ;
			case 1 :
				mylifeSR[1*3+0].size = new Vector2( Mathf.Min( Mathf.Max(0,mylife[1]), 48), 6f ) ;
				break ;
			case 2 :
				// Energy from 0 to 96 maps to a width from 0 to 48, rounded up: 95 gives
				// ceil(47.5) = 48.
				mywpneSR[0*3+0].size = new Vector2( Mathf.Ceil(Mathf.Min( Mathf.Max(0,mywpne[0,mywpn[0]]), 96) /2f ), 6f ) ;
				break ;
			case 3 :
				mywpneSR[1*3+0].size = new Vector2( Mathf.Ceil(Mathf.Min( Mathf.Max(0,mywpne[1,mywpn[1]]), 96) /2f ), 6f ) ;
				break ;
			case 4 :
				if(bossob!=null){
					// Boss life is scaled to 48 units: with a maximum of 96, a life of 50 gives
					// 50/(96/48) = 25.
					bolifeSR[0].size = new Vector2( Mathf.Ceil(Mathf.Min( Mathf.Max(0f,bossob.GetComponent<Game_EnemyCtrl>().GetLife()), bosslifem)/(bosslifem/48f) ), 6f ) ;
				}else{
					bolifeSR[0].size = new Vector2( 0f, 6f ) ;
				}
				break ;
			default :
				break ;
		}
	}

	public void DrawZankiFullp( bool ena ){
		if(ena){
			for(int i=0; i<2; i++){
				zankiSR[i].enabled = true ;
				fullpSR[i].enabled = true ;
			}
			// Counts are clamped to 0..9 and offset by 7 into stChr. Lives are shown minus one, so
			// 3 lives picks stChr[9].
			zankiSR[1].sprite = stChr[Mathf.Min( Mathf.Max(0,zanki-1),9)+7] ;
			fullpSR[1].sprite = stChr[Mathf.Min( Mathf.Max(0,fullp),9)+7] ;
		}else{
			for(int i=0; i<2; i++){
				zankiSR[i].enabled = false ;
				fullpSR[i].enabled = false ;
			}
		}
	}

	/// <summary>
	/// Returns the side's weapon with the lowest energy. Each tie replaces the current pick on a
	/// coin flip, so later ties are favoured: with all seven equal, index 6 wins half the time and
	/// indices 0 and 1 each win 1/64.
	/// </summary>
	public int MinWeapon( int side ){
		int ret = 0 ;
		for(int i=1; i<7; i++){
			if(mywpne[side,i] < mywpne[side,ret]){
				ret = i ;
			}else if(mywpne[side,i] == mywpne[side,ret]){
				if(UnityEngine.Random.Range(0, 2) == 0){
					ret = i ;
				}
			}
		}

		return ret ;
	}

	public void SaveFile( bool autosavef ){
		if(autosavef){
			PlayerPrefs.SetInt( "File_"+filen+"_AutoSaveF", 1 ) ;
		}else{
			PlayerPrefs.SetInt( "File_"+filen+"_AutoSaveF", 0 ) ;
		}
		int goal = 0 ;
		// For example, goalf[0] and goalf[3] set give 1 + 8 = 9.
		for(int i=0; i<8; i++){
			if(goalf[i]){ goal += (int)Mathf.Pow(2.0f,i) ; }
		}
		PlayerPrefs.SetInt( "File_"+filen+"_Goal", goal ) ;
		PlayerPrefs.SetInt( "File_"+filen+"_Zanki", zanki ) ;
		PlayerPrefs.SetInt( "File_"+filen+"_FullPack", fullp ) ;
		// Only autosaves record position, life and energy.
		if(autosavef){
			PlayerPrefs.SetInt( "File_"+filen+"_AS_StageM", stage_m ) ;
			PlayerPrefs.SetInt( "File_"+filen+"_AS_AreaM", area_m ) ;
			for(int i=0; i<2; i++){
				PlayerPrefs.SetInt( "File_"+filen+"_AS_Life_"+i, mylife[i] ) ;
				for(int j=0; j<7; j++){
					PlayerPrefs.SetInt( "File_"+filen+"_AS_WeaponE_"+i+"_"+j, mywpne[i,j] ) ;
				}
			}
		}
		// Writes the pending PlayerPrefs values to storage.
		PlayerPrefs.Save() ;
	}
}
