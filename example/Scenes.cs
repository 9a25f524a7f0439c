/*
 * The scenes that the scripts load by name, made in code as the engine would load them: a camera
 * tagged MainCamera, the screen's scripts with every field they use filled, and the objects they
 * look up, move and hit. Hidden panels wait off screen; textures and clips are blank named
 * placeholders; prefabs are kept out of the scene.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Each builder registered here runs inside Engine.Load after the objects not kept are removed, and
/// the registration order becomes the scene index that Application.loadedLevel and LoadLevel(int)
/// use. The indexes are main menu 0, option 1, stage select 2, the four stage scenes 3 to 6, and
/// the tutorial 7. A level's index is 8 + (stage - 1) * 15 + (level - 1), so scenesLv2_3 is 8 + 15
/// + 2 = 25.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Indexed by stage - 1, both here and where LevelScene picks the scene its back button returns
	/// to.
	/// </summary>
	public static readonly string[] stageScenes = { "scenesKitchenLevel", "scenesLivingRoom", "scenesBedroomLevel", "scenesBathroomLevel" };

	public static void Register() {
		Engine.Register("scenesMainMenu", MainMenuScene);
		Engine.Register("scenesOption", OptionScene);
		Engine.Register("scenesStageSelect", StageSelectScene);
		for (int stage = 1; stage <= 4; stage++) {
			// A for loop shares one variable across all its passes, so each lambda needs its own
			// copy. Without it, every stage scene would be built with stage 5 and index past the
			// end of stageScenes.
			int number = stage;
			Engine.Register(stageScenes[stage - 1], () => LevelSelectScene(number));
		}
		Engine.Register("scenesLv1_1_tutorial", TutorialScene);
		for (int stage = 1; stage <= 4; stage++) {
			for (int level = 1; level <= 15; level++) {
				// Same copy as above, once per stage and level; without it every level lambda
				// would see stage 5 and level 16.
				int s = stage, n = level;
				Engine.Register("scenesLv" + s + "_" + n, () => LevelScene(s, n));
			}
		}
	}

	/// <summary>
	/// Every object gets a Renderer, so Host.Show can report it as hidden or name its texture. The
	/// parent is set after the position, and the parent setter keeps the world position, so x, y
	/// and z stay world coordinates for children too.
	/// </summary>
	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged") {
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.AddComponent<Renderer>();
		obj.transform.position = new Vector3(x, y, z);
		if (parent)
			obj.transform.parent = parent.transform;
		return obj;
	}

	/// <summary>
	/// The Collider makes it hittable by Physics.Raycast, as a box at its position sized by
	/// localScale, which is 1 by 1 unless Sized changes it.
	/// </summary>
	static GameObject Button(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged") {
		GameObject obj = Obj(name, x, y, z, parent, tag);
		obj.AddComponent<Collider>();
		return obj;
	}

	/// <summary>
	/// Only x and y set the width and height of the collider box; z is set to 1.
	/// </summary>
	static GameObject Sized(GameObject obj, float width, float height) {
		obj.transform.localScale = new Vector3(width, height, 1);
		return obj;
	}

	static GameObject Text(string name, float x, float y, float z, GameObject parent = null) {
		GameObject obj = Obj(name, x, y, z, parent);
		obj.AddComponent<TextMesh>();
		return obj;
	}

	/// <summary>
	/// A dialog panel off screen at x, holding panelDialog and the buttons in a row below it.
	/// </summary>
	static GameObject Panel(string name, float x, out GameObject dialog, params string[] buttons) {
		// At 800x480 the camera shows about 8.33 units either side of x = 0, so a panel at x = 20
		// stays off screen.
		GameObject panel = Obj(name, x, 0, 1);
		dialog = Obj("panelDialog", x, 0, 1, panel);
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], x - buttons.Length + 1 + 2 * i, -1, 0.5f, panel);
		return panel;
	}

	static Texture[] Textures(params string[] names) {
		return System.Array.ConvertAll(names, name => new Texture(name));
	}

	static AudioClip Clip(string name) {
		return new AudioClip(name);
	}

	/// <summary>
	/// Unlike Obj, this makes a bare object with no Renderer. Engine.Frame calls the script's Start
	/// on the next frame.
	/// </summary>
	static T Script<T>(string name) where T : MonoBehaviour, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The camera is at z = -10 and looks along +z. Physics.Raycast picks the hit collider with the
	/// smallest z in front of it, and Host.Tap rejects anything at z -10 or less.
	/// </summary>
	static void Camera() {
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<ScreenResolution>();
	}

	/// <summary>
	/// Engine.Prefab removes the object from the scene, so a tag search can't find it; only a copy
	/// made with Instantiate joins the scene.
	/// </summary>
	static GameObject Music(string name, string tag) {
		GameObject music = new GameObject(name);
		music.tag = tag;
		return Engine.Prefab(music);
	}

	static GameObject MenuMusic() {
		GameObject music = Music("menuMusic", "GameController");
		// Instantiate copies components, so each copy carries a MusicKeeper whose Start marks the
		// copy as kept across loads.
		music.AddComponent<MusicKeeper>();
		return music;
	}

	static void MainMenuScene() {
		Camera();
		MainMenu menu = Script<MainMenu>("MainMenu");
		menu.gameObject.AddComponent<MusicGenerator>().music = MenuMusic();
		menu.audioButton = Clip("button");
		menu.logo = Obj("logo", 0, 2.5f, 5);
		menu.btnPlay = Button("btn_Play", 0, -0.5f, 5);
		menu.btnOption = Button("btn_Option", 0, -2.5f, 5);
		menu.panelQuit = Panel("panelQuit", 20, out menu.panelDialog, "btn_yes", "btn_no");
	}

	static void OptionScene() {
		Camera();
		Option option = Script<Option>("Option");
		option.audioButton = Clip("button");
		option.music = MenuMusic();
		option.materialOnOffMusic = Textures("musicOn", "musicOff");
		option.materialOnOffSound = Textures("soundOn", "soundOff");
		option.btnClose = Button("btn_Close", 7, 4, 1);
		option.panelOption = Obj("panelOption", 0, 0, 5);
		option.btnMusic = Button("btnMusic", -2, 1, 4, option.panelOption, "music");
		option.btnSFX = Button("btnSFX", 2, 1, 4, option.panelOption, "sound");
		Button("btnReset", -2, -2, 4, option.panelOption, "reset");
		Button("btnCredits", 2, -2, 4, option.panelOption, "credits");
		option.panelReset = Panel("panelReset", 20, out option.panelDialog, "btn_yes", "btn_no");
		option.panelCredit = Obj("panelCredit", 40, 0, 3);
		option.textCred = Text("textCred", 40, 0, 2, option.panelCredit);
	}

	static void StageSelectScene() {
		Camera();
		StageSelect select = Script<StageSelect>("StageSelect");
		select.gameObject.AddComponent<MusicGenerator>().music = MenuMusic();
		select.audioButton = Clip("button");
		select.cube = Obj("cube", 9, 0, 5);
		// Stage1 to Stage4 are children of cube, 9 units apart, so moving cube moves all four.
		// Each collider box is 6 by 4.
		select.stage1 = Sized(Button("Stage1", 0, 0, 5, select.cube), 6, 4);
		select.stage2 = Sized(Button("Stage2", 9, 0, 5, select.cube), 6, 4);
		select.stage3 = Sized(Button("Stage3", 18, 0, 5, select.cube), 6, 4);
		select.stage4 = Sized(Button("Stage4", 27, 0, 5, select.cube), 6, 4);
		select.locked = Textures("locked2", "locked3", "locked4");
		select.btnBack = Button("btnBack", -7, 4, 1);
		select.panelAlert = Panel("panelAlert", 20, out select.panelDialog, "btnOk");
		select.textAlert = Text("textAlert", 20, 1, 0.5f, select.panelAlert);
		// This field takes the TextMesh component, not the object.
		select.textPower = Text("textPower", 6, 4, 1).GetComponent<TextMesh>();
	}

	static void LevelSelectScene(int stage) {
		Camera();
		LevelSelect select = Script<LevelSelect>("LevelSelect");
		select.gameObject.AddComponent<Curtain>().tirai = Obj("tirai", 0, 6, 0.2f);
		select.gameObject.AddComponent<MusicGenerator>().music = MenuMusic();
		select.stage = stage;
		select.audioButton = Clip("button");
		select.audioClick = Clip("click");
		select.cube = Obj("cube", 0, 0, 3);
		select.star = new GameObject[15];
		for (int n = 1; n <= 15; n++) {
			// Five columns 3 apart and three rows 2.5 apart. For example n = 7 gives x = -6 + 3 *
			// 1 = -3 and y = 2.5 - 2.5 * 1 = 0.
			float x = -6 + 3 * ((n - 1) % 5), y = 2.5f - 2.5f * ((n - 1) / 5);
			GameObject panel = Sized(Button("panelLevel" + n, x, y, 3, select.cube), 2, 2);
			select.star[n - 1] = Obj("star" + n, x, y - 0.6f, 2.9f, panel);
		}
		select.starCount = Textures("stars0", "stars1", "stars2", "stars3");
		// Kept out of the scene and sized 2 by 2, the same as a level panel.
		select.locked = Engine.Prefab(Sized(Button("locked", 0, 0, 0), 2, 2));
		select.textPower = Text("textPower", 6, 4.3f, 1);
		select.panelUnlock = Panel("panelUnlock", 20, out select.panelDialog, "btnOk");
		select.btnBack = Button("btnBack", -7, 4.3f, 1);
	}

	static void TutorialScene() {
		Camera();
		Tutorial tutorial = Script<Tutorial>("Tutorial");
		tutorial.audioButton = Clip("button");
		tutorial.matBtn = Textures("next", "play");
		tutorial.backSound = Music("levelMusic", "backMusic1");
		tutorial.panelTutOuter = Obj("panelTutOuter", 0, 0, 6);
		tutorial.panelTutorial = Obj("panelTutorial", 0, 0, 5.5f, tutorial.panelTutOuter);
		tutorial.panelPage = Obj("panelPage", 0, 0, 5, tutorial.panelTutOuter);
		tutorial.btnNext = Button("btnNext", 6.5f, -4, 1);
		tutorial.btnPrev = Button("btnPrev", -6.5f, -4, 1);
		for (int n = 1; n <= 8; n++)
			typeof(Tutorial).GetField("glow" + n).SetValue(tutorial, Obj("glow" + n, -3 + 1.5f * ((n - 1) % 4), 0, 4));
		tutorial.glowBintang = Obj("glowBintang", 0, 3, 4);
		tutorial.tangan = Obj("tangan", 1, -1, 3.5f);
		tutorial.tangan2 = Obj("tangan2", 1, -1, 3.5f);
		tutorial.hint = Obj("hint", 0, -1, 3.5f);
	}

	/// <summary>
	/// One small puzzle for every level: lamp1 starts on, button1 toggles lamps 0 and 1, button2
	/// lamps 1 and 2, button3 lamp 2, so button1 then button2 solves it.
	/// </summary>
	static void LevelScene(int stage, int level) {
		Camera();
		GamePlay play = Script<GamePlay>("GamePlay");
		// One prefab object is assigned to both fields.
		play.gameObject.AddComponent<MusicLevel>().music = play.backSound = Music("levelMusic", "backMusic1");
		play.currLevel = stage + "_" + level;
		play.back = stageScenes[stage - 1];
		// The last level of a stage leads to the first of the next: 1_15 goes to scenesLv2_1. 4_15
		// leads back to scenesBathroomLevel.
		play.nextLevel = level < 15 ? "scenesLv" + stage + "_" + (level + 1) : stage < 4 ? "scenesLv" + (stage + 1) + "_1" : play.back;
		play.lamp = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			play.lamp[i] = Obj("lamp" + i, -3 + 3 * i, 2, 10);
			// No reference to the buttons is kept, so they are found by name, "button1" to
			// "button3", each under its lamp.
			Button("button" + (i + 1), -3 + 3 * i, -1, 10);
		}
		play.lampAnswer = new string[] { "01", "12", "2" };
		play.onDuluan = "1";
		play.answers = new string[] { "button1", "button2" };
		play.moveBawah = 2;
		play.moveAtas = 4;
		play.totalButton = 3;
		Button("btnPause", 7, 4, 5);
		Button("btnHint", 5.5f, 4, 5);
		play.hintRing = Obj("hintRing", 40, 40, 40);
		play.textMove = Text("textMove", -6, 4, 5);
		play.textLevel = Text("textLevel", -13, 0, 5);
		play.textHint = Text("textHint", 5.5f, 3, 5);
		play.textCoin = Text("textCoin", -3, 4, 5);

		play.panelPause = Obj("panelPause", 20, 0, 2);
		play.panelPauseIn = Obj("panelPauseIn", 20, 0, 2, play.panelPause);
		string[] pauseButtons = { "btnResume", "btnRestart", "btnMenu", "btn_Sfx", "btn_Music" };
		for (int i = 0; i < pauseButtons.Length; i++)
			Button(pauseButtons[i], 16 + 2 * i, 0, 1.5f, play.panelPauseIn);

		play.panelMenang = Obj("panelMenang", 30, 0, 2);
		play.panelMenangIn = Obj("panelMenangIn", 30, 0, 2, play.panelMenang);
		play.panelMenang2 = Obj("panelMenang2", 30, 0, 2.2f, play.panelMenangIn);
		play.panelMenang3 = Obj("panelMenang3", 30, 0, 2.1f, play.panelMenangIn);
		play.panelStar = Obj("panelStar", 30, 2, 1.5f, play.panelMenangIn);
		play.textComment = Text("textComment", 30, 3.5f, 1.5f, play.panelMenangIn);
		play.textScore = Text("textScore", 30, 0.5f, 1.5f, play.panelMenangIn);
		// At z = -50 it is behind the camera, so Host.Tap reports it as not on screen.
		play.highScoreIcon = Obj("highScoreIcon", 33, 0.5f, -50, play.panelMenangIn);
		string[] winButtons = { "btnReplay", "btnMenuMenang", "btnNext" };
		for (int i = 0; i < winButtons.Length; i++)
			Button(winButtons[i], 28 + 2 * i, -3, 1.5f, play.panelMenangIn);

		play.panelHint = Obj("panelHint", -40, 0, 0);
		play.panelHintDialog = Obj("panelHintDialog", -40, 0, 9, play.panelHint);
		for (int i = 1; i <= 3; i++) {
			Button("buy" + i, -42, 3 - 1.5f * i, 8, play.panelHint, "buy");
			Obj("price" + i, -40, 3 - 1.5f * i, 8, play.panelHint, "priceList");
		}
		play.pricePos = new Vector3[3];
		// At z = 800, any collider at the same x and y with a smaller z is hit first. A ray from
		// the camera reaches these buttons only with a maxDistance of at least 810.
		play.btnYes = Button("btnYes", -41, -3, 800, play.panelHint);
		play.btnNo = Button("btnNo", -39, -3, 800, play.panelHint);
		play.btnOkay = Button("btnOk", -40, -3, 800, play.panelHint);
		Button("btnClose", -37, 3, 8, play.panelHint);
		play.textBuy = Text("textBuy", -40, -2, 8, play.panelHint);
		play.textCurrCoin = Text("textCurrCoin", -40, 4, 8, play.panelHint);

		play.bintang = Textures("stars0", "stars1", "stars2", "stars3");
		play.materialOnOffMusic = Textures("musicOn", "musicOff");
		play.materialOnOffSound = Textures("soundOn", "soundOff");
		play.backAudio = new GameObject("backAudio");
		play.audioClick = Clip("click");
		play.audioMenang = Clip("win");
		play.audioButton = Clip("button");
	}
}
