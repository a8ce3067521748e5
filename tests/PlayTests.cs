using System.Linq;
using UnityEngine;
using Xunit;
using static Launch;

public class PlayTests
{
	/// <summary>
	/// The stage's single PlayStageCell, found again on each use because every scene load replaces
	/// it.
	/// </summary>
	static PlayStageCell Grid { get { return (PlayStageCell)Object.FindObjectOfType(typeof(PlayStageCell)); } }

	/// <summary>
	/// From the title: Normal, swipes to the stage's page, its button.
	/// </summary>
	static void PlayStage(int _stage, int _cleared = 0)
	{
		Fresh();
		DataManager.instance.ClearStage = _cleared;
		Normal();
		for (int page = 1; page <= (_stage - 1) / GameConsts.ONE_PAGE_STAGES; page++)
		{
			UnityPlayer.Swipe(-200);
			// 0.5 s lets each page slide finish before the next swipe.
			UnityPlayer.Wait(0.5f);
		}
		ChooseStage((_stage - 1) % GameConsts.ONE_PAGE_STAGES + 1);
	}

	[Fact]
	public void TheBoardIsBuiltFromTheMap()
	{
		PlayStage(1);
		UnityPlayer.Wait(0.1f);
		// Get(column, row) returns the map character. Row 9 holds the start and row 0 the end.
		Assert.Equal('S', Grid.Get(3, 9));
		Assert.Equal('E', Grid.Get(4, 0));
		Assert.Equal('3', Grid.Get(3, 1));
		Assert.Equal('1', Grid.Get(4, 1));
		// These cells start in a random orientation, so they are checked only against the shapes
		// they may take.
		Assert.Contains(Grid.Get(3, 5), "67");
		Assert.Contains(Grid.Get(1, 1), "1234");
		Assert.Equal(30, Object.FindObjectsOfType(typeof(BoxCollider)).Count(box => ((BoxCollider)box).CompareTag("Wall")));
		Assert.Single(Object.FindObjectsOfType(typeof(PlayCellEnd)));
		Assert.Equal("cell_start", Sprite("StartCell(Clone)").spriteName);
		Assert.Equal(48, Grid.StageCells.Count(cell => cell.activeSelf && cell.tag == "Cell"));
		// CellNum is column + 8 × row, so (3, 1) is 11. World position is x = (column − 3.5) × 112
		// and y = 560 − row × 112, which gives (-56, 448).
		PlayCell corner = Grid.StageCells.Select(cell => cell.GetComponent<PlayCell>()).Single(cell => cell.CellNum == 3 + 8);
		Assert.Equal(3, corner.CellType);
		Assert.Equal(new Vector3(-56, 448, 0), corner.transform.position);
		Assert.Equal(new Vector3(-56, -448, -7), PlayManager.instance.m_playerCtrl.transform.position);
		Assert.Equal("bg_play_1", Sprite("Background").spriteName);
		Assert.Equal(new[] { "number2_0", "number2_0", "number2_1" }, Digits(((PlayLevelText)Object.FindObjectOfType(typeof(PlayLevelText))).gameObject));
	}

	[Fact]
	public void TheBackgroundChangesEverySixtyStages()
	{
		PlayStage(61, 60);
		Assert.Equal("bg_play_2", Sprite("Background").spriteName);
		Assert.Equal(new[] { "number2_0", "number2_6", "number2_1" }, Digits(((PlayLevelText)Object.FindObjectOfType(typeof(PlayLevelText))).gameObject));
	}

	[Fact]
	public void TappingAPipeTurnsItThroughItsCycleAndHoldsTouchDuringTheTurn()
	{
		PlayStage(1);
		// On the 720×1280 screen, world (56, 448) is pixel (360 + 56, 640 + 448). That pixel is
		// cell (4, 1), CellNum 12.
		UnityPlayer.Tap(416, 1088);
		Assert.False(DataManager.instance.CanTouch);
		Transform turning = Grid.StageCells.Single(cell => cell.GetComponent<PlayCell>().CellNum == 12).transform;
		Transform effect = ((PlayTouchEffact)Object.FindObjectOfType(typeof(PlayTouchEffact))).transform;
		Assert.InRange(turning.eulerAngles.z, 270.1f, 359.9f);
		Assert.Equal(new Vector3(56, 448, -8), effect.position);
		// This tap lands mid-turn while touch is off. It is ignored, so the cell goes from 1 only
		// to 2.
		UnityPlayer.Tap(416, 1088);
		UnityPlayer.Wait(0.6f);
		Assert.True(DataManager.instance.CanTouch);
		Assert.Equal('2', Grid.Get(4, 1));
		Assert.Equal(0f, turning.eulerAngles.z);
		// When idle, the touch effect is parked off-screen at (1000, 1000).
		Assert.Equal(new Vector3(1000, 1000, 0), effect.position);
		// Shapes 1 to 4 cycle 1 → 2 → 4 → 3 → 1. Shapes 5 and 6 swap with each other.
		TapCell(4, 1);
		Assert.Equal('4', Grid.Get(4, 1));
		TapCell(4, 1);
		Assert.Equal('3', Grid.Get(4, 1));
		TapCell(4, 1);
		Assert.Equal('1', Grid.Get(4, 1));
		Assert.Equal("pipe_1", turning.GetComponent<tk2dSprite>().spriteName);

		Grid.Set(3, 2, '5');
		// Set changes only the map, and Draw makes the board show it before the tap.
		Grid.Draw();
		UnityPlayer.Wait(0.1f);
		TapCell(3, 2);
		Assert.Equal('6', Grid.Get(3, 2));
		TapCell(3, 2);
		Assert.Equal('5', Grid.Get(3, 2));
	}

