// One test a job of ../shared/JOBS.md, through the example's scenes, then the rules the jobs rest on.
// The game's state is static, so the tests run one at a time, each from a fresh install.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test checks one job through the scenes Scene lays out; the constructor runs before each
/// test and resets the static state.
/// </summary>
public class JobTests {

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameVariables.bullets = GameVariables.points = GameVariables.levelNo = GameVariables.reviewCount = 0;
		// The banner starts hidden, so a test that finds it shown knows a script showed it.
		MoPubAds.bannerHidden = true;
		MoPubAds.interstitials.Clear();
		AGameUtils.rateUsOpened = false;
	}

	// A stage scene whose objectives are closed.
	private static Scene play(int index)
	{
		Scene scene = Scene.Load(index);
		// The objectives are closed by calling next directly rather than through a button click.
		scene.menu.next();
		return scene;
	}

	// A frame in which the gun has come to these bullets and points.
	private static Scene end(Scene scene, int bullets, int points)
	{
		// Sets the counters as if the gun had shot, then runs the one frame in which the stage's
		// scripts judge them.
		GameVariables.bullets = bullets;
		GameVariables.points = points;
		scene.frame();
		return scene;
	}

	private static bool shown(Behaviour image)
	{
		return image.gameObject.activeSelf;
	}

	private static bool locked(Scene scene)
	{
		return !scene.menu.touchPanel.GetComponent<TouchInput>().enabled;
	}

	[Fact]
	public void PickerOpensOnAFreshInstallWithTheFirstStageAndKeepsSavedProgress()
	{
		// On a fresh install the picker's Start stores 1 in UnlockedLevels; a saved 4 must survive
		// the next load.
		Scene.Load(1);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.False(MoPubAds.bannerHidden);
		PlayerPrefs.SetInt("UnlockedLevels", 4);
		Scene.Load(1);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void PagingShowsOnePageWithAClickAndStopsAtTheEnds()
	{
		LevelSelection picker = Scene.Load(1).selection;
		// On page 1 a left click does nothing, not even play its sound.
		Scene.click(picker.leftbtn);
		Assert.False(picker.leftbtn.GetComponent<AudioSource>().isPlaying);
		Scene.click(picker.rightbtn);
		Assert.True(picker.rightbtn.GetComponent<AudioSource>().isPlaying);
		Assert.True(shown(picker.levels[1]) && shown(picker.img[1]));
		Assert.False(shown(picker.levels[0]) || shown(picker.img[0]));
		// Ten more right clicks from page 2 go past the last page, yet levelNo stays at 9, the
		// tenth page counted from 0.
		for(int i = 0; i < 10; i++)
		{
			Scene.click(picker.rightbtn);
		}
		Assert.Equal(9, GameVariables.levelNo);
		Scene.click(picker.leftbtn);
		Assert.True(shown(picker.levels[8]) && shown(picker.img[8]));
		Assert.False(shown(picker.levels[9]) || shown(picker.img[9]));
	}

	[Fact]
	public void LockShowsOnlyPastTheUnlockedStages()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 2);
		Scene scene = Scene.Load(1);
		Scene.click(scene.selection.rightbtn);
		// A frame runs after each click before the lock is read. With 2 unlocked, page 2 shows no
		// lock and page 3 does.
		scene.frame();
		Assert.False(shown(scene.selection.locked));
		Scene.click(scene.selection.rightbtn);
		scene.frame();
		Assert.True(shown(scene.selection.locked));
	}

	[Fact]
	public void PickingALockedStageShowsTheDialogUntilOk()
	{
		Scene scene = Scene.Load(1);
		LevelSelection picker = scene.selection;
		Scene.click(picker.rightbtn);
		scene.frame();
		Scene.click(picker.selectbtn);
		Assert.True(shown(picker.lockDialog));
		// With the dialog up all four buttons are off and no scene is asked for, which is why the
		// example's right click at that point changes nothing.
		Assert.False(picker.leftbtn.enabled || picker.rightbtn.enabled || picker.backbtn.enabled || picker.selectbtn.enabled);
		Assert.False(Application.isLoadingLevel);
		picker.lockOkBtn();
		Assert.False(shown(picker.lockDialog));
		Assert.True(picker.leftbtn.enabled && picker.rightbtn.enabled && picker.backbtn.enabled && picker.selectbtn.enabled);
	}

	[Fact]
	public void PickingAnOpenStageLoadsItsScene()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		Scene scene = Scene.Load(1);
		Scene.click(scene.selection.rightbtn);
		Scene.click(scene.selection.rightbtn);
		scene.frame();
		Scene.click(scene.selection.selectbtn);
		// With 3 unlocked, page index 2 is open: select shows the loading image, resets levelNo to
		// 0 and asks for BhLevel3.
		Assert.True(shown(scene.selection.loadImage));
		Assert.Equal(0, GameVariables.levelNo);
		Assert.Equal("BhLevel3", Application.loadedLevelName);
	}

	[Fact]
	public void BackOnThePickerGoesToTheTitle()
	{
		Scene scene = Scene.Load(1);
		Scene.click(scene.selection.rightbtn);
		// reviewCount is set beforehand to show that back clears it along with levelNo, then asks
		// for index 0.
		GameVariables.reviewCount = 2;
		Scene.click(scene.selection.backbtn);
		Assert.True(scene.selection.backbtn.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, GameVariables.levelNo);
		Assert.Equal(0, GameVariables.reviewCount);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void StageOpensWithItsNumberAndTheObjectives()
	{
		// isZoom is set beforehand to show that the stage's Start clears it; index 4 gives levelNo
		// 3, one less than the index.
		GameVariables.isZoom = true;
		Scene scene = Scene.Load(4);
		Assert.Equal(3, GameVariables.levelNo);
		Assert.False(MoPubAds.bannerHidden || GameVariables.isZoom);
		Assert.True(scene.menu.pausebtn.enabled && shown(scene.menu.objectivesScreen));
		Assert.False(shown(scene.menu.reviewImage));
	}

	[Fact]
	public void EveryThirdCompletionTheRatingPromptReplacesTheObjectives()
	{
		// At a count of 3 the stage's Start resets the count to 0, shows the prompt instead of the
		// objectives, freezes time and locks the controls.
		GameVariables.reviewCount = 3;
		Scene scene = Scene.Load(2);
		Assert.Equal(0, GameVariables.reviewCount);
		Assert.True(shown(scene.menu.reviewImage));
		Assert.False(shown(scene.menu.objectivesScreen));
		Assert.Equal(0, Time.timeScale);
		Assert.True(locked(scene));
		Assert.False(scene.menu.fire.enabled || scene.menu.zoom.enabled || scene.menu.pausebtn.enabled);
	}

	[Fact]
	public void ReviewOpensTheRatingPageAndGivesTheStageBack()
	{
		GameVariables.reviewCount = 3;
		Scene scene = Scene.Load(2);
		scene.menu.review();
		Assert.True(AGameUtils.rateUsOpened);
		Assert.False(shown(scene.menu.reviewImage));
		Assert.True(shown(scene.menu.objectivesScreen));
		Assert.Equal(1, Time.timeScale);
		Assert.False(locked(scene));
		Assert.True(scene.menu.fire.enabled && scene.menu.zoom.enabled && scene.menu.pausebtn.enabled);
	}

	[Fact]
	public void ObjectivesCloseAndCanBeReviewed()
	{
		Scene scene = Scene.Load(2);
		// Closing the objectives hides the banner and frees input; the review button then freezes
		// and locks until close undoes every part of it.
		scene.menu.next();
		Assert.False(shown(scene.menu.objectivesScreen));
		Assert.True(MoPubAds.bannerHidden);
		Assert.False(locked(scene));
		Scene.click(scene.menu.reviewBtn);
		Assert.True(shown(scene.menu.objectiveImg));
		Assert.Equal(0, Time.timeScale);
		Assert.True(locked(scene));
		Assert.False(scene.menu.reviewBtn.enabled || scene.menu.pausebtn.enabled || scene.menu.fire.enabled);
		scene.menu.close();
		Assert.False(shown(scene.menu.objectiveImg));
		Assert.Equal(1, Time.timeScale);
		Assert.False(locked(scene));
		Assert.True(scene.menu.reviewBtn.enabled && scene.menu.pausebtn.enabled && scene.menu.fire.enabled);
	}

	[Fact]
	public void PauseFreezesAndAsksForAnAdEachTimeAndResumeUndoesIt()
	{
		Scene scene = play(2);
		// The loop pauses twice, so the count of 2 at the end means one interstitial is asked for
		// on each pause.
		for(int i = 0; i < 2; i++)
		{
			Scene.click(scene.menu.pausebtn);
			Assert.Equal(0, Time.timeScale);
			Assert.True(locked(scene) && shown(scene.menu.pauseDialogue));
			Assert.False(scene.menu.pausebtn.enabled);
			scene.menu.resume();
			Assert.Equal(1, Time.timeScale);
			Assert.False(locked(scene) || shown(scene.menu.pauseDialogue));
			Assert.True(scene.menu.pausebtn.enabled && scene.menu.fire.enabled);
		}
		Assert.Equal(2, MoPubAds.interstitials.Count);
	}

	[Fact]
	public void RestartAndBackFromThePauseLeaveUnfrozen()
	{
		Scene scene = play(3);
		Scene.click(scene.menu.pausebtn);
		// A restart from the pause asks for the same index, 3, and unfreezes. The back below asks
		// for index 0 and zeroes levelNo, reviewCount and points.
		scene.menu.restart();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(3, Application.loadedLevel);
		scene = play(3);
		Scene.click(scene.menu.pausebtn);
		GameVariables.reviewCount = 2;
		scene.menu.back();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, GameVariables.levelNo + GameVariables.reviewCount + GameVariables.points);
		Assert.False(locked(scene));
	}

	[Fact]
	public void GameOverLeavesTheZoomLocksInputAndAsksForOneAd()
	{
		Scene scene = play(2);
		bool zoomed = false;
		// zoomed becomes true only if the zoom button's listeners run while isZoom is true; the
		// test expects game over to click it in that state.
		scene.manager.zoom.onClick.AddListener(() => zoomed = GameVariables.isZoom);
		end(scene, 0, 3);
		// A second frame out of bullets asks for no second ad; only the fresh stage below asks for
		// another, making 2.
		end(scene, 0, 3);
		Assert.True(zoomed);
		Assert.True(shown(scene.manager.gameOver) && locked(scene));
		Assert.False(shown(scene.manager.LevelComplete));
		Assert.False(scene.manager.zoom.enabled || scene.manager.fire.enabled || scene.manager.pausebtn.enabled);
		Assert.False(MoPubAds.bannerHidden);
		Assert.Equal(new[] { MoPubAds._interstitialOnGpEndId + " at " + MoPubAds._locGameOver }, MoPubAds.interstitials);
		end(play(2), 0, 3);
		Assert.Equal(2, MoPubAds.interstitials.Count);
	}

	[Fact]
	public void TheLastShotOnTargetIsASuccess()
	{
		// Stage index 2 has a target of 4, so reaching it with the last bullet counts as a clear,
		// not a loss.
		Scene scene = end(play(2), 0, 4);
		Assert.True(shown(scene.manager.LevelComplete) && locked(scene));
		Assert.False(shown(scene.manager.gameOver));
		Assert.Single(MoPubAds.interstitials);
	}

	[Theory]
	[InlineData(2, 4)]
	[InlineData(3, 5)]
	[InlineData(4, 5)]
	[InlineData(5, 8)]
	[InlineData(6, 10)]
	[InlineData(7, 10)]
	[InlineData(8, 8)]
	[InlineData(9, 7)]
	[InlineData(10, 4)]
	[InlineData(11, 10)]
	public void EachStageEndsAtItsTarget(int index, int target)
	{
		// For index 5, target 8: one bullet and 7 points show nothing, 8 points clear it, and 0
		// bullets with 7 points is a loss.
		Scene scene = end(play(index), 1, target - 1);
		Assert.False(shown(scene.manager.gameOver) || shown(scene.manager.LevelComplete));
		end(scene, 1, target);
		Assert.True(shown(scene.manager.LevelComplete));
		scene = end(play(index), 0, target - 1);
		Assert.True(shown(scene.manager.gameOver));
		Assert.False(shown(scene.manager.LevelComplete));
	}

	[Fact]
	public void ASceneNotInTheListIsNotRefereed()
	{
		Scene scene = play(2);
		// This moves loadedLevel to the picker while the stage's objects stay, so the next frame
		// judges nothing: no game over, no lock, no ad.
		Application.LoadLevel(1);
		end(scene, 0, 0);
		Assert.False(shown(scene.manager.gameOver) || locked(scene));
		Assert.Empty(MoPubAds.interstitials);
	}

	[Fact]
	public void OkAfterAClearUnlocksTheNextStageAndLoadsIt()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 1);
		Scene scene = end(play(2), 1, 4);
		// After a clear of the first stage with 1 unlocked, ok raises the count to 2, zeroes
		// points, adds one completion and asks for index 3.
		scene.menu.ok();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(0, GameVariables.points);
		Assert.Equal(1, GameVariables.reviewCount);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void AReplayUnlocksNothingAndTheLastStageGoesBackToThePicker()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 10);
		GameVariables.reviewCount = 1;
		// A clear of an earlier stage leaves 10 unlocked; clearing index 11 raises it to 11 and
		// sends the player to the picker. reviewCount goes 1, 2, 3.
		Scene scene = end(play(3), 1, 5);
		scene.menu.ok();
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
		scene = end(play(11), 1, 10);
		scene.menu.ok();
		Assert.Equal(11, PlayerPrefs.GetInt("UnlockedLevels"));
		// The third completion: the picker has no rating prompt, so it waits for the next stage.
		scene = scene.next();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartAndHomeAfterTheStageUnlockOnlyAfterAClear()
	{
		PlayerPrefs.SetInt("UnlockedLevels", 1);
		// After a loss, restart asks for index 2 and home for index 0, and neither changes
		// UnlockedLevels.
		Scene scene = end(play(2), 0, 2);
		scene.menu.onCompletionrestart();
		Assert.Equal(2, Application.loadedLevel);
		scene = end(play(2), 0, 2);
		scene.menu.onCompletionhome();
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
		// After a clear, restart raises UnlockedLevels to 2 and home later raises it to 3.
		scene = end(play(2), 1, 4);
		scene.menu.onCompletionrestart();
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		scene = end(play(3), 1, 5);
		scene.menu.onCompletionhome();
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));
	}
}
