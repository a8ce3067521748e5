using UnityEngine;
using Xunit;
using static Launch;

public class ChallengeTests
{
	/// <summary>
	/// Reads the all-time public score on the leaderboard under GameConsts.LEADERBOARD_ID. Tests
	/// compare it with what the game should have submitted.
	/// </summary>
	static int OnlineBest
	{
		get { return Singletone<GooglePlayManager>.instance.GetLeaderBoard(GameConsts.LEADERBOARD_ID).GetScore(GPCollectionType.COLLECTION_PUBLIC, GPBoardTimeSpan.TIME_SPAN_ALL_TIME); }
	}

	/// <summary>
	/// Waits 3.1 s because the result popup appears 3 s after the goal. Tap(180, -250) is the
	/// popup's right button, which is Next after a clear.
	/// </summary>
	static void ClearAndNext()
	{
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		Tap(180, -250);
	}

	[Fact]
	public void ASignedInRunCarriesTimeOverAndEndsWithANewBest()
	{
		Fresh();
		DataManager.instance.IsGoogleLogin = true;
		Relaunch();
		Challenge();
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		// A signed-in clear submits its stage right away, before the run ends.
		Assert.Equal(1, OnlineBest);
		Assert.Equal("popup_challenge_clear", Popup.GetComponent<tk2dSprite>().spriteName);
		Assert.Equal("challenge_bonus_50", Popup.m_addTimeObj.GetComponent<tk2dSprite>().spriteName);
		float carried = PlayManager.instance.m_timeText.CurrentTime;
		// The bonus for clearing stage 1 is 50. With 297 s left on the clock, the stored challenge
		// time becomes 347.
		Assert.Equal(carried + 50, DataManager.instance.ChallengeTime);
		// The popup shows the time left on the clock without the bonus. That is why the first two
		// digits are 2 and 9.
		Assert.Equal(new[] { "number_2", "number_9", "number_" + (int)carried % 10 }, Digits(Popup.m_currentTimeTextObj));
		Tap(180, -250);
		Assert.Equal(2, DataManager.instance.ChallengeCurrentStage);
		// The next stage's clock is asserted at 299 to 300, not at the stored total.
		Assert.InRange(PlayManager.instance.m_timeText.CurrentTime, 299f, 300f);
		Assert.Equal(new[] { "number2_0", "number2_0", "number2_2" }, Digits(((PlayLevelText)Object.FindObjectOfType(typeof(PlayLevelText))).gameObject));

		ClearAndNext();
		Assert.Equal(2, OnlineBest);
		// Opening the gate on an unsolved board ends the run. 7.1 s covers the walk to the dead
		// end plus the 3 s popup delay.
		Gate();
		UnityPlayer.Wait(7.1f);
		Assert.Equal("popup_challenge_gameover", Popup.GetComponent<tk2dSprite>().spriteName);
		Assert.True(Popup.m_rankBtnObj.activeSelf && Popup.m_retryBtnObj.activeSelf);
		Assert.Equal(new[] { "number2_2" }, Digits(Popup.m_lastClearStageObj));
		// The best field still shows the previous best (0) on the game-over popup, although the
		// stored best becomes 2.
		Assert.Equal(new[] { "number2_0" }, Digits(Popup.m_bestClearStageObj));
		Assert.True(Popup.m_lastClearStageObj.GetComponent<PlayLastClearStageText>().m_trophyObj.activeSelf);
		Assert.True(Heard("[sound] new_record"));
		Assert.Equal(2, DataManager.instance.ChallengeBestClearStage);
		// Stays 2: the run end submits nothing beyond what the clears already sent.
		Assert.Equal(2, OnlineBest);

		// On the game-over popup the right button is Retry. It resets the run to stage 1, last
		// clear 0 and 300 s.
		Tap(180, -250);
		Assert.Equal(1, DataManager.instance.ChallengeCurrentStage);
		Assert.Equal(0, DataManager.instance.ChallengeLastClearStage);
		Assert.Equal(300f, DataManager.instance.ChallengeTime);
	}