	[Fact]
	public void TheClockCountsDownAndTheGateStopsItAndStartsTheWalker()
	{
		PlayStage(1);
		UnityPlayer.Wait(1.5f);
		// 1.5 s off 300 leaves 298.5, which is shown truncated as 298.
		Assert.Equal(new[] { "number_2", "number_9", "number_8" }, Digits(PlayManager.instance.m_timeText.gameObject));
		Gate();
		Assert.False(PlayManager.instance.m_timeText.IsTimeCurrent);
		Assert.Equal(PlayManager.STATE.MOVE, PlayManager.instance.m_currentState);
		Assert.Equal("GateOpen", Sprite("GateButton").GetComponent<tk2dSpriteAnimator>().clipName);
		Assert.True(Sprite("GateButton").GetComponent<Animator>().enabled);
		Vector3 start = PlayManager.instance.m_playerCtrl.transform.position;
		UnityPlayer.Wait(1.5f);
		Assert.True(PlayManager.instance.m_playerCtrl.transform.position.y > start.y);
	}

	[Fact]
	public void TimeRunningOutOpensTheGate()
	{
		PlayStage(1);
		// 300.1 s is just past the full 300 s clock.
		UnityPlayer.Wait(300.1f);
		Assert.Equal(PlayManager.STATE.MOVE, PlayManager.instance.m_currentState);
		Assert.Equal("GateOpen", Sprite("GateButton").GetComponent<tk2dSpriteAnimator>().clipName);
	}

	[Fact]
	public void ReachingTheGoalClearsTheStageAndShowsThePopupAfterThreeSeconds()
	{
		PlayStage(1);
		SolveAndOpenGate();
		Assert.True(Heard("[sound] human_died"));
		Assert.Equal("Human_dead", Sprite("EndCell(Clone)").transform.FindChild("HumanAni").GetComponent<tk2dSpriteAnimator>().clipName);
		Assert.Equal(1, DataManager.instance.ClearStage);
		Assert.False(PlayManager.instance.m_resultPopupObj.activeSelf);
		UnityPlayer.Wait(3.1f);
		Assert.True(PlayManager.instance.m_resultPopupObj.activeSelf);
		Assert.Equal("popup_normal_clear", Popup.GetComponent<tk2dSprite>().spriteName);
		Assert.True(Popup.m_nextBtnObj.activeSelf && Popup.m_homeBtnObj.activeSelf);
		Assert.False(Popup.m_retryBtnObj.activeSelf || Popup.m_rankBtnObj.activeSelf);
	}

	[Fact]
	public void ClearingAnEarlierStageKeepsTheHigherClearStage()
	{
		// ClearStage only ever rises. Clearing stage 1 with 5 already cleared keeps 5.
		PlayStage(1, 5);
		SolveAndOpenGate();
		Assert.Equal(5, DataManager.instance.ClearStage);
	}

	[Fact]
	public void ADeadEndEndsTheGameWithRetryAndHome()
	{
		PlayStage(1);
		Gate();
		UnityPlayer.Wait(4);
		Assert.True(Heard("[sound] zombie_died"));
		Assert.Equal("Zombie_dead", PlayManager.instance.m_playerCtrl.GetComponent<tk2dSpriteAnimator>().clipName);
		Assert.Equal(PlayManager.STATE.GAMEOVER, PlayManager.instance.m_currentState);
		UnityPlayer.Wait(3.1f);
		Assert.Equal("popup_normal_gameover", Popup.GetComponent<tk2dSprite>().spriteName);
		Assert.True(Popup.m_retryBtnObj.activeSelf && Popup.m_homeBtnObj.activeSelf);
		Assert.False(Popup.m_nextBtnObj.activeSelf || Popup.m_rankBtnObj.activeSelf);
	}

	[Fact]
	public void AWallEndsTheGame()
	{
		PlayStage(1);
		Grid.Set(3, 1, '6');
		Grid.Draw();
		Gate();
		UnityPlayer.Wait(4);
		Assert.Equal(PlayManager.STATE.GAMEOVER, PlayManager.instance.m_currentState);
		// The walker gets past row 1 (y 448) before the wall in row 0 ends the game.
		Assert.True(PlayManager.instance.m_playerCtrl.transform.position.y > 448);
	}

	[Fact]
	public void PopupAndBackButtonsGoWhereTheModeSays()
	{
		PlayStage(1);
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		// In Normal mode the right popup button is Next after a clear and Retry after a game over.
		// Retry keeps the current stage.
		Tap(180, -250);
		Assert.Equal(2, DataManager.instance.Stage);
		Assert.Equal("04.Play", Application.loadedLevelName);

		Gate();
		UnityPlayer.Wait(7.1f);
		Tap(180, -250);
		Assert.Equal(2, DataManager.instance.Stage);
		Assert.Equal("04.Play", Application.loadedLevelName);
		Assert.False(PlayManager.instance.m_resultPopupObj.activeSelf);

		// The back button leads to stage select in Normal mode but to the title in Challenge mode.
		Tap(-280, -570);
		Assert.Equal("03.Stage", Application.loadedLevelName);

		ChooseStage(1);
		Gate();
		UnityPlayer.Wait(7.1f);
		Tap(-180, -250);
		Assert.Equal("02.Title", Application.loadedLevelName);

		Challenge();
		Tap(-280, -570);
		Assert.Equal("02.Title", Application.loadedLevelName);
	}

	[Fact]
	public void NextAfterTheLastStageWrapsToTheFirst()
	{
		// Stage 300 is the last one, so Next wraps to 1 while ClearStage stays 300.
		PlayStage(300, 300);
		SolveAndOpenGate();
		UnityPlayer.Wait(3.1f);
		Tap(180, -250);
		Assert.Equal(1, DataManager.instance.Stage);
		Assert.Equal(300, DataManager.instance.ClearStage);
	}
}
