/*
 * Plays the tutorial and level scenes through taps and waits, checking moves, stars, score, coins,
 * hints and the clock as the level's GamePlay object and the saved preferences show them.
 */
using UnityEngine;
using Xunit;

public class PlayTests {
	static GamePlay Play() {
		return Object.FindObjectsOfType<GamePlay>()[0];
	}

	[Fact]
	public void TutorialPagesTurnAndTheLastOpensTheFirstLevel() {
		// musicBool 0 means music on, yet no menu music is made here; the tutorial plays its own
		// backMusic1.
		Game.Start("scenesLv1_1_tutorial", ("musicBool", 0));
		Assert.False(Game.Shown("btnPrev"));
		Assert.Equal(0, Game.Count("GameController"));
		Assert.Equal(1, Game.Count("backMusic1"));
		Game.Tap("btnNext");
		Assert.Equal(20, Game.Position("panelPage").z);
		Assert.True(Game.Shown("btnPrev"));
		Game.Tap("btnPrev");
		Assert.Equal(5, Game.Position("panelPage").z);
		Assert.False(Game.Shown("btnPrev"));
		// From page 1 these three taps reach page 4, the last, where btnNext shows the play
		// texture and its next tap leaves for level 1.
		Game.Tap("btnNext", "btnNext", "btnNext");
		Assert.Equal("play", Game.Texture("btnNext"));
		Game.Tap("btnNext");
		Assert.Equal("scenesLv1_1", Game.SceneAfterFade());
	}

	[Fact]
	public void TheTutorialHandAnimationGoesRound() {
		Game.Start("scenesLv1_1_tutorial");
		Game.Tap("btnNext");
		Assert.False(Game.Shown("glow4"));
		// Seven seconds in, the fourth lamp is lit and the hand has passed x 2; two seconds later
		// the lamp is out and the hand is back at x 1, so the animation goes round.
		Host.Wait(7);
		Assert.True(Game.Shown("glow4"));
		Assert.True(Game.Position("tangan").x > 2);
		Host.Wait(2);
		Assert.False(Game.Shown("glow4"));
		Assert.Equal(1, Game.Position("tangan").x, 3);
	}

	[Fact]
	public void LeavingAPageWhileItsLampsAreLitStopsItsHandAnimation() {
		Game.Start("scenesLv1_1_tutorial");
		Game.Tap("btnNext");
		Host.Wait(7);
		Game.Tap("btnNext", "btnNext");
		Host.Wait(3);
		Assert.True(Game.Shown("glow4"));
		Host.Wait(6);
		Assert.True(Game.Shown("glow8"));
		Game.Tap("btnPrev");
		Host.Wait(3);
		// Still lit three seconds after going back a page, glow8 shows that the animation of the
		// page left behind stopped instead of going round to turn it off.
		Assert.True(Game.Shown("glow8"));
	}

	[Fact]
	public void SolvingInTheFewestMovesWinsThreeStarsOnce() {
		// totalClear 4 and coin 10 become 5 and 485, so a first three-star clear adds one clear
		// and 475 coins; the replay below leaves both alone, so the reward comes once.
		Game.Start("scenesLv1_2", ("totalClear", 4), ("coin", 10), ("musicBool", 0));
		Assert.Equal(0, Game.Count("GameController"));
		Game.Tap("button1", "button2");
		Assert.Equal(0, Game.Position("panelMenang").x);
		Assert.Equal("excellent!", Game.Text("textComment"));
		Host.Wait(8);
		Assert.Equal("Total  : 3475", Game.Text("textScore"));
		Assert.Equal("stars3", Game.Texture("panelStar"));
		Assert.Equal(new[] { 3, 5, 485, 3475 }, new[] { PlayerPrefs.GetInt("star1_2"), PlayerPrefs.GetInt("totalClear"), PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("score1_2") });
		Game.Tap("btnReplay");
		Assert.Equal("scenesLv1_2", Game.SceneAfterFade());
		Game.Tap("button1", "button2");
		Host.Wait(8);
		Assert.Equal(new[] { 5, 485 }, new[] { PlayerPrefs.GetInt("totalClear"), PlayerPrefs.GetInt("coin") });
		// z -50 marks a replay that only matched the saved score; in the next test z 1 marks one
		// that beat it.
		Assert.Equal(-50, Game.Position("highScoreIcon").z);
	}

	[Theory]
	[InlineData(4, "Great!", 2)]
	[InlineData(6, "OKAY!", 1)]
	public void MoreMovesGiveFewerStarsAndKeepTheBetterOne(int moves, string comment, int star) {
		Game.Start("scenesLv2_3");
		// The button3 taps add moves beyond the fewest two, so 4 moves give two stars and 6 give
		// one.
		for (int i = 0; i < moves - 2; i++)
			Game.Tap("button3");
		Game.Tap("button1", "button2");
		Assert.Equal(comment, Game.Text("textComment"));
		// The star count is saved as soon as the level is solved, before any wait.
		Assert.Equal(star, PlayerPrefs.GetInt("star2_3"));
		Host.Wait(10);
		Game.Tap("btnReplay");
		Game.SceneAfterFade();
		Game.Tap("button1", "button2");
		Host.Wait(10);
		Assert.Equal(1, Game.Position("highScoreIcon").z);
		Assert.Equal(3, PlayerPrefs.GetInt("star2_3"));
		Game.Tap("btnReplay");
		Game.SceneAfterFade();
		for (int i = 0; i < moves - 2; i++)
			Game.Tap("button3");
		Game.Tap("button1", "button2");
		Assert.Equal(3, PlayerPrefs.GetInt("star2_3"));
	}

