/*
 * Scrolls the play field and spawns enemies as their tiles come near the screen. BGScr moves the
 * static offsets scrx and scry one pixel per loop pass. Each axis either follows the player toward
 * the target point cenx/ceny or advances by the stage's auto-scroll rate. After each pixel, BGScr
 * checks whether a row or column of enemy entries has reached the spawn edge. It must first be
 * called with bornf true, which caches the player controller, snaps the view and spawns nearby
 * entries. Update then calls it with false while the game is running and unpaused, and each call
 * finally offsets the main background and a backdrop.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour {

	public static int scrx;
	public static int scry;
	public static int cenx;
	public static int ceny;
	/// <summary>
	/// Flips between 0 and 1 on each running call, so fractional auto-scroll speeds alternate
	/// between rounding up and rounding down.
	/// </summary>
	public static int autosc;

	BGParent mainBGP;
	Transform backTR;

	Game_MyCtrl myMC;
	Game_EnemyBorn enpEB;


// -- Event Handler -- //
	void Awake(){

		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backTR = GameObject.Find("backg").transform;

		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
	}

	void Update () {

		if(!Game_WarpJudge.pausef && !Game_WarpJudge.missf && Game_WarpJudge.gamef == 1){
			BGScr(false);
		}
	}
// -- End of Event Handler -- //


// -- Public Functions -- //
	public void BGScr(bool bornf){

		int i;
		int autoscrc = 0;
		int[] ofs = new int[2];
		Vector2 pos;
		Vector2 vec;

		if(bornf){
			// Only the spawn call looks up the player; later calls reuse myMC, so calling
			// BGScr(false) first leaves no controller to read.
			myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
		}

		pos = myMC.GetPos();
		vec = myMC.GetVec();

		if(Game_WarpJudge.gamef == 1 && !bornf){

			autosc = (autosc+1)%2;

			// Pixels to auto-scroll this frame are (autoscr+4)/8, rounded up and down on alternate
			// frames; autoscr 6 gives 1.25, so the frames move 2, 1, 2, 1.
			if(Game_StageInit.autoscr != -1){
				if(autosc == 0){
					autoscrc = Mathf.CeilToInt((Game_StageInit.autoscr+4)/8f);
				}else{
					autoscrc = Mathf.FloorToInt((Game_StageInit.autoscr+4)/8f);
				}
			}
		}

		// Moves the horizontal target against the player's motion by ceil(|vx|*1.25), clamped to
		// 146..254; vx 2 lowers cenx by 3.
		cenx = Mathf.Min(Mathf.Max(146, cenx - Mathf.CeilToInt(Mathf.Sign(vec.x)*Mathf.Ceil(Mathf.Abs(vec.x)*1.25f))), 254);
		ceny = 120;

// Y軸決め
		while(true){

			// ofs[0] records this pass's direction, -1 when scry grows, for the spawn check below.
			ofs[0] = 0;

			// At spawn, an even auto-scroll value jumps straight to one limit: scry 0 when
			// autoscr%4 is 0, otherwise fldh*24-240.
			if(bornf && Game_StageInit.autoscr != -1 && Game_StageInit.autoscr%2 == 0){

				if(Game_StageInit.autoscr%4 == 0){
					scry = 0;
					break;

				}else{
					scry = Game_StageInit.fldh*24-240;
					break;
				}

			}else if(Game_StageInit.autoscr == -1 || Game_StageInit.autoscr%2 == 1){

				// Stops once the player is within a pixel of ceny, or when moving further would
				// pass a limit (0 or fldh*24-240).
				if((ceny-1 <= pos.y-scry && pos.y - scry < ceny+1) || 
					(pos.y-scry >= ceny+1 && Game_StageInit.fldh*24-241 < scry) || 
					(pos.y-scry < ceny-1 && scry <= 0)){
					break;
				}

				if(pos.y-scry >= ceny+1){
					ofs[0] -- ;
					scry ++;
				}

				if(pos.y-scry < ceny-1){
					ofs[0] ++ ;
					scry --;
				}

			}else{

				// Vertical auto-scroll spends autoscrc one pixel per pass, growing scry when
				// autoscr%4 is 0 and shrinking it otherwise, and stops early at either limit.
				if(autoscrc <= 0) break;

				if(Game_StageInit.autoscr%4 == 0){
					if(Game_StageInit.fldh*24-241 < scry) break;
					ofs[0] --;
					scry ++;

				}else{
					if(scry <= 0) break;
					ofs[0] ++;
					scry --;
				}
			}


			if(!bornf){

				// New entries can appear only when scry lands on a tile boundary. An entry spawns
				// at its tile centre when its row sits exactly 288 ahead (scry growing) or 72
				// behind, and its column lies within -72..456 of scrx.
				if(ofs[0] < 0){
					ofs[1] = 288;
				}else{
					ofs[1] = -72;
				}

				if(scry%24 == 0){

					for(i=0; i<Game_StageInit.fldenc; i++){

						// Entries whose third column is 19 to 25 are not spawned while bossf is
						// set.
						if(!(19 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 26) || !Game_WarpJudge.bossf){

							if(Game_StageInit.flden[i,1]*24 - scry == ofs[1]){

								if(-72 <= Game_StageInit.flden[i,0]*24 - scrx && Game_StageInit.flden[i,0]*24 - scrx <= 456){

									// fldenf is set before EnemyBorn so an entry spawns once;
									// entries with positive fldenrc are skipped.
									if(!Game_StageInit.fldenf[i]){

										if(Game_StageInit.fldenrc[i] <= 0){
											Game_StageInit.fldenf[i] = true;

											enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*24 + 12, Game_StageInit.flden[i,1]*24 + 12,
												null, new float[]{Game_StageInit.flden[i,3], Game_StageInit.flden[i,4]});
										}

									}
								}
							}
						}
					}
				}
			}


			// Only vertical auto-scroll spends the budget here; the X loop shares autoscrc but
			// spends it only for odd autoscr.
			if(!bornf){
				if(Game_StageInit.autoscr != -1){
					if(Game_StageInit.autoscr%2 == 0){
						autoscrc -- ;
					}
				}
			}
		}
		

// X軸決め
		while(true){

			ofs[0] = 0;

			// The X pass mirrors Y with limits 4 and fldw*24-404: odd autoscr scrolls
			// horizontally, toward larger scrx when autoscr%4 is 1.
			if(bornf && Game_StageInit.autoscr != -1 && Game_StageInit.autoscr%2 == 1){

				if(Game_StageInit.autoscr%4 == 1){
					scrx = 4;
					break;

				}else{
					scrx = Game_StageInit.fldw*24-404;
					break;
				}


			}else if(Game_StageInit.autoscr == -1 || Game_StageInit.autoscr%2 == 0){

				if((cenx-1 <= pos.x-scrx && pos.x - scrx < cenx+1) || 
					(pos.x-scrx >= cenx+1 && Game_StageInit.fldw*24-405 < scrx) || 
					(pos.x-scrx < cenx-1 && scrx <= 4)){
					break;
				}

				if(pos.x-scrx >= cenx+1){
					ofs[0] -- ;
					scrx ++;
				}

				if(pos.x-scrx < cenx-1){
					ofs[0] ++ ;
					scrx --;
				}

			}else{
				if(autoscrc <= 0) break;

				if(Game_StageInit.autoscr%4 == 1){
					if(Game_StageInit.fldw*24-405 < scrx) break;
					ofs[0] --;
					scrx ++;
				
				}else{
					if(scrx <= 4) break;
					ofs[0] ++;
					scrx --;
				}
			}


			if(!bornf){

				// Horizontal spawn edges are 456 ahead and 72 behind, with rows accepted within
				// -72..288 of scry.
				if(ofs[0] < 0){
					ofs[1] = 456;
				}else{
					ofs[1] = -72;
				}

				if(scrx%24 == 0){

					for(i=0; i<Game_StageInit.fldenc; i++){

						if(!(19 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 26) || !Game_WarpJudge.bossf){

							if(Game_StageInit.flden[i,0]*24 - scrx == ofs[1]){
	
								if(-72 <= Game_StageInit.flden[i,1]*24 - scry && Game_StageInit.flden[i,1]*24 - scry <= 288){

									if(!Game_StageInit.fldenf[i]){
										if(Game_StageInit.fldenrc[i] <= 0){

											Game_StageInit.fldenf[i] = true;

											enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*24 + 12, Game_StageInit.flden[i,1]*24 + 12,
												null, new float[]{Game_StageInit.flden[i,3], Game_StageInit.flden[i,4]});
										}
									}
								}
							}
						}
					}
				}
			}


			if(!bornf){
				if(Game_StageInit.autoscr != -1){
					if(Game_StageInit.autoscr%2 == 1){
						autoscrc -- ;
					}
				}
			}
		}


		// No edge is crossed at spawn, so every eligible entry inside the whole band appears at
		// once.
		if(bornf){
			for(i=0; i<Game_StageInit.fldenc; i++){

				if(!(19 <= Game_StageInit.flden[i,2] && Game_StageInit.flden[i,2] < 26) || !Game_WarpJudge.bossf){

					if(-72 <= Game_StageInit.flden[i,1]*24 - scry && Game_StageInit.flden[i,1]*24 - scry <= 288){
						if(-72 <= Game_StageInit.flden[i,0]*24 - scrx && Game_StageInit.flden[i,0]*24 - scrx <= 456){
							if(!Game_StageInit.fldenf[i]){
								if(Game_StageInit.fldenrc[i] <= 0){

									Game_StageInit.fldenf[i] = true;

									enpEB.EnemyBorn(i, Game_StageInit.flden[i,2], Game_StageInit.flden[i,0]*24 + 12, Game_StageInit.flden[i,1]*24 + 12,
										null, new float[]{Game_StageInit.flden[i,3], Game_StageInit.flden[i,4]});
								}
							}
						}
					}
				}
			}
		}


		// Converts pixels to world units at 0.01 after subtracting 200 and 120.
		GetComponent<BGParent>().OfsBG(new Vector3((-scrx - 200)*0.01f, (-scry - 120)*0.01f, 0));


		// The backdrop scrolls slower and wraps every 96 pixels. In the else branch, scrx 500
		// gives 400, minus 4*96 = 16, so x = -2.16. Backdrops 3 and 8 or above move at half speed,
		// and vertically they cap at 144 without wrapping.
		if(Game_StageInit.bbg == 3 || 8 <= Game_StageInit.bbg){
			backTR.position = new Vector3((-(scrx/2f - Mathf.Floor(scrx/2f/96)*96) - 200)*0.01f, (-(Mathf.Min(scry/2f, 144)) - 120)*0.01f, 0);

		}else{
			backTR.position = new Vector3((-(scrx/1.25f - Mathf.Floor(scrx/1.25f/96)*96) - 200)*0.01f, (-(scry/1.25f - Mathf.Floor(scry/1.25f/96)*96) - 120)*0.01f, 0);
		}
	}
// -- End of Public Functions -- //
}
