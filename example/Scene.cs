// The host's part: builds the placeholder scene of the game (blank objects: no art, no sound data) on the engine
// stand-in and loads it. World units are screen pixels at 480x800. One scene holds every script of src/; the only
// choice is the splash: SplashScreenEZ (the EZ main menu) or, for the touch start, SplashScreen (the touch one).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static state shared with the host: Build fills Pages and the two camera fields, and Host.Show
/// reads them after frames have run.
/// </summary>
public static class Scene
{
	// A screen of the menus, with the buttons show lists and the camera that sees them.
	public class Page
	{
		public string name;
		/// <summary>
		/// The screen's top transform; its world position tells a shown screen (SHOWPOS) from a
		/// parked one (HIDEPOS).
		/// </summary>
		public Transform root;
		/// <summary>
		/// Transforms of the screen's buttons, in the order its script holds them.
		/// </summary>
		public Transform[] buttons;
		public Camera camera;
	}

	/// <summary>
	/// Filled in build order, so show lists screens in that order.
	/// </summary>
	public static readonly List<Page> Pages = new List<Page>();
	public static Camera UICamera, GameCamera;

	public static void Build(bool touch)
	{
		// Cleared first so that a second Build does not list the screens of the first.
		Pages.Clear();
		// cameras first, so that CameraRender sets the ratios before GameController.Awake
		UICamera = MakeCamera("UICamera", new Vector3(0, 0, -1000), true);
		// Built without CameraRender, and handed only to GameModeUI.
		Camera camera2 = MakeCamera("Camera2", new Vector3(0, 0, -1000), false);
		// Raised 1000 units and turned 90 degrees about x, so it looks straight down on the
		// board's XZ plane, with board x as screen x and board z as screen y.
		GameCamera = MakeCamera("GameCam", new Vector3(0, 1000, 0), true);
		GameCamera.transform.eulerAngles = new Vector3(90, 0, 0);

		// Four sound prefabs, each with an AudioSource and a SoundPlayer holding a clip of the
		// given name and length.
		Make("SoundController", null, 0, 0, 0).AddComponent<SoundController>().SoundList = new GameObject[] {
			Sound("strikerRelease", 0.5f), Sound("coinHit1", 0.2f), Sound("coinHit2", 0.2f), Sound("Pocket", 0.6f) };

		// The game is built before the menus, and Engine.Load runs only once every object and
		// component has been added.
		BuildGame();
		BuildMenus(touch, camera2);
		Engine.Load();
	}

