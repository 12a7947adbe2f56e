// The scenes and prefabs of the game, as the host builds them: just the objects, components and
// inspector values that the scripts look up. Art and sound are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {
	const int ButtonLayer = 5;          // the menus' buttons (ckLM of the menu scripts)
	const int TouchLayer = 16;          // the game's touch buttons use layers 16..23 (Game_GetButton.ckLM[0..7])

	static Sprite[] Sprites(string prefix, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null, int layer = 0) {
		var go = new GameObject(name);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (parent != null) { Engine.SetParentLocal(go.transform, parent.transform); }
		if (tag != null) { go.tag = tag; }
		go.layer = layer;
		return go;
	}

	static SpriteRenderer Picture(GameObject go, string sprite = null) {
		var sr = go.AddComponent<SpriteRenderer>();
		if (sprite != null) { sr.sprite = new Sprite(sprite); }
		return sr;
	}

	static BoxCollider2D Box(GameObject go, float w, float h) {
		var bc = go.AddComponent<BoxCollider2D>();
		bc.size = new Vector2(w, h);
		return bc;
	}

	static Text Label(string name, float x, float y, GameObject parent = null) {
		return Obj(name, x, y, parent).AddComponent<Text>();
	}

	// buttons tagged Button_n in a 3 x 3 grid, on the buttons' layer
	static void Buttons(GameObject menu, params int[] numbers) {
		foreach (int n in numbers) {
			GameObject b = Obj("Button_" + n, -1.2f + n % 3 * 1.2f, 0.6f - n / 3 * 0.6f, menu, "Button_" + n, ButtonLayer);
			Box(b, 1.0f, 0.4f);
		}
	}

	static void Common() {
		if (GameObject.Find("SoundManager") == null) {
			GameObject sm = Obj("SoundManager");
			var s = sm.AddComponent<SoundManager>();
			s.bgmtrack = Enumerable.Range(0, 12).Select(i => new AudioClip("bgm" + i.ToString("D2"))).ToArray();
			s.setrack = Enumerable.Range(0, 35).Select(i => new AudioClip("se" + i.ToString("D2"))).ToArray();
			s.bgmloopf = Enumerable.Range(0, 12).Select(i => i != 9).ToArray();      // 9: the clear jingle
			s.bgmSource = Obj("BGM", 0, 0, sm).AddComponent<AudioSource>();
			s.seSource = Obj("SE", 0, 0, sm).AddComponent<AudioSource>();
		}
		GameObject fade = Obj("FadeChange");
		Picture(fade, "fade").size = new Vector2(400, 240);
		fade.AddComponent<FadeChange>();
	}

	static void SelectCircle() {
		GameObject sc = Obj("SelectCircle");
		Picture(sc);
		sc.AddComponent<SelectCircleCtrl>().Chr = Sprites("circle_", 3);
	}

	public static void DefineAssets() {
		var names = new List<string>();
		void Add(string prefix, int count) { names.AddRange(Enumerable.Range(0, count).Select(i => prefix + "_" + i)); }
		int[] en = { 12, 9, 4, 8, 4, 4, 2, 10, 12, 3, 2, 6, 2, 4, 4, 0, 2, 2, 28 };
		for (int i = 0; i < en.Length; i++) { Add("en" + i.ToString("D2"), en[i]); }
		names.AddRange(new[] { "en15", "bo00_0", "bo00_1", "bo01_0", "bo01_1", "bo03", "pa03", "ea01" });
		Add("bo02", 5); Add("bo04", 3); Add("bo05", 8); Add("bo06", 6);
		Add("bc00", 4); Add("bc01", 4); Add("bc02", 4); Add("bc03", 4);
		Add("pa00", 3); Add("pa01", 5); Add("pa02", 3);
		Add("ef00", 4); Add("ef01", 4); Add("ef02", 3); Add("ef03", 2); Add("ea00", 6);
		Add("pl00", 30); Add("pl01", 30); Add("pl02", 30);
		Engine.DefineSprites("Images/gchara", names);

		Engine.DefinePrefab("Prefabs/My_1P", Player("My_1P", "1P", "LiftCol_1", true));
		Engine.DefinePrefab("Prefabs/My_2P", Player("My_2P", "2P", "LiftCol_2", false));
		GameObject enemy = Obj("Enemy", 0, 0, null, "Enemy");
		enemy.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		Picture(enemy);
		Box(enemy, 16, 16);
		enemy.AddComponent<Game_EnemyCtrl>();
		Box(Obj("LiftCol", 0, 0, enemy, "LiftCol_E"), 1, 1);
		Engine.DefinePrefab("Prefabs/Enemy", enemy);
	}

	static GameObject Player(string name, string tag, string liftTag, bool back) {
		GameObject my = Obj(name, 0, 0, null, tag);
		my.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		Picture(my);
		Box(my, 16, 32);
		my.AddComponent<Game_MyCtrl>();
		if (back) { Picture(Obj(name + "_Back", 0, 0, my)); }
		Box(Obj("LiftCol", 0, 0, my, liftTag), 1, 1);
		return my;
	}

	public static bool Build(string scene) {
		switch (scene) {
		case "logo": Logo(); break;
		case "title": Title(); break;
		case "titlesel": TitleSel(); break;
		case "game": Game(); break;
		case "over": Over(); break;
		case "staff": Staff(); break;
		default: return false;
		}
		return true;
	}

	static void Logo() {
		Common();
		Picture(Obj("rogo"), "rogo");
		Obj("RogoTimer").AddComponent<RogoTimer>().Chr = Sprites("chara_", 12);
	}

	static void Title() {
		Common();
		Picture(Obj("Title", 0, 0.5f), "title_0");
		Picture(Obj("Lauren", 1.2f, -0.4f), "title_1");
		Label("T_Press", 0, -0.5f);
		Label("T_Copyright", 0, -1.1f);
		GameObject link = Obj("PrivacyLink", 1.6f, -1.1f);
		Box(link, 0.7f, 0.2f);
		link.AddComponent<Text>();
		link.AddComponent<Title_PrivacyLink>();
		Obj("Title_ButtonCtrl").AddComponent<Title_ButtonCtrl>().Chr = Sprites("title_", 4);
	}

	static void TitleSel() {
		Common();
		GameObject main = Obj("Menu_Main");
		Picture(Obj("Menu_G", 1.4f, -0.8f, Obj("Menu_B", 0, 0, main)), "grap_0");
		Buttons(main, 0, 1, 2);
		GameObject file = Obj("Menu_File");
		Buttons(file, 0, 1, 2, 3, 4, 5, 6, 7, 8);
		GameObject canvas = Obj("Menu_Canvas", 0, 0, file);
		for (int i = 0; i < 8; i += 2) { Label("T_Button_" + i, -1.2f + i % 3 * 1.2f, 0.6f - i / 3 * 0.6f, canvas); }
		Buttons(Obj("Menu_Option_A"), 0, 1, 2, 3);
		Buttons(Obj("Menu_Option_P"), 0, 1, 2, 3);
		Buttons(Obj("Menu_KConfig"), 0, 1, 2, 3, 4, 5);
		GameObject q = Obj("Menu_KConfigQ");
		Buttons(q, 0, 1);
		Label("T_Title_0", 0, 1.0f, q);
		Label("T_Title_0", 0, 1.0f, Obj("Menu_KConfiging"));
		Buttons(Obj("Menu_Volume"), 0, 1, 2, 3, 4, 5, 6, 7, 8);
		GameObject st = Obj("Menu_STest");
		Buttons(st, 0, 1, 2, 3, 4, 5, 6);
		Label("T_Title_1", -1.8f, 0.6f, st);
		Label("T_Title_3", -1.8f, 0f, st);
		SelectCircle();
		var ctrl = Obj("TitleSel_ButtonCtrl").AddComponent<TitleSel_ButtonCtrl>();
		ctrl.grapChr = Sprites("grap_", 5);
		ctrl.ckLM = 1 << ButtonLayer;
	}

	static void Over() {
		Common();
		GameObject menu = Obj("Menu_Over");
		Buttons(menu, 0, 1, 2);
		SelectCircle();
		Obj("Over_ButtonCtrl").AddComponent<Over_ButtonCtrl>().ckLM = 1 << ButtonLayer;
	}

	static void Staff() {
		Common();
		Picture(Obj("backg_0", -2.04f, -0.56f), "staff_backg");
		Picture(Obj("backg_1", -2.04f, -0.56f), "staff_backg").color = new Color(1, 1, 1, 0);
		Picture(Obj("Road_0", -2.04f, -0.56f), "staff_road");
		Picture(Obj("Road_1", -2.04f, -0.56f), "staff_road").color = new Color(1, 1, 1, 0);
		Picture(Obj("Tree", -3.0f, -0.3f), "staff_tree");
		Picture(Obj("Phil", -2.4f, -0.44f), "staff_phil");
		Picture(Obj("Jude", -2.7f, -0.44f), "staff_jude");
		Picture(Obj("Lauren", 2.4f, -0.44f), "chara_0");
		Label("Talk_Lines", 0, 0.6f);
		Obj("Staff_ButtonCtrl").AddComponent<Staff_ButtonCtrl>().Chr = Sprites("lauren_", 18);
	}

	static void Game() {
		// the buttons are read before the scripts that use them
		var getButton = Obj("Game_GetButton").AddComponent<Game_GetButton>();
		getButton.ckLM = Enumerable.Range(0, 8).Select(i => (LayerMask)(1 << (TouchLayer + i))).ToArray();
		string[] touchNames = { "TB_Up", "TB_Down", "TB_Left", "TB_Right", "TB_Jump", "TB_Shot", "TB_Hold", "TB_Pause" };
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
		Picture(Obj("Zanki_NC", -0.3f, 0.2f), "zanki").enabled = false;
		Picture(Obj("Zanki", -0.1f, 0.2f), "stchr_7").enabled = false;
		Picture(Obj("Full_NC", 0.1f, 0.2f), "full").enabled = false;
		Picture(Obj("Full", 0.3f, 0.2f), "stchr_7").enabled = false;
		GameObject pause = Obj("PauseDraw", 0, 0.5f);
		Picture(pause).enabled = false;
		pause.AddComponent<Game_PauseDraw>().Chr = Sprites("pause_", 16);
	}
}
