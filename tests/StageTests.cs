/*
 * Drives the stage-select scene through swipes and taps on the StageTouchCtrl found in it. Page
 * windows 1 and 2 alternate, with odd pages on window 1 and even pages on window 2, and the
 * visible window sits at x = 0. The slide indicator and the background objects follow the current
 * page. FirstButtonDigits reads the digit sprites on a window's first stage button, which shows
 * the first stage number of that page.
 */
using UnityEngine;
using Xunit;
using static Launch;

public class StageTests
{
	static StageTouchCtrl Ctrl { get { return (StageTouchCtrl)Object.FindObjectOfType(typeof(StageTouchCtrl)); } }

	static string[] FirstButtonDigits(GameObject _window)
	{
		return Digits(_window.GetComponent<StagePageWindow>().m_buttonSelectStageActions[0].gameObject);
	}

	[Fact]
	public void SwipesTurnPagesOneToTenOnly()
	{
		Fresh();
		DataManager.instance.ClearStage = 300;
		Normal();
		// Swiping right on page 1 is refused: window 1 stays in view and the first slide stays
		// active.
		UnityPlayer.Swipe(200);
		UnityPlayer.Wait(0.5f);
		Assert.Equal(0f, Ctrl.m_pageWindow1Obj.transform.position.x);
		Assert.Equal("slide_active", Ctrl.m_stageSlide.m_slides[0].spriteName);

		UnityPlayer.Swipe(-200);
		UnityPlayer.Wait(0.5f);
		Assert.Equal(0f, Ctrl.m_pageWindow2Obj.transform.position.x);
		// Page 2 starts at stage 031, page 10 at 271 and page 9 at 241. That gives 30 stages per
		// page, with the first stage at 30 * (page - 1) + 1.
		Assert.Equal(new[] { "number_0", "number_3", "number_1" }, FirstButtonDigits(Ctrl.m_pageWindow2Obj));
		Assert.Equal("slide_active", Ctrl.m_stageSlide.m_slides[1].spriteName);
		Assert.Equal("slide_inactive", Ctrl.m_stageSlide.m_slides[0].spriteName);
		// The background indexes seen here match (page - 1) / 2 in integer division: page 2 gives
		// 0, page 3 gives 1 and page 10 gives 4.
		Assert.Equal(0f, Ctrl.m_backObjs[0].transform.position.x);

		UnityPlayer.Swipe(-200);
		UnityPlayer.Wait(0.5f);
		Assert.Equal(0f, Ctrl.m_backObjs[1].transform.position.x);
		Assert.NotEqual(0f, Ctrl.m_backObjs[0].transform.position.x);

		// Eight swipes from page 3 would reach page 11. The last one is refused, leaving page 10
		// in view with slide index 9 active.
		for (int page = 4; page <= 11; page++)
		{
			UnityPlayer.Swipe(-200);
			UnityPlayer.Wait(0.5f);
		}
		Assert.Equal(0f, Ctrl.m_pageWindow2Obj.transform.position.x);
		Assert.Equal(new[] { "number_2", "number_7", "number_1" }, FirstButtonDigits(Ctrl.m_pageWindow2Obj));
		Assert.Equal("slide_active", Ctrl.m_stageSlide.m_slides[9].spriteName);
		Assert.Equal(0f, Ctrl.m_backObjs[4].transform.position.x);

		UnityPlayer.Swipe(200);
		UnityPlayer.Wait(0.5f);
		Assert.Equal(0f, Ctrl.m_pageWindow1Obj.transform.position.x);
		Assert.Equal(new[] { "number_2", "number_4", "number_1" }, FirstButtonDigits(Ctrl.m_pageWindow1Obj));

		// A saved even page puts window 2 in view at page 1: the refused swipe gives touch back.
		Fresh();
		DataManager.instance.StagePage = 2;
		Normal();
		UnityPlayer.Swipe(200);
		ChooseStage(1);
		Assert.Equal("04.Play", Application.loadedLevelName);
	}

	[Fact]
	public void StagesPastTheNextOneAreLockedAndOpenOnesLoadPlay()
	{
		Fresh();
		DataManager.instance.ClearStage = 1;
		Normal();
		ButtonSelectStageAction[] buttons = Ctrl.m_pageWindow1Obj.GetComponent<StagePageWindow>().m_buttonSelectStageActions;
		// With ClearStage = 1, stage 2 (index 1) is open, while stage 3 (index 2) is locked and
		// shows no digits.
		Assert.Equal("button_level", buttons[1].GetComponent<tk2dSprite>().spriteName);
		Assert.Equal("button_lock", buttons[2].GetComponent<tk2dSprite>().spriteName);
		Assert.Empty(Digits(buttons[2].gameObject));

		int sounds = UnityPlayer.output.FindAll(line => line == "[sound] button_touch").Count;
		// Choosing a locked stage stays on 03.Stage and adds no button sound to the log.
		ChooseStage(3);
		Assert.Equal("03.Stage", Application.loadedLevelName);
		Assert.Equal(sounds, UnityPlayer.output.FindAll(line => line == "[sound] button_touch").Count);

		ChooseStage(2);
		Assert.Equal(2, DataManager.instance.Stage);
		Assert.Equal("04.Play", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonReturnsToTheTitle()
	{
		Fresh();
		Normal();
		Tap(-280, -560);
		Assert.Equal("02.Title", Application.loadedLevelName);
	}
}
