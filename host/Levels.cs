// The game's levels built in code, as Unity loads its scene files: 0 menu, 1 shop, 2 run, 3 iTween sample.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class Levels {
	/// <summary>
	/// Ground objects go on this layer, and heroes test for ground with the mask 1 &lt;&lt; 8 =
	/// 256, so only ground counts.
	/// </summary>
	const int GroundLayer = 8;

	/// <summary>
	/// Called during a level load while waking is held back, so every field set here is in place
	/// before any Awake runs; each level gets a camera, a sound object and a canvas first.
	/// </summary>
	public static void Build(int level) {
		var cam = Go("Camera", null, typeof(Camera));
		cam.transform.localPosition = new Vector3(0, 0, -10);
		Go("SoundEffect", null, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(HTSoundEffect));
		// The canvas only parents the UI; its RectTransform keeps it and its children out of
		// Show's position lines.
		var ui = Go("Canvas", null, typeof(RectTransform)).transform;
		switch (level) {
		case 0: Menu(ui); break;
		case 1: Shop(ui); break;
		case 2: Run(ui, cam.transform); break;
		// Any other level number gets only the camera, sound object and canvas.
		case 3: Samples(); break;
		}
	}

	/// <summary>
	/// Objects with no parent stay at the root; with a parent, positions set later are relative to
	/// it.
	/// </summary>
	static GameObject Go(string name, Transform parent, params Type[] types) {
		var g = new GameObject(name, types);
		if (parent) g.transform.SetParent(parent);
		return g;
	}

	/// <summary>
	/// The GameObject constructor makes the leading RectTransform the transform, which Show treats
	/// as UI.
	/// </summary>
	static GameObject Ui(string name, Transform parent, params Type[] types) => Go(name, parent, types.Prepend(typeof(RectTransform)).ToArray());

	static Text Label(string name, Transform parent, string text = "") {
		var t = Ui(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Btn(string name, Transform parent, UnityAction onClick = null) {
		var b = Ui(name, parent, typeof(Button)).GetComponent<Button>();
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>
	/// An inactive object is left out of the scene's active objects, so it neither runs nor can be
	/// clicked or shown until activated.
	/// </summary>
	static GameObject Hidden(GameObject g) {
		g.SetActive(false);
		return g;
	}

	static void Menu(Transform ui) {
		var menu = Go("Menu", null, typeof(Menu)).GetComponent<Menu>();
		Btn("Play", ui, menu.btnPlay);
		Btn("Rate", ui, menu.btnRate);
		Btn("Top", ui, menu.btnTop);

		var panel = Ui("FreeGemsPanel", ui, typeof(HTFreeGems));
		var gems = panel.GetComponent<HTFreeGems>();
		// The List holds one Item whose fields are wired below before the Item is hidden.
		gems.panel = Ui("List", panel.transform).transform;
		var item = Ui("Item", gems.panel, typeof(HTFreeGemItems));
		var offer = item.GetComponent<HTFreeGemItems>();
		offer.textDes = Label("Description", item.transform);
		offer.textValue = Label("Value", item.transform);
		// Got carries both an Image and a Text: the image is the field, the text holds its label,
		// and it starts hidden.
		offer.geted = Hidden(Ui("Got", item.transform, typeof(Image), typeof(Text))).GetComponent<Image>();
		offer.geted.GetComponent<Text>().text = "got";
		Btn("Gem", item.transform, offer.btnClicked);
		// Hidden after wiring, so the item and its Gem button are not active.
		gems.freeGemItem = Hidden(item);
		gems.loadingText = Label("Loading", panel.transform, "Loading...");
		gems.refreshBtn = Btn("Refresh", panel.transform, gems.reload).gameObject;
		Btn("Back", panel.transform, gems.btnBackClicked);
		Hidden(panel);
		// SetActive(true) runs Awake for the panel's scripts before activePanel is called, though
		// their Start waits for the next frame.
		Btn("FreeGems", ui, () => { panel.SetActive(true); gems.activePanel(); });

		var w = Ui("Windows", ui, typeof(HTW)).GetComponent<HTW>();
		w.wYesNo = Hidden(Ui("YesNo", w.transform, typeof(HTWYesNo)));
		var yesNo = w.wYesNo.GetComponent<HTWYesNo>();
		yesNo.infoText = Label("Warning", w.wYesNo.transform);
		// OK and Close get no listeners here; the Input window reuses both names, so if both
		// windows show, the index in click picks between them.
		yesNo.okButton = Btn("OK", w.wYesNo.transform);
		yesNo.closeButton = Btn("Close", w.wYesNo.transform);
		w.wInput = Hidden(Ui("Input", w.transform, typeof(HTWInput)));
		var input = w.wInput.GetComponent<HTWInput>();
		input.infoText = Label("Question", w.wInput.transform);
		input.inputName = Ui("Name", w.wInput.transform, typeof(InputField)).GetComponent<InputField>();
		input.okButton = Btn("OK", w.wInput.transform);
		input.closeButton = Btn("Close", w.wInput.transform);
		w.wLoading = Hidden(Ui("Loading", w.transform, typeof(HTWLoading)));
		w.wLoading.GetComponent<HTWLoading>().progressImg = Ui("Progress", w.wLoading.transform, typeof(Image)).GetComponent<Image>();

		Go("Music", null, typeof(AudioSource), typeof(HTMusic)).GetComponent<HTMusic>().keepIt = true;
	}

	static void Shop(Transform ui) {
		var select = Go("Select", null, typeof(Select)).GetComponent<Select>();
		select.gemText = Label("Gems", ui);
		Btn("Play", ui, select.btnPlay);
		// Three cells with ids 0, 1 and 2, priced 100, 200 and 300.
		for (int i = 0; i < 3; i++) {
			var cell = Ui("SelecItem" + i, ui, typeof(SelecItem)).GetComponent<SelecItem>();
			cell.id = i;
			cell.price = 100 * (i + 1);
			cell.priceText = Label("Price" + i, cell.transform);
			// btnText is a label inside the Skin button, not beside it.
			cell.btnText = Label("Label" + i, Btn("Skin" + i, cell.transform, cell.btnClicked).transform);
			cell.selectedImage = Label("Selected" + i, cell.transform, "selected").gameObject;
		}
	}

	// Four stacked platforms 1.225 apart (a platform that falls behind moves up 4.9), the lowest solid.
	static void Run(Transform ui, Transform cam) {
		var play = Go("GamePlay", null, typeof(GamePlay)).GetComponent<GamePlay>();
		play.heroes = Enumerable.Range(0, 3).Select(i => {
			// Each hero is taken out of the level at once, so it runs and shows only as a copy;
			// the three templates are identical.
			var h = Scene.Prefab(Go("Hero", null, typeof(Animator), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(Hero)));
			// Half the 0.5 box height puts the bottom at -2.35, exactly the top of the lowest
			// ground (-2.45 + 0.1).
			h.transform.localPosition = new Vector3(0, -2.1f);
			h.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			var hero = h.GetComponent<Hero>();
			hero.force = 5.5f;
			hero.groundCheck = Go("groundCheck", h.transform).transform;
			// The check point sits at the hero's bottom edge, and its 0.05 radius reaches just
			// below it.
			hero.groundCheck.localPosition = new Vector3(0, -0.25f);
			hero.groundCheckRadius = 0.05f;
			// LayerMask converts from the int, so the mask holds only the ground layer bit.
			hero.whatIsGround = 1 << GroundLayer;
			return h;
		}).ToArray();
		play.ScoreText = Label("Score", ui);
		play.DiamondText = Label("Diamonds", ui);
		// foreach gives each pass its own left, so the Left button passes true and Right passes
		// false.
		foreach (var left in new[] { true, false }) {
			var hold = Ui(left ? "Left" : "Right", ui, typeof(HoldButton)).GetComponent<HoldButton>();
			hold.down = () => play.btnMoveDown(left);
			hold.up = play.btnMoveUp;
		}
		Btn("Jump", ui, play.btnJump);

		var end = Ui("EndGamePanel", ui, typeof(EndGamePanel));
		var panel = end.GetComponent<EndGamePanel>();
		play.endgamePanel = Hidden(end);
		play.endScoreText = Label("EndScore", end.transform);
		play.endBestText = Label("EndBest", end.transform);
		play.endDiamond = Label("EndDiamonds", end.transform);
		// Three hidden labels named Star1 to Star3.
		play.stars = new[] { 1, 2, 3 }.Select(k => Hidden(Label("Star" + k, end.transform, "*").gameObject)).ToArray();
		Btn("Again", end.transform, panel.btnPlay);
		Btn("Rank", end.transform, panel.btnRank);
		Btn("Rate", end.transform, panel.btnRate);

		// Four enemy templates tagged Enemy, with TYPE 0 to 3 and the same box as a hero.
		var enemies = Enumerable.Range(0, 4).Select(k => {
			var e = Scene.Prefab(Go("Enemy", null, typeof(Animator), typeof(BoxCollider2D), typeof(Enemy)));
			e.tag = "Enemy";
			e.GetComponent<Enemy>().TYPE = k;
			e.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			return e;
		}).ToArray();
		// The diamond template has a 0.3 trigger box, so touching it sends trigger messages and
		// stops nothing.
		var diamond = Scene.Prefab(Go("Diamond", null, typeof(BoxCollider2D), typeof(Diamond)));
		diamond.tag = "Diamond";
		var box = diamond.GetComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(0.3f, 0.3f);
		for (int k = 0; k < 4; k++) {
			var g = Go("Ground", null, typeof(BoxCollider2D), typeof(Ground));
			g.layer = GroundLayer;
			// The platform centres sit at -2.45, -1.225, 0 and 1.225.
			g.transform.localPosition = new Vector3(0, -2.45f + 1.225f * k);
			box = g.GetComponent<BoxCollider2D>();
			box.size = new Vector2(20, 0.2f);
			// Only the lowest platform is solid: landing and OverlapCircle ignore trigger boxes,
			// so heroes stand only on k = 0 and just get trigger messages from the others.
			box.isTrigger = k > 0;
			var ground = g.GetComponent<Ground>();
			ground.enemies = enemies;
			ground.diamond = diamond;
			ground.calculated = k == 0;
		}
		// As a child of the camera, its world position is the camera's plus (0, -6), so it follows
		// the camera.
		var destroyer = Go("Destroyer", cam, typeof(BoxCollider2D), typeof(Destroyer));
		destroyer.transform.localPosition = new Vector3(0, -6);
		box = destroyer.GetComponent<BoxCollider2D>();
		box.isTrigger = true;
		box.size = new Vector2(40, 1);
	}

	static void Samples() {
		Go("MoveSample", null, typeof(MoveSample));
		Go("RotateSample", null, typeof(RotateSample)).transform.localPosition = new Vector3(3, 0);
		Go("SampleInfo", null, typeof(SampleInfo));
	}
}
