/*
 * Fades a full-screen black sprite whose alpha is fadec/30, starting at 30 (opaque); each Update
 * with isFadeIn or isFadeOut set moves it one step and clears the flag at 0 or 30, so a full fade
 * takes 30 frames.
 */
using UnityEngine;

// 画面のフェードイン・フェードアウト（全画面の黒い絵の濃さを変える）
public class FadeChange : MonoBehaviour {

	public static bool	isFadeIn = false;		// trueでフェードイン開始、終わるとfalse
	public static bool	isFadeOut = false;		// trueでフェードアウト開始、終わるとfalse

	private int				fadec;				// 暗さ（0：明るい、30：真っ暗）
	private SpriteRenderer	fadeSR;

	void	Start() {
		fadeSR = GetComponent<SpriteRenderer>();
		fadec = 30;
		fadeSR.color = new Color(0f, 0f, 0f, 1f);
	}

	void	Update() {
		if(isFadeIn) {
			fadec--;
			if(fadec <= 0) {
				fadec = 0;
				isFadeIn = false;
			}
		}else if(isFadeOut) {
			fadec++;
			if(fadec >= 30) {
				fadec = 30;
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color(0f, 0f, 0f, fadec / 30f);
	}
}
