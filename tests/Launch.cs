using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, with a save and score file of the test's own, and plays it
/// with taps at world positions on a 720x1280 screen.
/// </summary>
static class Launch
{
	public static void Fresh()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		PlayerPrefs.path = Path.Combine(dir, "test.prefs");
		Start();
	}

	/// <summary>
	/// A start on the same save: 01.Boot, then one frame on to 02.Title.
	/// </summary>
	public static void Start()
	{
		UnityPlayer.Reset();
		Scenes.Start();
		UnityPlayer.Frame();
	}

	public static void Relaunch()
	{
		UnityPlayer.Quit();
		Start();
	}

	public static void Tap(float _x, float _y, float _wait = 0.5f)
	{
		UnityPlayer.Tap(_x + 360, _y + 640);
		UnityPlayer.Wait(_wait);
	}

	public static void TapCell(int _column, int _row)
	{
		Tap(GameConsts.FIRST_CELL_POS_X + GameConsts.CELL_SPACING * _column, GameConsts.FIRST_CELL_POS_Y - GameConsts.CELL_SPACING * _row, 0.7f);
	}

	public static bool Heard(string _line)
	{
		return UnityPlayer.output.Contains(_line);
	}

	public static tk2dSprite Sprite(string _name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(tk2dSprite)).Cast<tk2dSprite>().First(sprite => sprite.name == _name);
	}

	public static string[] Digits(GameObject _parent)
	{
		return new[] { "num_10000", "num_1000", "num_100", "num_10", "num_1" }
			.Select(_parent.transform.FindChild).Where(digit => digit != null && digit.gameObject.activeSelf)
			.Select(digit => digit.GetComponent<tk2dSprite>().spriteName).ToArray();
	}

	public static void Normal() { Tap(0, 0); }
	public static void Challenge() { Tap(0, -200); }
	public static void ChooseStage(int _button) { Tap(-240 + 120 * ((_button - 1) % 5), 420 - 140 * ((_button - 1) / 5)); }
	public static void Gate() { Tap(280, -570, 0); }

	/// <summary>
	/// The three taps that solve the default map, then the gate and the walk to the goal.
	/// </summary>
	public static void SolveAndOpenGate()
	{
		TapCell(3, 1);
		TapCell(4, 1);
		TapCell(4, 1);
		Gate();
		UnityPlayer.Wait(4);
	}

	public static PlayResultPopup Popup { get { return PlayManager.instance.m_resultPopupObj.GetComponent<PlayResultPopup>(); } }
}