	static void BuildGame()
	{
		GameObject holder = Make("GameHolder", null, 0, 0, 0);
		GameController game = holder.AddComponent<GameController>();
		Transform board = Make("CarromGameHolder", holder.transform, 0, 0, 0).transform;
		// Coins are 28 units across: the queen at the centre, then an inner ring of six every 60
		// degrees at radius 24.5, White and Black in turn.
		Coin("Queen", board, 0, 0, 28);
		for (int i = 0; i < 6; i++)
			Coin(i % 2 == 0 ? "White" : "Black", board, 60 * i, 24.5f, 28);
		// The outer ring has twelve coins every 30 degrees, Black at radius 49 on even steps and
		// White at 42.4 on odd ones; i = 1 lands at x 36.7, z 21.2.
		for (int i = 0; i < 12; i++)
			Coin(i % 2 == 0 ? "Black" : "White", board, 30 * i, i % 2 == 0 ? 49f : 42.4f, 28);
		// The striker, 33 across, is moved to z -160, the line the User boundaries below lie on.
		Coin("Striker", board, 0, 0, 33).transform.localPosition = new Vector3(0, 0, -160);
		Make("CoinsHolder", board, 0, 0, 0);
		Make("PlayerCoinDetail", board, 0, -2, 333);
		Make("DirectionArrow", board, 0, 0, 0);
		// Host.Show reads this indicator's world x, where a negative value means the player has
		// White.
		Make("_WhiteCoinIndicator", board, -165, 0, 317.5f);
		Make("_BlackCoinIndicator", board, 165, 0, 317.5f);
		Make("_RotationIndicator", board, 0, 0, 0);
		// Given a Renderer so that show can read its material's texture offset; at z 260 it counts
		// as shown until moved to 3000 or beyond.
		Make("Instructions", board, 0, 10, 260).AddComponent<Renderer>();
		Transform refs = Make("ProgrammingReferences", board, 0, 0, 0).transform;
		// Reference points on the XZ plane: shooting lines at z -160 for the user and 160 for the
		// computer, each from x -130 to 130, board corners at ±220 and pockets at ±204.
		Make("User_LeftBoundary", refs, -130, 0, -160);
		Make("User_RightBoundary", refs, 130, 0, -160);
		Make("Computer_LeftBoundary", refs, -130, 0, 160);
		Make("Computer_RightBoundary", refs, 130, 0, 160);
		Make("BoardLeftBottom", refs, -220, 0, -220);
		Make("BoardLeftTop", refs, -220, 0, 220);
		Make("BoardRightBottom", refs, 220, 0, -220);
		Make("BoardRightTop", refs, 220, 0, 220);
		Make("Hole_LeftBottom", refs, -204, 0, -204);
		Make("Hole_LeftTop", refs, -204, 0, 204);
		Make("Hole_RightBottom", refs, 204, 0, -204);
		Make("Hole_RightTop", refs, 204, 0, 204);
		// Points for the two sides' coins, beyond the board at z -290 and 290.
		Make("UserCoin_MenuPosition", refs, -153, 0, -290);
		Make("AICoin_MenuPosition", refs, -153, 0, 290);

		GameObject page = Make("ResultPage", holder.transform, 0, 0, 0);
		ResultUI result = page.AddComponent<ResultUI>();
		result.RenderingCamera = GameCamera;
		Transform pictures = Make("Result", page.transform, 0, 0, 0).transform;
		// Both pictures start at 3000, so show skips them by their x until they are moved in.
		Make("YouWin", pictures, 3000, 3000, 3000);
		Make("YouLose", pictures, 3000, 3000, 3000);
		Transform buttons = Make("Buttons", page.transform, 0, 0, 0).transform;
		// Four slots, each button beside its pressed twin at the same point: PlayAgain at x -100
		// and MainMenu at x 100.
		result.Buttons = new Transform[] { Make("PlayAgain", buttons, -100, 5, -100).transform, Make("PlayAgainPressed", buttons, -100, 5, -100).transform,
			Make("MainMenu", buttons, 100, 5, -100).transform, Make("MainMenuPressed", buttons, 100, 5, -100).transform };
		result.ResultText = Make("ResultText", page.transform, 0, 5, 50).AddComponent<SpriteText>();
		// The result screen is seen through GameCam, so show gives its buttons' pixels from that
		// camera.
		AddPage("ResultPage", page.transform, result.Buttons, GameCamera);

		// The controller's references to its holder, its camera and its result screen.
		game.GameHolder = holder.transform;
		game.GameCam = GameCamera;
		game.ResultPage = page;
	}