	[Fact]
	public void PauseStopsTheClockAndTheButtonsAndTogglesTheSound() {
		Game.Start("scenesLv1_4", ("musicBool", 0));
		Game.Tap("btnPause");
		Host.Wait(0.5f);
		float time = Play().time;
		Host.Wait(1);
		Assert.Equal(time, Play().time);
		Game.Tap("button1", "btn_Sfx", "btn_Music");
		Host.Wait(0.1f);
		Assert.Equal(0, Play().moveCount);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("sfxBool"), PlayerPrefs.GetInt("musicBool") });
		Assert.Equal("soundOff", Game.Texture("btn_Sfx"));
		Assert.Equal(0, Game.Count("backMusic1"));
		Game.Tap("btn_Music");
		Host.Wait(0.1f);
		Assert.Equal(1, Game.Count("backMusic1"));
		Game.Tap("btnResume");
		Host.Wait(0.5f);
		Assert.Equal(20, Game.Position("panelPause").x);
		Game.Tap("button1");
		Assert.Equal(1, Play().moveCount);
		// The clock now reads less than when paused, so it counts down and runs again after
		// Resume.
		Assert.True(Play().time < time);
	}

	[Fact]
	public void AHintIsSpentOncePerLevelAndRingsEachAnswerUntilAWrongTap() {
		Game.Start("scenesLv1_5", ("totalHint", 2));
		// The button3 tap made before the hint no longer shows in the moves once the hint starts.
		Game.Tap("button3", "btnHint");
		Assert.Equal(1, PlayerPrefs.GetInt("totalHint"));
		Assert.Equal("moves : 0", Game.Text("textMove"));
		Assert.Equal(Game.Position("button1"), Game.Position("hintRing"));
		Game.Tap("button1");
		Assert.Equal(Game.Position("button2"), Game.Position("hintRing"));
		Game.Tap("button3");
		Assert.Equal(new Vector3(40, 40, 40), Game.Position("hintRing"));
		Game.Tap("btnHint");
		// A second hint in the same level spends nothing and rings from the first answer again.
		Assert.Equal(1, PlayerPrefs.GetInt("totalHint"));
		Assert.Equal(Game.Position("button1"), Game.Position("hintRing"));
	}

	[Fact]
	public void WithNoHintsLeftTheShopSellsThemForPoints() {
		Game.Start("scenesLv1_6", ("totalHint", 0), ("coin", 2000));
		Game.Tap("btnHint");
		Assert.Equal(0, Game.Position("panelHint").x);
		Game.Tap("buy1");
		// 2000 points are too few for buy1 and 3000 are enough; buying leaves 500, so a hint costs
		// 2500.
		Assert.Equal("you don't have enough \n points!", Game.Text("textBuy"));
		Game.Tap("btnOk");
		Assert.Equal(-40, Game.Position("panelHint").x);
		Game.Start("scenesLv1_6", ("totalHint", 0), ("coin", 3000));
		Game.Tap("btnHint", "buy1");
		Assert.Equal("buy?", Game.Text("textBuy"));
		Game.Tap("btnNo");
		Assert.Equal(800, Game.Position("btnYes").z);
		Game.Tap("buy1", "btnYes");
		Assert.Equal(new[] { 500, 1 }, new[] { PlayerPrefs.GetInt("coin"), PlayerPrefs.GetInt("totalHint") });
		Assert.Equal(-40, Game.Position("panelHint").x);
		Game.Start("scenesLv1_6", ("totalHint", 0));
		Game.Tap("btnHint", "btnClose");
		Assert.Equal(-40, Game.Position("panelHint").x);
	}

	[Theory]
	[InlineData("btnPause", "btnRestart", "scenesLv1_7")]
	[InlineData("btnPause", "btnMenu", "scenesKitchenLevel")]
	[InlineData("button1", "btnReplay", "scenesLv1_7")]
	[InlineData("button1", "btnMenuMenang", "scenesKitchenLevel")]
	[InlineData("button1", "btnNext", "scenesLv1_8")]
	public void LevelButtonsReloadOrLeave(string first, string button, string scene) {
		Game.Start("scenesLv1_7");
		Game.Tap(first, first == "button1" ? "button2" : "btnPause");
		Host.Wait(0.5f);
		// Only output written after the button tap is searched, so the scene line must come from
		// the load that tap starts.
		int before = Game.output.ToString().Length;
		Game.Tap(button);
		Assert.Equal(scene, Game.SceneAfterFade());
		Assert.Contains("scene " + scene, Game.output.ToString().Substring(before));
	}
}
