// The scene game, as the host builds it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {
	/// <summary>
	/// After the touch buttons come the shared objects, the background parent carrying the
	/// stage-init, warp and scroll scripts, the enemy parent, the gauges and the pause picture.
	/// </summary>
	static void Game() {
		// the buttons are read before the scripts that use them
		var getButton = Obj("Game_GetButton").AddComponent<Game_GetButton>();
		// Entry i is the single bit of layer 16 + i, so TB_Up gets 1 << 16 = 65536 and TB_Pause
		// gets 1 << 23, matching the layer each button is given below.
		getButton.ckLM = Enumerable.Range(0, 8).Select(i => (LayerMask)(1 << (TouchLayer + i))).ToArray();
		string[] touchNames = { "TB_Up", "TB_Down", "TB_Left", "TB_Right", "TB_Jump", "TB_Shot", "TB_Hold", "TB_Pause" };
		// World x, y for each button in touchNames order; through Engine.ScreenPointOf, TB_Up at
		// (-1.6, -0.5) becomes screen point (40, 70).
		float[,] touchAt = { { -1.6f, -0.5f }, { -1.6f, -1.0f }, { -1.9f, -0.75f }, { -1.3f, -0.75f }, { 1.8f, -1.0f }, { 1.4f, -1.0f }, { 1.0f, -1.0f }, { 1.8f, 1.0f } };
		for (int i = 0; i < 8; i++) {
			GameObject tb = Obj(touchNames[i], touchAt[i, 0], touchAt[i, 1], null, null, TouchLayer + i);
			Box(tb, 0.3f, 0.25f);
		}
		Common();
		Picture(Obj("backg"), "backg_0");
		GameObject bg = Obj("BGParent_Main");
		Picture(bg, "bgchip");
		bg.AddComponent<BGParent>();
		bg.AddComponent<Game_StageInit>().bgChr = Sprites("backg_", 10);
		var wj = bg.AddComponent<Game_WarpJudge>();
		wj.stChr = Sprites("stchr_", 17);
		wj.eqClr = new[] {
			new Color(1f, 0.5f, 0f), new Color(1f, 1f, 0f), new Color(0f, 0.8f, 0f), new Color(0f, 0.4f, 1f),
			new Color(0.6f, 0f, 0.8f), new Color(1f, 0f, 0f), new Color(1f, 1f, 1f), new Color(0f, 0f, 0f)
		};
		bg.AddComponent<Game_FieldScrl>();
		Obj("EnemyParent").AddComponent<Game_EnemyBorn>();
		for (int i = 0; i < 3; i++) {
			float y = 1.1f - i * 0.1f;
			// Each gauge stacks back, fill and frame at one place, all 48 by 6; rows step 2 in x
			// and 0.1 down in y, so i = 1 sits at (0.07, 1.0).
			Picture(Obj("LifeB_" + i, -1.93f + i * 2f, y), "gauge_back").size = new Vector2(48, 6);
			Picture(Obj("Life_" + i, -1.93f + i * 2f, y), "gauge_life").size = new Vector2(48, 6);
			Picture(Obj("LifeF_" + i, -1.93f + i * 2f, y), "gauge_frame").size = new Vector2(48, 6);
		}
		for (int i = 0; i < 2; i++) {
			float x = -1.93f + i * 2f;
			Picture(Obj("WeaponB_" + i, x, 1.0f), "gauge_back").size = new Vector2(48, 6);
			Picture(Obj("Weapon_" + i, x, 1.0f), "gauge_weapon").size = new Vector2(48, 6);
			Picture(Obj("WeaponF_" + i, x, 1.0f), "gauge_frame").size = new Vector2(48, 6);
			Picture(Obj("WIcon_" + i, x - 0.05f, 1.0f), "stchr_0");
			Picture(Obj("WIconB_" + i, x - 0.05f, 1.0f), "wicon_back");
		}
		// These four renderers start hidden, and Zanki and Full start on the stchr_7 sprite.
		Picture(Obj("Zanki_NC", -0.3f, 0.2f), "zanki").enabled = false;
		Picture(Obj("Zanki", -0.1f, 0.2f), "stchr_7").enabled = false;
		Picture(Obj("Full_NC", 0.1f, 0.2f), "full").enabled = false;
		Picture(Obj("Full", 0.3f, 0.2f), "stchr_7").enabled = false;
		GameObject pause = Obj("PauseDraw", 0, 0.5f);
		Picture(pause).enabled = false;
		pause.AddComponent<Game_PauseDraw>().Chr = Sprites("pause_", 16);
	}
}