	static void BuildMenus(bool touch, Camera camera2)
	{
		GameObject menus = Make("MenuHolder", null, 0, 0, 0);
		menus.AddComponent<AdCheck>();
		Transform ez = Make("EZGUI", menus.transform, 0, 0, 0).transform;
		string[] mainNames = { "NewGame", "Options", "Help", "About" };
		// Button heights 70 apart, shared by the EZ and the touch main menus.
		float[] mainYs = { 100, 30, -40, -110 };

		// Only the EZ start gets this splash; the touch start gets SplashScreen further down.
		if (!touch)
		{
			GameObject splash = Parked("SplashScreenEZ", ez);
			splash.AddComponent<SplashScreenEZ>().BG = Make("BG", splash.transform, 0, 0, 0);
			AddPage("SplashScreenEZ", splash.transform, new Transform[0], UICamera);
		}

		GameObject main = Parked("MainMenuEZ", ez);
		MainMenuEZ mainMenu = main.AddComponent<MainMenuEZ>();
		mainMenu.UICam = UICamera;
		mainMenu.BG = Make("BG", main.transform, 0, 0, 0);
		mainMenu.CarromLogo = Make("CarromLogo", main.transform, 0, 270, 0);
		mainMenu.ButtonParent = Make("Buttons", main.transform, 0, 0, 0);
		// Each EZ button is a UIButton 235 by 57; AddPage keeps only their transforms.
		mainMenu.MenuBtns = EZButtons(mainMenu.ButtonParent.transform, mainNames, mainYs);
		AddPage("MainMenuEZ", main.transform, mainMenu.MenuBtns, UICamera);

		GameObject options = Parked("OptionsEZ", ez);
		OptionsEZ optionsMenu = options.AddComponent<OptionsEZ>();
		optionsMenu.BG = Make("BG", options.transform, 0, 0, 0);
		optionsMenu.CarromLogo = Make("CarromLogo", options.transform, 0, 270, 0);
		optionsMenu.Title = Make("Title", options.transform, 0, 125, 0);
		optionsMenu.ButtonParent = Make("Buttons", options.transform, 0, 0, 0);
		// On and off share a height: the sound pair at 50 and the guide-line pair at -50.
		optionsMenu.MenuBtns = EZButtons(optionsMenu.ButtonParent.transform,
			new string[] { "SoundOn", "SoundOff", "GuideLineOn", "GuideLineOff" }, new float[] { 50, 50, -50, -50 });
		AddPage("OptionsEZ", options.transform, optionsMenu.MenuBtns, UICamera);

		GameObject help = Parked("03_Help", ez);
		HelpEZ helpMenu = help.AddComponent<HelpEZ>();
		helpMenu.BG = Make("BG", help.transform, 0, 0, 0);
		helpMenu.Title = Make("Title", help.transform, 0, 350, 0);
		// The help text is a SpriteText inside a list item placed beside the scroll list.
		helpMenu.scrollList = Make("ScrollList", help.transform, 0, 0, 0).AddComponent<UIScrollList>();
		GameObject item = Make("01_TextItem", help.transform, 0, 0, 0);
		item.AddComponent<UIListItemContainer>();
		helpMenu.spriteText = Make("Text", item.transform, 0, 0, 0).AddComponent<SpriteText>();
		// Listed as HelpEZ, while its object is named 03_Help.
		AddPage("HelpEZ", help.transform, new Transform[0], UICamera);

		GameObject about = Parked("AboutEZ", ez);
		AboutEZ aboutMenu = about.AddComponent<AboutEZ>();
		aboutMenu.BG = Make("BG", about.transform, 0, 0, 0);
		aboutMenu.CarromLogo = Make("CarromLogo", about.transform, 0, 148, 0);
		aboutMenu.NWLogo = Make("NWLogo", about.transform, 0, -100, 0);
		aboutMenu.Title = Make("Title", about.transform, 0, 350, 0);
		AddPage("AboutEZ", about.transform, new Transform[0], UICamera);

		GameObject pause = Parked("PauseEZ", ez);
		PauseEZ pauseMenu = pause.AddComponent<PauseEZ>();
		pauseMenu.UICam = UICamera;
		pauseMenu.BG = Make("BG", pause.transform, 0, 0, 0);
		pauseMenu.CarromLogo = Make("CarromLogo", pause.transform, 0, 270, 0);
		pauseMenu.ButtonParent = Make("Buttons", pause.transform, 0, 0, 0);
		// five buttons: MenuSelected handles index 4, resume
		pauseMenu.MenuBtns = EZButtons(pauseMenu.ButtonParent.transform,
			new string[] { "NewGame", "Options", "Help", "About", "Resume" }, new float[] { 140, 70, 0, -70, -140 });
		AddPage("PauseEZ", pause.transform, pauseMenu.MenuBtns, UICamera);

		Transform ui = Make("UI", menus.transform, 0, 0, 0).transform;
		if (touch)
		{
			GameObject splash = Parked("SplashScreen", ui);
			SplashScreen splashScreen = splash.AddComponent<SplashScreen>();
			splashScreen.BG = Make("BG", splash.transform, 0, 0, 0).transform;
			splashScreen.Logo = Make("Logo", splash.transform, 0, 0, 0).transform;
			AddPage("SplashScreen", splash.transform, new Transform[0], UICamera);
		}

		GameObject touchMain = Parked("MainMenuUI", ui);
		MainMenuUI mainUI = touchMain.AddComponent<MainMenuUI>();
		mainUI.RenderingCamera = UICamera;
		mainUI.BG = Make("BG", touchMain.transform, 0, 0, 0).transform;
		mainUI.Logo = Make("Logo", touchMain.transform, 0, 270, 0).transform;
		mainUI.Buttons = TouchButtons(touchMain.transform, mainNames, mainYs);
		AddPage("MainMenuUI", touchMain.transform, mainUI.Buttons, UICamera);

		GameObject mode = Parked("GameModeUI", ui);
		GameModeUI modeUI = mode.AddComponent<GameModeUI>();
		modeUI.RenderingCamera = UICamera;
		// GameModeUI also gets Camera2 and the whole menu holder, which no other screen is given.
		modeUI.Camera2 = camera2;
		modeUI.MenuHolder = menus;
		modeUI.BG = Make("BG", mode.transform, 0, 0, 0).transform;
		modeUI.Logo = Make("Logo", mode.transform, 0, 270, 0).transform;
		modeUI.Buttons = TouchButtons(mode.transform, new string[] { "QuickMatch", "Classic", "Championship" }, new float[] { 60, -10, -80 });
		AddPage("GameModeUI", mode.transform, modeUI.Buttons, UICamera);

		GameObject touchOptions = Parked("OptionsUI", ui);
		OptionsUI optionsUI = touchOptions.AddComponent<OptionsUI>();
		optionsUI.RenderingCamera = UICamera;
		optionsUI.BG = Make("BG", touchOptions.transform, 0, 0, 0).transform;
		optionsUI.Logo = Make("Logo", touchOptions.transform, 0, 270, 0).transform;
		optionsUI.title = Make("Title", touchOptions.transform, 0, 125, 0).transform;
		// four transforms a toggle: on, on pressed, off, off pressed
		optionsUI.Buttons = TouchButtons(touchOptions.transform, new string[] { "SoundOn", "SoundOff", "GuideOn", "GuideOff" }, new float[] { 50, 50, -50, -50 });
		AddPage("OptionsUI", touchOptions.transform, optionsUI.Buttons, UICamera);

		GameObject touchHelp = Parked("HelpUI", ui);
		HelpUI helpUI = touchHelp.AddComponent<HelpUI>();
		helpUI.RenderingCamera = UICamera;
		helpUI.BG = Make("BG", touchHelp.transform, 0, 0, 0).transform;
		helpUI.Title = Make("Title", touchHelp.transform, 0, 350, 0).transform;
		helpUI.HelpHolder = Make("HelpHolder", touchHelp.transform, 0, 0, 0).transform;
		// The help text sits under HelpHolder at local y -50; show prints that local y.
		helpUI.HelpTxt = Make("HelpTxt", helpUI.HelpHolder, 0, -50, -1).transform;
		// Strips above and below the text, at y 320 and -380.
		helpUI.Strip1 = Make("Strip1", touchHelp.transform, 0, 320, 0).transform;
		helpUI.Strip2 = Make("Strip2", touchHelp.transform, 0, -380, 0).transform;
		AddPage("HelpUI", touchHelp.transform, new Transform[0], UICamera);

		GameObject touchAbout = Parked("AboutUI", ui);
		AboutUI aboutUI = touchAbout.AddComponent<AboutUI>();
		// AboutUI is the one touch screen given no camera here.
		aboutUI.BG = Make("BG", touchAbout.transform, 0, 0, 0).transform;
		aboutUI.Logo = Make("Logo", touchAbout.transform, 0, 148, 0).transform;
		aboutUI.NWLogo = Make("NWLogo", touchAbout.transform, 0, -100, 0).transform;
		aboutUI.title = Make("Title", touchAbout.transform, 0, 350, 0).transform;
		AddPage("AboutUI", touchAbout.transform, new Transform[0], UICamera);

		GameObject touchPause = Parked("PauseUI", ui);
		PauseUI pauseUI = touchPause.AddComponent<PauseUI>();
		pauseUI.RenderingCamera = UICamera;
		pauseUI.BG = Make("BG", touchPause.transform, 0, 0, 0).transform;
		pauseUI.Logo = Make("Logo", touchPause.transform, 0, 270, 0).transform;
		pauseUI.Buttons = TouchButtons(touchPause.transform, new string[] { "NewGame", "Options", "Help", "About", "Resume" }, new float[] { 140, 70, 0, -70, -140 });
		AddPage("PauseUI", touchPause.transform, pauseUI.Buttons, UICamera);
	}

