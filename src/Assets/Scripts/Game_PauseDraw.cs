/*
 * Shows an animated overlay sprite each frame from Game_WarpJudge's static flags: frames 0–3 while
 * paused, 12–15 on a miss, 4–7 or 8–11 when gamef is 3. It is hidden otherwise, and also on stages
 * 22 and 24.
 */
using UnityEngine;

public class Game_PauseDraw : MonoBehaviour {

	private int			anit;
	public	Sprite[]	Chr;

	void		Start() {
		anit = -1;
	}

	void		Update() {
		// anit runs 0–23, and anit / 6 picks one of four frames, each held for 6 updates; Start's
		// -1 makes the first Update show frame 0.
		anit++;
		if(anit >= 24) {
			anit -= 24;
		}

		if(Game_WarpJudge.gamef == 3) {
			if(Game_WarpJudge.stage == 22 || Game_WarpJudge.stage == 24) {
				GetComponent<SpriteRenderer>().enabled = false;
			}else{
				if(Game_WarpJudge.b_stagel[Game_WarpJudge.stage_m, Game_WarpJudge.area_m + 1] == -1) {
					GetComponent<SpriteRenderer>().enabled = true;
					GetComponent<SpriteRenderer>().sprite = Chr[(anit / 6) + 8];
				}else{
					GetComponent<SpriteRenderer>().enabled = true;
					GetComponent<SpriteRenderer>().sprite = Chr[(anit / 6) + 4];
				}
			}
		}else{
			if(Game_WarpJudge.missf) {
				GetComponent<SpriteRenderer>().enabled = true;
				GetComponent<SpriteRenderer>().sprite = Chr[(anit / 6) + 12];
			}else if(Game_WarpJudge.pausef) {
				GetComponent<SpriteRenderer>().enabled = true;
				GetComponent<SpriteRenderer>().sprite = Chr[(anit / 6)];
			}else{
				GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}
}
