/*
 * Drives the menu and option scenes through the shared Game helpers and checks the saved
 * preferences, panel positions, music objects and loaded scene that each tap or Escape leaves.
 * Panels are read by x: 0 while shown and 20 once put away, and a value of 1 in musicBool or
 * sfxBool means that sound is off.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Theory]
	[InlineData("btn_Play", "scenesStageSelect")]
	[InlineData("btn_Option", "scenesOption")]
	public void MainMenuWritesAbsentDefaultsAndOpensItsScenes(string button, string scene) {
		// Only coin is saved beforehand, so totalHint and unlock5 must be written by the menu
		// itself, while the saved 70 coins stay as they were.
		Game.Start("scenesMainMenu", ("coin", 70));
		Assert.Equal(3, PlayerPrefs.GetInt("totalHint"));
		Assert.True(PlayerPrefs.HasKey("unlock5"));
		Assert.Equal(70, PlayerPrefs.GetInt("coin"));
		Game.Tap(button);
		Assert.Equal(scene, Game.SceneAfterFade());
	}

	[Fact]
	public void EscapeShowsTheQuitPanelNoHidesItYesQuits() {
		Game.Start("scenesMainMenu");
		Host.Escape();
		Assert.Equal(0, Game.Position("panelQuit").x);
		Game.Tap("btn_no");
		Assert.Equal(20, Game.Position("panelQuit").x);
		Game.Tap("btn_Play");
		Assert.Equal("scenesStageSelect", Game.SceneAfterFade());
		Game.Start("scenesMainMenu");
		Host.Escape();
		Game.Tap("btn_yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuMusicIsMadeWhenOnKeptThroughLoadsAndGoneInALevel() {
		Game.Start("scenesMainMenu", ("star1_1", 3));
		GameObject music = GameObject.FindGameObjectWithTag("GameController");
		Game.Tap("btn_Play");
		Game.SceneAfterFade();
		Game.Tap("Stage1");
		Game.SceneAfterFade();
		// The single menu music object found at the start is still the only one after two scene
		// loads, so it is kept rather than made again.
		Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("GameController"));
		Game.Tap("panelLevel2");
		Assert.Equal("scenesLv1_2", Game.SceneAfterFade());
		// Inside a level the menu music is gone and the level's own backMusic1 plays once.
		Assert.Equal(0, Game.Count("GameController"));
		Assert.Equal(1, Game.Count("backMusic1"));
	}

	[Fact]
	public void MenuMusicIsNotMadeWhenOff() {
		Game.Start("scenesMainMenu", ("musicBool", 1));
		Assert.Equal(0, Game.Count("GameController"));
	}

	[Theory]
	[InlineData(640, 480, 0, 0.1f, 1, 0.8f)]
	[InlineData(1920, 1080, 0.03125f, 0, 0.9375f, 1)]
	public void CameraIsLetterboxedToFiveByThree(int width, int height, float x, float y, float w, float h) {
		// 640 by 480 is narrower than 5:3, so the full width is kept and the height is 640 × 3 / 5
		// = 384, or 0.8 of 480, with (1 - 0.8) / 2 = 0.1 left above; 1920 by 1080 is wider, so the
		// width is 1080 × 5 / 3 = 1800, or 0.9375 of 1920, with 0.03125 at each side.
		Screen.width = width;
		Screen.height = height;
		Game.Start("scenesMainMenu");
		Rect rect = Camera.main.rect;
		// The screen goes back to 800 by 480 before the check, so a failing assert cannot leave
		// the odd size behind for later tests on the static engine.
		Screen.width = 800;
		Screen.height = 480;
		Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 1e-5);
	}

	[Fact]
	public void SoundToggleSavesAndShowsItsStateAndIsSilentWhenTurnedOff() {
		Game.Start("scenesOption");
		Game.Tap("btnSFX");
		Assert.Equal(1, PlayerPrefs.GetInt("sfxBool"));
		Assert.Equal("soundOff", Game.Texture("btnSFX"));
		// Game.Start sends console output to Game.output, so no "play" there means turning the
		// sound off made no sound.
		Assert.DoesNotContain("play", Game.output.ToString());
		Game.Tap("btnSFX");
		Assert.Equal(0, PlayerPrefs.GetInt("sfxBool"));
		Assert.Equal("soundOn", Game.Texture("btnSFX"));
		Assert.Contains("play button", Game.output.ToString());
	}

	[Fact]
	public void MusicToggleRemovesAndRemakesTheMusic() {
		Game.Start("scenesMainMenu");
		Game.Tap("btn_Option");
		Game.SceneAfterFade();
		Game.Tap("btnMusic");
		Host.Wait(0.1f);
		Assert.Equal(0, Game.Count("GameController"));
		Assert.Equal(1, PlayerPrefs.GetInt("musicBool"));
		Assert.Equal("musicOff", Game.Texture("btnMusic"));
		Game.Tap("btnMusic");
		Host.Wait(0.1f);
		Assert.Equal(1, Game.Count("GameController"));
		Assert.Equal(0, PlayerPrefs.GetInt("musicBool"));
	}

	[Fact]
	public void ResetKeepsAllOnNoAndOnlyTheSoundSettingsOnYes() {
		Game.Start("scenesOption", ("coin", 5), ("star1_1", 3), ("musicBool", 1), ("sfxBool", 1));
		Assert.Equal("musicOff", Game.Texture("btnMusic"));
		Assert.Equal("soundOff", Game.Texture("btnSFX"));
		Game.Tap("btnReset");
		Assert.Equal(0, Game.Position("panelReset").x);
		Game.Tap("btn_no");
		Assert.Equal(20, Game.Position("panelReset").x);
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Game.Tap("btnReset", "btn_yes");
		// Lines gives the whole saved store as key=value text, so Yes cleared the coins and the
		// star and kept only the two sound settings.
		Assert.Equal(new[] { "musicBool=1", "sfxBool=1" }, PlayerPrefs.Lines());
		Assert.Equal(20, Game.Position("panelReset").x);
	}

	[Fact]
	public void CreditsScrollAndCloseBackToTheOptions() {
		Game.Start("scenesOption");
		Game.Tap("btnCredits");
		Host.Wait(0.5f);
		Assert.Equal(0, Game.Position("panelCredit").x);
		Assert.Equal(40, Game.Position("panelOption").x);
		Assert.True(Game.Position("textCred").y < -5);
		Game.Tap("btn_Close");
		Host.Wait(2);
		Assert.Equal(new Vector3(40, 0, 2), Game.Position("textCred"));
		Assert.Equal(0, Game.Position("panelOption").x);
		Assert.Equal("scenesOption", Engine.scene);
	}

	[Fact]
	public void CloseAndEscapeGoBackToTheMainMenu() {
		Game.Start("scenesOption");
		Game.Tap("btn_Close");
		Assert.Equal("scenesMainMenu", Game.SceneAfterFade());
		Game.Start("scenesOption");
		Host.Escape();
		Assert.Equal("scenesMainMenu", Game.SceneAfterFade());
	}
}
