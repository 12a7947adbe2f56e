// The scenes logo, title and titlesel, as the host builds them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static partial class Scenes {
	static void Logo() {
		Common();
		Picture(Obj("rogo"), "rogo");
		// RogoTimer gets chara_0 to chara_11.
		Obj("RogoTimer").AddComponent<RogoTimer>().Chr = Sprites("chara_", 12);
	}

	static void Title() {
		Common();
		Picture(Obj("Title", 0, 0.5f), "title_0");
		Picture(Obj("Lauren", 1.2f, -0.4f), "title_1");
		Label("T_Press", 0, -0.5f);
		Label("T_Copyright", 0, -1.1f);
		GameObject link = Obj("PrivacyLink", 1.6f, -1.1f);
		// The box gives the link a hit area, and its centre (1.6, -1.1) maps to screen point (360,
		// 10).
		Box(link, 0.7f, 0.2f);
		link.AddComponent<Text>();
		link.AddComponent<Title_PrivacyLink>();
		Obj("Title_ButtonCtrl").AddComponent<Title_ButtonCtrl>().Chr = Sprites("title_", 4);
	}

	// a menu: its picture (a placeholder named after it) shows in dumps which menu is up
	static GameObject Menu(string name) {
		GameObject menu = Obj(name);
		Picture(menu, name.ToLowerInvariant());
		return menu;
	}

	/// <summary>
	/// Every menu is built at once as its own root object, and ckLM = 1 &lt;&lt; 5 = 32 selects the
	/// buttons' layer for the controller.
	/// </summary>
	static void TitleSel() {
		Common();
		GameObject main = Menu("Menu_Main");
		// Menu_G sits two levels down, Menu_Main then Menu_B then Menu_G, at local (1.4, -0.8).
		Picture(Obj("Menu_G", 1.4f, -0.8f, Obj("Menu_B", 0, 0, main)), "grap_0");
		Buttons(main, 0, 1, 2);
		GameObject file = Menu("Menu_File");
		Buttons(file, 0, 1, 2, 3, 4, 5, 6, 7, 8);
		GameObject canvas = Obj("Menu_Canvas", 0, 0, file);
		// Only even i (0, 2, 4, 6) gets a label, placed on that button's grid spot: i = 4 gives
		// (0, 0) and i = 6 gives (-1.2, -0.6).
		for (int i = 0; i < 8; i += 2) { Label("T_Button_" + i, -1.2f + i % 3 * 1.2f, 0.6f - i / 3 * 0.6f, canvas); }
		Buttons(Menu("Menu_Option_A"), 0, 1, 2, 3);
		Buttons(Menu("Menu_Option_P"), 0, 1, 2, 3);
		Buttons(Menu("Menu_KConfig"), 0, 1, 2, 3, 4, 5);
		GameObject q = Menu("Menu_KConfigQ");
		Buttons(q, 0, 1);
		Label("T_Title_0", 0, 1.0f, q);
		// Menu_KConfiging gets only a title label and no buttons.
		Label("T_Title_0", 0, 1.0f, Menu("Menu_KConfiging"));
		Buttons(Menu("Menu_Volume"), 0, 1, 2, 3, 4, 5, 6, 7, 8);
		GameObject st = Menu("Menu_STest");
		Buttons(st, 0, 1, 2, 3, 4, 5, 6);
		Label("T_Title_1", -1.8f, 0.6f, st);
		Label("T_Title_3", -1.8f, 0f, st);
		SelectCircle();
		var ctrl = Obj("TitleSel_ButtonCtrl").AddComponent<TitleSel_ButtonCtrl>();
		ctrl.grapChr = Sprites("grap_", 5);
		ctrl.ckLM = 1 << ButtonLayer;
	}
}
