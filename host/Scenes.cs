// The scenes and prefabs of the game, as the host builds them: just the objects, components and
// inspector values that the scripts look up. Art and sound are blank placeholders with a name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {
	const int ButtonLayer = 5;          // the menus' buttons (ckLM of the menu scripts)
	const int TouchLayer = 16;          // the game's touch buttons use layers 16..23 (Game_GetButton.ckLM[0..7])

	/// <summary>
	/// Names join prefix and index with no separator, so Sprites("backg_", 10) yields backg_0 to
	/// backg_9, and each call makes new Sprite objects.
	/// </summary>
	static Sprite[] Sprites(string prefix, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
	}

	/// <summary>
	/// x and y are set before parenting and SetParentLocal keeps them, so they are local to parent;
	/// the layer is always set, 0 by default.
	/// </summary>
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
			// The column is n % 3 and the row is n / 3, so n = 5 gives (1.2, 0) and n = 8 gives
			// (1.2, -0.6); name and tag are both Button_n, and each box is 1.0 by 0.4.
			GameObject b = Obj("Button_" + n, -1.2f + n % 3 * 1.2f, 0.6f - n / 3 * 0.6f, menu, "Button_" + n, ButtonLayer);
			Box(b, 1.0f, 0.4f);
		}
	}

	static void Common() {
		// The SoundManager is made only when no active object of that name exists, so one kept
		// from an earlier scene is reused, while FadeChange is made on every call.
		if (GameObject.Find("SoundManager") == null) {
			GameObject sm = Obj("SoundManager");
			var s = sm.AddComponent<SoundManager>();
			// D2 pads the index, giving bgm00 to bgm11 and se00 to se34.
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
		// Add appends prefix_0 to prefix_(count-1), and a count of 0 adds nothing.
		void Add(string prefix, int count) { names.AddRange(Enumerable.Range(0, count).Select(i => prefix + "_" + i)); }
		// These are per-index counts for en00 to en18: index 3 adds en03_0 to en03_7, and index 15
		// adds none, while the bare name en15 is added below.
		int[] en = { 12, 9, 4, 8, 4, 4, 2, 10, 12, 3, 2, 6, 2, 4, 4, 0, 2, 2, 28 };
		for (int i = 0; i < en.Length; i++) { Add("en" + i.ToString("D2"), en[i]); }
		names.AddRange(new[] { "en15", "bo00_0", "bo00_1", "bo01_0", "bo01_1", "bo03", "pa03", "ea01" });
		Add("bo02", 5); Add("bo04", 3); Add("bo05", 8); Add("bo06", 6);
		Add("bc00", 4); Add("bc01", 4); Add("bc02", 4); Add("bc03", 4);
		Add("pa00", 3); Add("pa01", 5); Add("pa02", 3);
		Add("ef00", 4); Add("ef01", 4); Add("ef02", 3); Add("ef03", 2); Add("ea00", 6);
		Add("pl00", 30); Add("pl01", 30); Add("pl02", 30);
		Engine.DefineSprites("Images/gchara", names);

		// Only 1P gets a picture child named My_1P_Back; both players get a LiftCol child with a 1
		// by 1 box tagged LiftCol_1 or LiftCol_2.
		Engine.DefinePrefab("Prefabs/My_1P", Player("My_1P", "1P", "LiftCol_1", true));
		Engine.DefinePrefab("Prefabs/My_2P", Player("My_2P", "2P", "LiftCol_2", false));
		GameObject enemy = Obj("Enemy", 0, 0, null, "Enemy");
		enemy.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		Picture(enemy);
		Box(enemy, 16, 16);
		enemy.AddComponent<Game_EnemyCtrl>();
		// In Engine's trigger check the LiftCol child's box belongs to the enemy's body, so it
		// never triggers against the enemy's own box.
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

	/// <summary>
	/// Answers false for any other name, which Engine logs as a scene loaded empty.
	/// </summary>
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
}
