/*
 * Resolves one frame of movement for a box against the 24-unit tile grid in Game_StageInit's
 * static arrays. SpHitBG samples thirteen points, flags solid contact per side and one-way
 * landings, snaps the position to tile edges, then changes velocity according to num, where -1 and
 * -2 are the two players. Player branches also trigger deaths, stage clear and jump state through
 * Game_MyCtrl and Game_WarpJudge. Nothing is returned; the caller reads the ret_ fields after the
 * call.
 */
using UnityEngine;

public class Game_SpHitBG : MonoBehaviour {

	/// <summary>
	/// Results of the last SpHitBG call: the final position, the possibly changed base velocity and
	/// lift, and ret_vhrec as {on floor or one-way landing, touching ceiling}.
	/// </summary>
	public	float		ret_x, ret_y;
	public	float		ret_cvx, ret_cvy;
	public	GameObject	ret_lift;
	public	bool		ret_smashf;
	public	bool		ret_rcf;
	public	bool[]		ret_vhrec = new bool[2];

	Game_EnemyBorn		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
	Game_StageInit		bgSI = GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>();
	Game_WarpJudge		bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
	SoundManager		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

	public	void	SpHitBG(int num, float x, float y, float vx, float vy, float cvx, float cvy, GameObject lift,
						float px, float py, float w, float h, float[] bghx_i, float[] bghy_i) {
		// Every num other than -2, enemy kinds included, looks up the 1P controller; mmc is only
		// used inside num < 0 branches.
		Game_MyCtrl		mmc;
		if(num == -2) {
			mmc = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>();
		}else{
			mmc = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
		}
		SoundManager	soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		int		i;
		// Entries 0, 3, 6 and 9 are the rounded-up midpoint of a pair of box offsets, each
		// followed by that pair, and entry 12 is a lone point; with offsets 2 and 21, entry 0 is
		// ceil(11.5) = 12. Samples 0–2 form the bottom edge, 3–5 the top, 6–8 the left and 9–11
		// the right.
		float[]	enpx = new float[13] {
			Mathf.Ceil((bghx_i[0] + bghx_i[1]) / 2), bghx_i[0], bghx_i[1],
			Mathf.Ceil((bghx_i[2] + bghx_i[3]) / 2), bghx_i[2], bghx_i[3],
			Mathf.Ceil((bghx_i[4] + bghx_i[5]) / 2), bghx_i[4], bghx_i[5],
			Mathf.Ceil((bghx_i[6] + bghx_i[7]) / 2), bghx_i[6], bghx_i[7], bghx_i[8]
		};
		float[]	enpy = new float[13] {
			Mathf.Ceil((bghy_i[0] + bghy_i[1]) / 2), bghy_i[0], bghy_i[1],
			Mathf.Ceil((bghy_i[2] + bghy_i[3]) / 2), bghy_i[2], bghy_i[3],
			Mathf.Ceil((bghy_i[4] + bghy_i[5]) / 2), bghy_i[4], bghy_i[5],
			Mathf.Ceil((bghy_i[6] + bghy_i[7]) / 2), bghy_i[6], bghy_i[7], bghy_i[8]
		};
		int[,]	sft = new int[13, 4];	// x, y, x+vx, y+vy
		// vhs flags solid contact (fldhit 1) at bottom, top, left and right; vertical samples test
		// the next row at the current column and horizontal ones the next column at the current
		// row, so each axis is resolved on its own.
		bool[]	vhs = new bool[4];
		bool[]	ens = new bool[2];
		for(i = 0; i < 13; i++) {
			// Cells are clamped into the map: x 50 plus offset 10 gives floor(60 / 24) = 2,
			// anything left of the map gives 0 and anything past the right gives fldw - 1.
			sft[i, 0] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0, Mathf.Floor((x + enpx[i]) / 24)), Game_StageInit.fldw - 1));
			sft[i, 1] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0, Mathf.Floor((y + enpy[i]) / 24)), Game_StageInit.fldh - 1));
			sft[i, 2] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0, Mathf.Floor((x + vx + enpx[i]) / 24)), Game_StageInit.fldw - 1));
			sft[i, 3] = Mathf.FloorToInt(Mathf.Min(Mathf.Max(0, Mathf.Floor((y + vy + enpy[i]) / 24)), Game_StageInit.fldh - 1));
		}
		// めりこみチェック
		if(Game_StageInit.fldhit[sft[0, 3] * Game_StageInit.fldw + sft[0, 0]] == 1 ||
		   Game_StageInit.fldhit[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 1 ||
		   Game_StageInit.fldhit[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 1) {
			vhs[0] = true;
		}
		if(Game_StageInit.fldhit[sft[3, 3] * Game_StageInit.fldw + sft[3, 0]] == 1 ||
		   Game_StageInit.fldhit[sft[4, 3] * Game_StageInit.fldw + sft[4, 0]] == 1 ||
		   Game_StageInit.fldhit[sft[5, 3] * Game_StageInit.fldw + sft[5, 0]] == 1) {
			vhs[1] = true;
		}
		if(Game_StageInit.fldhit[sft[6, 1] * Game_StageInit.fldw + sft[6, 2]] == 1 ||
		   Game_StageInit.fldhit[sft[7, 1] * Game_StageInit.fldw + sft[7, 2]] == 1 ||
		   Game_StageInit.fldhit[sft[8, 1] * Game_StageInit.fldw + sft[8, 2]] == 1) {
			vhs[2] = true;
		}
		if(Game_StageInit.fldhit[sft[9, 1] * Game_StageInit.fldw + sft[9, 2]] == 1 ||
		   Game_StageInit.fldhit[sft[10, 1] * Game_StageInit.fldw + sft[10, 2]] == 1 ||
		   Game_StageInit.fldhit[sft[11, 1] * Game_StageInit.fldw + sft[11, 2]] == 1) {
			vhs[3] = true;
		}
		// 当たり判定チェック
		if(0 <= Mathf.Floor((y + vy + enpy[0]) / 24) && Mathf.Floor((y + vy + enpy[0]) / 24) < Game_StageInit.fldh) {
			if(Game_StageInit.fldhit[sft[0, 3] * Game_StageInit.fldw + sft[0, 0]] == 2 ||
			   Game_StageInit.fldhit[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 2 ||
			   Game_StageInit.fldhit[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 2) {
				ens[0] = true;
			}
		}
		// フィールドに触れたかどうか
		if(num == -2) {
			// For 2P, cells with fld value 1 are solid on every side as well.
			if(Game_StageInit.fld[sft[0, 3] * Game_StageInit.fldw + sft[0, 0]] == 1 || Game_StageInit.fld[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 1 || Game_StageInit.fld[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 1) {
				vhs[0] = true;
			}
			if(Game_StageInit.fld[sft[3, 3] * Game_StageInit.fldw + sft[3, 0]] == 1 || Game_StageInit.fld[sft[4, 3] * Game_StageInit.fldw + sft[4, 0]] == 1 || Game_StageInit.fld[sft[5, 3] * Game_StageInit.fldw + sft[5, 0]] == 1) {
				vhs[1] = true;
			}
			if(Game_StageInit.fld[sft[6, 1] * Game_StageInit.fldw + sft[6, 2]] == 1 || Game_StageInit.fld[sft[7, 1] * Game_StageInit.fldw + sft[7, 2]] == 1 || Game_StageInit.fld[sft[8, 1] * Game_StageInit.fldw + sft[8, 2]] == 1) {
				vhs[2] = true;
			}
			if(Game_StageInit.fld[sft[9, 1] * Game_StageInit.fldw + sft[9, 2]] == 1 || Game_StageInit.fld[sft[10, 1] * Game_StageInit.fldw + sft[10, 2]] == 1 || Game_StageInit.fld[sft[11, 1] * Game_StageInit.fldw + sft[11, 2]] == 1) {
				vhs[3] = true;
			}
		}
		// Each death path below zeroes life slot -num - 1 (0 for 1P, 1 for 2P), redraws that
		// gauge, clears the attack, sets die and drops cvx and lift.
		if(num < 0) {
			if(y + enpy[0] < -40) {
				soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
				Game_WarpJudge.mylife[-num - 1] = 0;
				bgWJ.DrawGuage(-num - 1);
				mmc.SetAttackNum(0);
				mmc.SetAttackTime(0);
				mmc.SetDie(1);
				cvx = 0;
				lift = null;
			}
			// The map's left and right edges act as walls for players even without tiles there.
			if(x + enpx[6] <= 0) {
				vhs[2] = true;
			}
			if(Game_StageInit.fldw * 24 <= x + enpx[9]) {
				vhs[3] = true;
			}
			if(Game_StageInit.autoscr != -1 && Game_StageInit.autoscr % 2 == 0) {
				if(y + enpy[0] - Game_FieldScrl.scry < -40) {
					soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mylife[-num - 1] = 0;
					bgWJ.DrawGuage(-num - 1);
					mmc.SetAttackNum(0);
					mmc.SetAttackTime(0);
					mmc.SetDie(1);
					cvx = 0;
					lift = null;
				}
			}
			// By && binding tighter than ||, this is three cases: 2P more than 120 below the view
			// yet above -40; 2P or even autoscroll with the top sample 360 or more above scry but
			// under fldh * 24 + 40; 2P or odd autoscroll with the left sample 120 or more left of
			// scrx or the right sample 520 or more past it.
			if(num == -2 && (y + enpy[0] - Game_FieldScrl.scry <= -120 && y + enpy[0] >= -40) || ((Game_StageInit.autoscr != -1 && Game_StageInit.autoscr % 2 == 0) || num == -2) && (360 <= y + enpy[3] - Game_FieldScrl.scry && Game_StageInit.fldh * 24 + 40 > y + enpy[3]) || ((Game_StageInit.autoscr != -1 && Game_StageInit.autoscr % 2 == 1) || num == -2) && (x + enpx[6] - Game_FieldScrl.scrx <= -120 || 520 <= x + enpx[9] - Game_FieldScrl.scrx)) {
				soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
				Game_WarpJudge.mylife[-num - 1] = 0;
				bgWJ.DrawGuage(-num - 1);
				mmc.SetAttackNum(0);
				mmc.SetAttackTime(0);
				mmc.SetDie(1);
				cvx = 0;
				lift = null;
			}
		}
		if(vhs[0] && num < 0) {
			// fld value 3 cells kill a player moving into them, downward here, who is not already
			// dying; the other three sides repeat this with their own direction test.
			if(Game_StageInit.fld[sft[0, 3] * Game_StageInit.fldw + sft[0, 0]] == 3 || Game_StageInit.fld[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 3 || Game_StageInit.fld[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 3) {
				if(vy < 0 && mmc.GetDie() == 0) {
					soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mylife[-num - 1] = 0;
					bgWJ.DrawGuage(-num - 1);
					mmc.SetAttackNum(0);
					mmc.SetAttackTime(0);
					mmc.SetDie(1);
					cvx = 0;
					lift = null;
				}
			}
		}
		if(vhs[0] && !vhs[1]) {
			// 1P with the centre bottom sample on fld value 2 switches to gamef 3 with music 9 and
			// clearc 265.
			if(num == -1 && Game_StageInit.fld[sft[0, 3] * Game_StageInit.fldw + sft[0, 0]] == 2) {
				soundM.bgmPlay(9, 0.250f * Title_ButtonCtrl.bgmvol);
				Game_WarpJudge.gamef = 3;
				Game_WarpJudge.clearc = 265;
			}
			// Kinds 0, 1 and 14 turn on floors: if the cell under sample 2 is empty cvx becomes
			// negative, otherwise if the cell under sample 1 is empty it becomes positive.
			if(num == 0 || num == 1 || num == 14) {
				if(Game_StageInit.fldhit[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 0) {
					cvx = -Mathf.Abs(cvx);
					vx = cvx;
				}else if(Game_StageInit.fldhit[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 0) {
					cvx = Mathf.Abs(cvx);
					vx = cvx;
				}
			}
			if(vy <= 0) {
				// Puts the bottom sample on the top of the cell it would enter: a bottom of 43
				// gives ceil(43 / 24) * 24 = 48. No snap happens when top and bottom both hit.
				y = Mathf.Ceil((y + vy + enpy[0]) / 24) * 24 - enpy[0];
			}
		}
		if(vhs[1] && num < 0) {
			if(Game_StageInit.fld[sft[3, 3] * Game_StageInit.fldw + sft[3, 0]] == 3 || Game_StageInit.fld[sft[4, 3] * Game_StageInit.fldw + sft[4, 0]] == 3 || Game_StageInit.fld[sft[5, 3] * Game_StageInit.fldw + sft[5, 0]] == 3) {
				if(vy > 0 && mmc.GetDie() == 0) {
					soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mylife[-num - 1] = 0;
					bgWJ.DrawGuage(-num - 1);
					mmc.SetAttackNum(0);
					mmc.SetAttackTime(0);
					mmc.SetDie(1);
					cvx = 0;
					lift = null;
				}
			}
		}
		if(vhs[1] && !vhs[0]) {
			if(vy >= 0) {
				// Mirrors the floor snap with floor(), placing the top sample at the lower edge of
				// the cell above; the horizontal snaps use ceil for left and floor for right the
				// same way.
				y = Mathf.Floor((y + vy + enpy[3]) / 24) * 24 - enpy[3];
			}
		}
		if(vhs[2] && num < 0) {
			if(Game_StageInit.fld[sft[6, 1] * Game_StageInit.fldw + sft[6, 2]] == 3 || Game_StageInit.fld[sft[7, 1] * Game_StageInit.fldw + sft[7, 2]] == 3 || Game_StageInit.fld[sft[8, 1] * Game_StageInit.fldw + sft[8, 2]] == 3) {
				if(vx < 0 && mmc.GetDie() == 0) {
					soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mylife[-num - 1] = 0;
					bgWJ.DrawGuage(-num - 1);
					mmc.SetAttackNum(0);
					mmc.SetAttackTime(0);
					mmc.SetDie(1);
					cvx = 0;
					lift = null;
				}
			}
		}
		if(vhs[2] && !vhs[3]) {
			if(vx <= 0) {
				x = Mathf.Ceil((x + vx + enpx[6]) / 24) * 24 - enpx[6];
			}
		}
		if(vhs[3] && num < 0) {
			if(Game_StageInit.fld[sft[9, 1] * Game_StageInit.fldw + sft[9, 2]] == 3 || Game_StageInit.fld[sft[10, 1] * Game_StageInit.fldw + sft[10, 2]] == 3 || Game_StageInit.fld[sft[11, 1] * Game_StageInit.fldw + sft[11, 2]] == 3) {
				if(vx > 0 && mmc.GetDie() == 0) {
					soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
					Game_WarpJudge.mylife[-num - 1] = 0;
					bgWJ.DrawGuage(-num - 1);
					mmc.SetAttackNum(0);
					mmc.SetAttackTime(0);
					mmc.SetDie(1);
					cvx = 0;
					lift = null;
				}
			}
		}
		if(vhs[3] && !vhs[2]) {
			if(vx >= 0) {
				x = Mathf.Floor((x + vx + enpx[9]) / 24) * 24 - enpx[9];
			}
		}
		if(ens[0] && num != 11 &&
				num != 29 && num != 30 && num != 31 && num != 32 && num != 33 &&
				num != 35 && num != 37 && num != 39 && num != 40 && num != 42) {
			// A one-way cell only lands the object when its bottom drops into a lower row this
			// frame or sits in the top 6 units of a cell: a bottom at 43 gives floor(43 / 6) = 7,
			// and 7 % 4 is 3. Kinds excluded above pass through.
			if(Mathf.Floor((y + vy + enpy[0]) / 24) * 24 < Mathf.Floor((y + enpy[0]) / 24) * 24 ||
			   Mathf.FloorToInt((y + vy + enpy[0]) / 6) % 4 == 3) {
				if(num == 0 || num == 1 || num == 14) {
					if(Game_StageInit.fldhit[sft[2, 3] * Game_StageInit.fldw + sft[2, 0]] == 0) {
						cvx = -Mathf.Abs(cvx);
						vx = cvx;
					}else if(Game_StageInit.fldhit[sft[1, 3] * Game_StageInit.fldw + sft[1, 0]] == 0) {
						cvx = Mathf.Abs(cvx);
						vx = cvx;
					}
				}
				if(vy <= 0) {
					y = Mathf.Ceil((y + vy + enpy[0]) / 24) * 24 - enpy[0];
				}
				ens[1] = true;
			}
		}
		// 1P whose sample 12 lies in a fld value 1 cell sets gamef 2 and starts a fade-out.
		if(num == -1 && Game_StageInit.fld[sft[12, 1] * Game_StageInit.fldw + sft[12, 2]] == 1) {
			Game_WarpJudge.gamef = 2;
			FadeChange.isFadeOut = true;
		}
		if(num < 0) {
			// A player in jump state 0 with no floor, landing or lift below is put into jump state
			// 1.
			if(mmc.GetJump() == 0 && !vhs[0] && !ens[1] && lift == null) {
				mmc.SetJump(1);
			}
			// Landing while descending leaves jump state, drops any lift and stops vertically; the
			// sound plays only if jump state was 1.
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					if(mmc.GetJump() == 1) {
						soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
					}
					mmc.SetJump(0);
					mmc.SetJoin(false);
					lift = null;
					cvy = 0;
					vy = 0;
				}
			}
			if(vhs[1] && !vhs[0] && vy > 0) {
				vy = 0;
			}
			if(vhs[2] && !vhs[3] && vx < 0) {
				cvx = 0;
				vx = 0;
			}
			if(vhs[3] && !vhs[2] && vx > 0) {
				cvx = 0;
				vx = 0;
			}
		}else if(num == 11) {
			if(vhs[2] && !vhs[3] && vx < 0) {
				cvx = -cvx;
				vx = cvx;
			}
			if(vhs[3] && !vhs[2] && vx > 0) {
				cvx = -cvx;
				vx = cvx;
			}
		}else if(num == 21) {
			if(vhs[0] || vhs[1]) {
				if(vy != 0) {
					cvy = 0;
					vy = 0;
				}
			}
			if((vhs[2] || vhs[3]) && vx != 0) {
				cvx = 0;
				vx = 0;
			}
		}else if(num == 121) {
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					cvy = 0;
					vy = 0;
				}
			}
			if((vhs[2] || vhs[3]) && vx != 0) {
				// Wall hits reverse and halve the base speed: cvx 3 becomes -1.5.
				cvx = -cvx / 2;
				vx = cvx;
			}
		}else if(num == 24) {	// ブロ
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					// The landing sound needs cvy to differ from -24 / 128 * 1.5 = -0.28125 (kind
					// 124 uses -0.75) and lift to hold no live object under Unity's bool
					// conversion.
					if(cvy != -24f / 128 * 1.5f && lift == false) {
						soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
					}
					lift = null;
					cvy = 0;
					vy = 0;
				}
			}
			if(vhs[1] && !vhs[0] && vy > 0) {
				vy = 0;
			}
			if((vhs[2] || vhs[3]) && vx != 0) {
				cvx = 0;
				vx = 0;
			}
		}else if(num == 124) {	// ブロ２
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					if(cvy != -24f / 128 * 4 && lift == false) {
						soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
					}
					lift = null;
					cvy = 0;
					vy = 0;
				}
			}
			if(vhs[1] && !vhs[0] && vy > 0) {
				vy = 0;
			}
			if((vhs[2] || vhs[3]) && vx != 0) {
				cvx = 0;
				vx = 0;
			}
		}else if(num == 25) {	// スカ
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					lift = null;
					cvy = 0;
					vy = 0;
				}
			}
			if(vhs[1] && !vhs[0] && vy > 0) {
				vy = 0;
			}
			if((vhs[2] || vhs[3]) && vx != 0) {
				cvx = 0;
				vx = 0;
			}
		}else if(num == 29 || num == 30 || num == 32 || num == 33 || num == 35 || num == 37 || num == 40 || num == 42) {
			if(vhs[0] || vhs[1] || vhs[2] || vhs[3]) {
				// Any contact sets cvx to 100, which the caller reads back from ret_cvx, and stops
				// horizontal motion.
				cvx = 100;
				vx = 0;
			}
		}else if(num == 38) {
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					cvy = 0;
					vy = 0;
				}
			}
			// Kind 38 stops on floors but reports ceiling or wall contact with cvx 100 like the
			// kinds above.
			if(vhs[1] && !vhs[0] && vy > 0 || ((vhs[2] || vhs[3]) && vx != 0)) {
				cvx = 100;
				vx = 0;
			}
		}else{
			if(vhs[0] || ens[1]) {
				if(!vhs[1] && vy < 0) {
					lift = null;
					cvy = 0;
					vy = 0;
				}
			}
			if(vhs[1] && !vhs[0] && vy > 0) {
				vy = 0;
			}
			if(vhs[2] && !vhs[3] && vx < 0) {
				cvx = -cvx;
				vx = cvx;
			}
			if(vhs[3] && !vhs[2] && vx > 0) {
				cvx = -cvx;
				vx = cvx;
			}
		}
		// Velocity is added after any snap, so an axis whose speed was cleared stays at the
		// snapped position.
		x += vx;
		y += vy;

		ret_x = x;
		ret_y = y;
		ret_cvx = cvx;
		ret_cvy = cvy;
		ret_lift = lift;
		ret_vhrec = new bool[] { vhs[0] || ens[1], vhs[1] };
	}
}