	/// <summary>
	/// A null parent makes a root object; the position is set after parenting, so it is relative to
	/// the parent.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A screen, parked at HIDEPOS until its script shows it.
	static GameObject Parked(string name, Transform parent)
	{
		GameObject go = Make(name, parent, 0, 0, 0);
		// Replaces the zero position Make gave.
		go.transform.localPosition = CONTROLLER.HIDEPOS;
		return go;
	}

	/// <summary>
	/// Places a coin by angle and distance on the XZ plane and scales its x and z to size; 60
	/// degrees at 24.5 gives x 12.25, z 21.2.
	/// </summary>
	static GameObject Coin(string name, Transform board, float degrees, float distance, float size)
	{
		double a = degrees * Math.PI / 180;
		GameObject coin = Make(name, board, (float)(distance * Math.Cos(a)), 0, (float)(distance * Math.Sin(a)));
		coin.transform.localScale = new Vector3(size, 1, size);
		return coin;
	}

	static Camera MakeCamera(string name, Vector3 position, bool render)
	{
		GameObject go = Make(name, null, position.x, position.y, position.z);
		Camera cam = go.AddComponent<Camera>();
		// On the 800-pixel screen, 2 × 400 / 800 gives one world unit per pixel.
		cam.orthographicSize = 400;
		// Camera2 is the only camera built without it.
		if (render)
			go.AddComponent<CameraRender>();
		return cam;
	}

