// The start program: does Unity's part. It loads 01.Boot, then turns each typed line into frames
// and touches (see README.md for the commands).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] _args)
	{
		// "--screen" reads the next argument as width x height, so "--screen 720x1280" asks for
		// 720 by 1280 in full screen. Without the flag the resolution is left alone.
		int screen = Array.IndexOf(_args, "--screen");
		if (screen >= 0)
		{
			string[] size = _args[screen + 1].Split('x');
			Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
		}
		// This runs before the read loop, so the scenes are registered and 01.Boot is loaded
		// before the first command acts on anything.
		Scenes.Start();
		string line;
		// ReadLine gives null at end of input, which ends the loop and reaches the Quit below it.
		while ((line = Console.ReadLine()) != null)
		{
			// Dropping empty entries keeps extra spaces from shifting the arguments. A blank line
			// gives no words and is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "tap":
					UnityPlayer.Tap(Number(words[1]), Number(words[2]));
					break;
				case "swipe":
					UnityPlayer.Swipe(Number(words[1]));
					break;
				case "wait":
					UnityPlayer.Wait(Number(words[1]));
					break;
				case "look":
					Look();
					break;
				case "map":
					// This prints only when an active PlayStageCell exists, and Scenes builds one
					// only in 04.Play, so in other scenes the command prints nothing.
					PlayStageCell cells = UnityEngine.Object.FindObjectOfType(typeof(PlayStageCell)) as PlayStageCell;
					if (cells != null)
						cells.DebugMap();
					break;
				case "facebook":
					new GameObject("FacebookLoader").AddComponent<Facebook.IOSFacebookLoader>();
					// Running one frame lets the new loader start and hand over its implementation
					// before FacebookImpl is read on the next line.
					UnityPlayer.Frame();
					Console.WriteLine("[facebook] FB was handed " + FB.FacebookImpl.GetType().FullName);
					break;
				case "quit":
					UnityPlayer.Quit();
					return;
				default:
					Console.WriteLine("[host] unknown command: " + words[0]);
					break;
			}
		}
		UnityPlayer.Quit();
	}

	static float Number(string _word)
	{
		// The invariant culture makes "1.5" parse the same whatever the machine's locale.
		return float.Parse(_word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Each active object with a sprite or animator: name, sprite or clip, screen x y; then the camera rect.
	/// </summary>
	static void Look()
	{
		Camera camera = Camera.main;
		foreach (tk2dSprite sprite in UnityEngine.Object.FindObjectsOfType(typeof(tk2dSprite)))
			Console.WriteLine(Where(camera, sprite, sprite.spriteName));
		foreach (tk2dSpriteAnimator animator in UnityEngine.Object.FindObjectsOfType(typeof(tk2dSpriteAnimator)))
			Console.WriteLine(Where(camera, animator, animator.clipName));
		Rect rect = camera.rect;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[look] camera rect {0} {1} {2} {3}", rect.x, rect.y, rect.width, rect.height));
	}

	static string Where(Camera _camera, Component _component, string _shows)
	{
		Vector3 at = _camera.WorldToScreenPoint(_component.transform.position);
		return string.Format(CultureInfo.InvariantCulture, "[look] {0} {1} {2:F0} {3:F0}", _component.name, _shows, at.x, at.y);
	}
}
