// The scenes over and staff, as the host builds them.
using UnityEngine;

static partial class Scenes {
	static void Over() {
		Common();
		GameObject menu = Obj("Menu_Over");
		Buttons(menu, 0, 1, 2);
		SelectCircle();
		// The mask has only ButtonLayer's bit set, so a layer-masked query with it matches objects
		// on that one layer alone.
		Obj("Over_ButtonCtrl").AddComponent<Over_ButtonCtrl>().ckLM = 1 << ButtonLayer;
	}

	static void Staff() {
		Common();
		Picture(Obj("backg_0", -2.04f, -0.56f), "staff_backg");
		// The background and the road each get a twin at the same place with alpha 0, which stays
		// invisible until its colour is changed.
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
}