	static GameObject Sound(string name, float length)
	{
		// The sound is a prefab from Engine.Prefab, given an AudioSource and a SoundPlayer whose
		// clip carries the name and length passed in.
		GameObject prefab = Engine.Prefab(name);
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<SoundPlayer>().AudioClip = new AudioClip(name, length);
		return prefab;
	}

	// EZGUI buttons, 235x57 in the XY plane.
	static UIButton[] EZButtons(Transform parent, string[] names, float[] ys)
	{
		// One button for each name, at the y of the same index, so ys must be at least as long as
		// names.
		UIButton[] buttons = new UIButton[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			buttons[i] = Make(names[i], parent, 0, ys[i], 0).AddComponent<UIButton>();
			buttons[i].width = 235;
			buttons[i].height = 57;
		}
		return buttons;
	}

	// A touch screen's buttons: a normal and a pressed transform a slot.
	static Transform[] TouchButtons(Transform parent, string[] names, float[] ys)
	{
		// Two slots for each name: names {A, B} give A, APressed, B, BPressed at ys[0], ys[0],
		// ys[1], ys[1].
		Transform[] buttons = new Transform[names.Length * 2];
		for (int i = 0; i < buttons.Length; i++)
			buttons[i] = Make(names[i / 2] + (i % 2 == 0 ? "" : "Pressed"), parent, 0, ys[i / 2], 0).transform;
		return buttons;
	}

	/// <summary>
	/// Taking Component[] lets both UIButton[] and Transform[] be passed, by array covariance; only
	/// each button's transform is stored.
	/// </summary>
	static void AddPage(string name, Transform root, Component[] buttons, Camera camera)
	{
		Transform[] transforms = new Transform[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
			transforms[i] = buttons[i].transform;
		Pages.Add(new Page { name = name, root = root, buttons = transforms, camera = camera });
	}
}
