/*
 * Drives the stage strip and the room level selects, checking where the strip stops, which stages
 * and levels are locked, the saved stop and unlock flags, and the scene each tap opens.
 */
using UnityEngine;
using Xunit;

public class SelectTests {
	[Fact]
	public void ADragSnapsTheStripToTheNextOrPreviousStop() {
		Game.Start("scenesStageSelect");
		// Stop 1 puts the cube at x 9; a long drag left moves to stop 2 at x 0, a short drag of 50
		// stays at that stop, and a drag right returns to stop 1.
		Assert.Equal(9, Game.Position("cube").x);
		Host.Drag(-600);
		Host.Wait(1);
		Assert.Equal(0, Game.Position("cube").x, 3);
		Host.Drag(-50);
		Host.Wait(1);
		Assert.Equal(0, Game.Position("cube").x, 3);
		Host.Drag(300);
		Host.Wait(1);
		Assert.Equal(9, Game.Position("cube").x, 3);
	}

	[Fact]
	public void TheStopIsRememberedOnLeaving() {
		Game.Start("scenesStageSelect");
		Host.Drag(-600);
		Host.Wait(1);
		Game.Tap("btnBack");
		Assert.Equal("scenesMainMenu", Game.SceneAfterFade());
		// Leaving saves the stop as stagePos 2, and the strip opens there again at x 0.
		Assert.Equal(2, PlayerPrefs.GetInt("stagePos"));
		Game.Tap("btn_Play");
		Game.SceneAfterFade();
		Assert.Equal(0, Game.Position("cube").x);
	}

	[Fact]
	public void ALockedStageShowsHowManyLevelsAreLeftUntilOk() {
		Game.Start("scenesStageSelect", ("totalClear", 0), ("stagePos", 2));
		Assert.Equal("locked2", Game.Texture("Stage2"));
		Game.Tap("Stage2");
		Assert.Equal(0, Game.Position("panelAlert").x);
		// Stage 2 needs 15 clears, so with none saved the alert asks for 15 more; Escape while the
		// alert is shown does not leave the scene.
		Assert.Equal("clear 15 more levels to unlock", Game.Text("textAlert"));
		Host.Escape();
		Game.Tap("btnOk");
		Assert.Equal(20, Game.Position("panelAlert").x);
		Assert.Equal("scenesStageSelect", Game.SceneAfterFade());
	}

	[Theory]
	[InlineData(1, "Stage1", "scenesKitchenLevel")]
	[InlineData(2, "Stage2", "scenesLivingRoom")]
	public void AnOpenStageAtItsStopOpensItsLevelSelect(int stop, string stage, string scene) {
		Game.Start("scenesStageSelect", ("totalClear", 15), ("stagePos", stop));
		// At 15 clears stage 2 loses its lock texture while stage 3 stays locked.
		Assert.Null(Game.Texture("Stage2"));
		Assert.Equal("locked3", Game.Texture("Stage3"));
		Game.Tap(stage);
		Assert.Equal(scene, Game.SceneAfterFade());
	}

	[Fact]
	public void EscapeGoesBackToTheMainMenu() {
		Game.Start("scenesStageSelect");
		Host.Escape();
		Assert.Equal("scenesMainMenu", Game.SceneAfterFade());
	}

	[Fact]
	public void SavedStarsArePaintedAndUnreachedLevelsLocked() {
		Game.Start("scenesKitchenLevel", ("star1_1", 3), ("star1_2", 2));
		Assert.Equal("stars3", Game.Texture("star1"));
		Assert.Equal("stars2", Game.Texture("star2"));
		Assert.Null(Game.Texture("star3"));
		Collider[] locks = System.Array.FindAll(Object.FindObjectsOfType<Collider>(), box => box.name == "locked(Clone)");
		// With stars saved on levels 1 and 2, level 3 is open and 12 lock objects are made, the
		// first set 0.5 in front of panelLevel4, whose tap stays in the select.
		Assert.Equal(12, locks.Length);
		Assert.Equal(Game.Position("panelLevel4") + new Vector3(0, 0, -0.5f), locks[0].transform.position);
		Game.Tap("panelLevel4");
		Assert.Equal("scenesKitchenLevel", Game.SceneAfterFade());
		Game.Tap("panelLevel3");
		Assert.Equal("scenesLv1_3", Game.SceneAfterFade());
	}

	[Theory]
	[InlineData("scenesKitchenLevel", "panelLevel1", "scenesLv1_1_tutorial")]
	[InlineData("scenesKitchenLevel", "panelLevel2", "scenesLv1_2")]
	[InlineData("scenesBedroomLevel", "panelLevel1", "scenesLv3_1")]
	public void ALevelTapOpensItsScene(string select, string panel, string scene) {
		Game.Start(select, ("star1_1", 1));
		Game.Tap(panel);
		Assert.Equal(scene, Game.SceneAfterFade());
	}

	[Fact]
	public void AnUnlockIsAnnouncedOnceWithTheCurtain() {
		Game.Start("scenesLivingRoom", ("totalClear", 15), ("unlock2", 0));
		Assert.Equal(0, Game.Position("panelUnlock").x);
		Assert.Equal(1, PlayerPrefs.GetInt("unlock2"));
		Host.Wait(3);
		Assert.Equal(11.6f, Game.Position("tirai").y, 3);
		// Tapping a level while the unlock panel is shown opens nothing.
		Game.Tap("panelLevel1");
		Game.Tap("btnOk");
		Assert.Equal(20, Game.Position("panelUnlock").x);
		Assert.Equal("scenesLivingRoom", Game.SceneAfterFade());
		// Host.Start is called directly because Game.Start would delete the saved unlock2 flag;
		// with it kept the panel stays away and unlock3 is not set.
		Host.Start("scenesLivingRoom");
		Host.Wait(0.1f);
		Assert.Equal(20, Game.Position("panelUnlock").x);
		Assert.Equal(0, PlayerPrefs.GetInt("unlock3"));
	}

	[Fact]
	public void BackAndEscapeGoBackToTheStageSelect() {
		Game.Start("scenesBathroomLevel");
		Game.Tap("btnBack");
		Assert.Equal("scenesStageSelect", Game.SceneAfterFade());
		Game.Start("scenesBathroomLevel");
		Host.Escape();
		Assert.Equal("scenesStageSelect", Game.SceneAfterFade());
	}
}
