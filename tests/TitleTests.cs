/*
 * Checks the title scene: the first-launch defaults and how they survive a relaunch, the Normal,
 * Challenge and music buttons, and whether the managers created at launch persist through scene
 * loads. Each test starts from Fresh and reads saved state through DataManager.instance.
 */
using UnityEngine;
using Xunit;
using static Launch;

public class TitleTests
{
	[Fact]
	public void FirstLaunchSavesDefaultsAndARelaunchKeepsTheSave()
	{
		Fresh();
		Assert.Equal("02.Title", Application.loadedLevelName);
		Assert.Equal(0, DataManager.instance.ClearStage);
		Assert.Equal(1, DataManager.instance.Stage);
		Assert.True(DataManager.instance.Music);
		Assert.Equal("Normal", DataManager.instance.GameMode);
		Assert.Equal(300f, DataManager.instance.ChallengeTime);
		Assert.True(Heard("[music] main_bgm"));

		// Values changed before Relaunch must be read back afterwards. With music switched off,
		// main_bgm must not play on the new launch.
		DataManager.instance.ClearStage = 7;
		DataManager.instance.Music = false;
		Relaunch();
		Assert.Equal(7, DataManager.instance.ClearStage);
		Assert.False(DataManager.instance.Music);
		Assert.False(Heard("[music] main_bgm"));
		Assert.Equal("02.Title", Application.loadedLevelName);
	}

	[Fact]
	public void NormalButtonSetsTheModeAndLoadsStageSelectAfterTheClickSound()
	{
		Fresh();
		DataManager.instance.GameMode = "Challenge";
		Normal();
		Assert.Equal("Normal", DataManager.instance.GameMode);
		Assert.Equal("03.Stage", Application.loadedLevelName);
		// IndexOf finds the first occurrence of each line, so the button sound must come before
		// the first 03.Stage load in the log.
		Assert.True(UnityPlayer.output.IndexOf("[sound] button_touch") < UnityPlayer.output.IndexOf("[scene] 03.Stage"));
	}

	[Fact]
	public void ChallengeButtonStartsAFreshRunInPlay()
	{
		Fresh();
		// Stale run values are set first, so the assertions show that Challenge resets them to
		// stage 1, no last clear and 300 seconds.
		DataManager.instance.ChallengeTime = 12;
		DataManager.instance.ChallengeLastClearStage = 4;
		Challenge();
		Assert.Equal("04.Play", Application.loadedLevelName);
		Assert.Equal("Challenge", DataManager.instance.GameMode);
		Assert.Equal(1, DataManager.instance.ChallengeCurrentStage);
		Assert.Equal(0, DataManager.instance.ChallengeLastClearStage);
		Assert.Equal(300f, DataManager.instance.ChallengeTime);
		Assert.Equal("bg_play_challenge", Sprite("Background").spriteName);
	}

	[Fact]
	public void MusicButtonTurnsTheMusicOffAndOnAndSavesIt()
	{
		Fresh();
		Tap(150, -400);
		Assert.Equal("button_sound_off", Sprite("MusicButton").spriteName);
		Assert.False(DataManager.instance.Music);
		// Each toggle must leave its music command as the last logged line: stop when switched
		// off, main_bgm when switched on.
		Assert.Equal("[music] stop", UnityPlayer.output[UnityPlayer.output.Count - 1]);
		Tap(150, -400);
		Assert.Equal("button_sound_on", Sprite("MusicButton").spriteName);
		Assert.True(DataManager.instance.Music);
		Assert.Equal("[music] main_bgm", UnityPlayer.output[UnityPlayer.output.Count - 1]);
	}

	[Fact]
	public void ManagersLiveOnThroughEverySceneLoad()
	{
		Fresh();
		AppManager app = AppManager.instance;
		Normal();
		ChooseStage(1);
		// The route goes from the title to stage select and into play. Tapping (-280, -570)
		// returns to stage select, and (-280, -560) returns to the title. After this round trip,
		// AppManager.instance must still be the same object, and it must share its GameObject with
		// Admob and SoundManager.
		Tap(-280, -570);
		Assert.Equal("03.Stage", Application.loadedLevelName);
		Tap(-280, -560);
		Assert.Equal("02.Title", Application.loadedLevelName);
		Assert.True(app != null);
		Assert.Same(app, AppManager.instance);
		Assert.Same(app.gameObject, Admob.instance.gameObject);
		Assert.Same(app.gameObject, SoundManager.instance.gameObject);
	}
}
