/*
 * Holds shared constants: stage and page bounds, the stage grid layout, the challenge time limit
 * and leaderboard identifiers.
 */
using UnityEngine;

public class GameConsts
{
	public const int MIN_STAGE = 1;
	public const int MAX_STAGE = 300;
	public const int MIN_PAGE = 1;
	public const int MAX_PAGE = 10;
	/// <summary>
	/// 10 pages of 30 stages gives the 300 in MAX_STAGE.
	/// </summary>
	public const int ONE_PAGE_STAGES = 30;
	public const float PAGE_GAP = 720f;
	public const float FIRST_CELL_POS_X = -392f;
	public const float FIRST_CELL_POS_Y = 560f;
	public const float CELL_SPACING = 112f;
	public const float MAX_TIME = 300f;
	public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	public const string LEADERBOARD_NAME = "max_clear_level";
}