	[Fact]
	public void TheBonusStepsDownEveryTenClearedStages()
	{
		Fresh();
		Challenge();
		// Stage 1 gives 50, stage 10 gives 40 and stage 20 gives 30.
		DataManager.instance.ChallengeCurrentStage = 10;
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		Assert.Equal("challenge_bonus_40", Popup.m_addTimeObj.GetComponent<tk2dSprite>().spriteName);
		Tap(180, -250);
		DataManager.instance.ChallengeCurrentStage = 20;
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		Assert.Equal("challenge_bonus_30", Popup.m_addTimeObj.GetComponent<tk2dSprite>().spriteName);
	}

	[Fact]
	public void ALastStageBelowTheBestShowsNoTrophyAndKeepsTheBest()
	{
		Fresh();
		Challenge();
		DataManager.instance.ChallengeLastClearStage = 1203;
		DataManager.instance.ChallengeBestClearStage = 5000;
		Gate();
		UnityPlayer.Wait(7.1f);
		// Each digit is its own sprite, with no padding past three digits, so 1203 becomes 1, 2,
		// 0, 3.
		Assert.Equal(new[] { "number2_1", "number2_2", "number2_0", "number2_3" }, Digits(Popup.m_lastClearStageObj));
		Assert.Equal(new[] { "number2_5", "number2_0", "number2_0", "number2_0" }, Digits(Popup.m_bestClearStageObj));
		Assert.False(Popup.m_lastClearStageObj.GetComponent<PlayLastClearStageText>().m_trophyObj.activeSelf);
		Assert.False(Heard("[sound] new_record"));
		Assert.Equal(5000, DataManager.instance.ChallengeBestClearStage);
	}

	[Fact]
	public void AFirstTimePlayerSignsInFromTheTitleLeaderboardButton()
	{
		Fresh();
		Assert.NotEqual(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		// The title's leaderboard button signs in when not connected. It then submits the local
		// best, which is 0 on a fresh save.
		Tap(-150, -400);
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.True(DataManager.instance.IsGoogleLogin);
		Assert.True(Heard("[leaderboard] max_clear_level: 0"));
		// Touch must be given back once sign-in finishes, or the title would stay frozen.
		Assert.True(DataManager.instance.CanTouch);
	}

	[Fact]
	public void AScoreHeldBackWhileSignedOutIsSubmittedAfterRankSignsIn()
	{
		Fresh();
		Challenge();
		ClearAndNext();
		Gate();
		UnityPlayer.Wait(7.1f);
		// A signed-out clear submits nothing, so the online best stays 0.
		Assert.Equal(0, OnlineBest);
		// Tap(0, -250) is the game-over popup's rank button. Signing in from it submits the held
		// stage 1.
		Tap(0, -250);
		Assert.True(DataManager.instance.IsGoogleLogin);
		Assert.Equal(1, OnlineBest);
		Assert.True(Heard("[leaderboard] max_clear_level: 1"));
	}

	[Fact]
	public void SigningInRaisesTheLocalBestFromTheOnlineOneAndARelaunchReconnects()
	{
		Fresh();
		Tap(-150, -400);
		// Puts 5 on the leaderboard directly, bypassing local play.
		Singletone<GooglePlayManager>.instance.submitScore(GameConsts.LEADERBOARD_NAME, 5);
		// Wiping the save also drops the sign-in flag, so the relaunch starts signed out with a
		// best of 0.
		PlayerPrefs.DeleteAll();
		Relaunch();
		Assert.NotEqual(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Equal(0, DataManager.instance.ChallengeBestClearStage);
		Tap(-150, -400);
		Assert.Equal(5, DataManager.instance.ChallengeBestClearStage);

		// A saved sign-in reconnects on relaunch. The local best is only raised from the online
		// one, never lowered, so 9 survives and 0 becomes 5.
		DataManager.instance.ChallengeBestClearStage = 9;
		Relaunch();
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Equal(9, DataManager.instance.ChallengeBestClearStage);
		DataManager.instance.ChallengeBestClearStage = 0;
		Relaunch();
		Assert.Equal(5, DataManager.instance.ChallengeBestClearStage);
	}
}
