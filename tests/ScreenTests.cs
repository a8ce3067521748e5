/*
 * Checks layout and input on screens of other shapes, and checks the console host. RectFor sets a
 * resolution, relaunches and returns the main camera's viewport rounded to four places. It always
 * restores 720x1280, so later tests start from the reference 9:16 screen. The last test drives
 * Program.Main with scripted console input and captures what it prints.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Launch;

public class ScreenTests
{
	static float[] RectFor(int _width, int _height)
	{
		Screen.SetResolution(_width, _height, true);
		try
		{
			Fresh();
			Rect rect = Camera.main.rect;
			return new[] { rect.x, rect.y, rect.width, rect.height }.Select(value => (float)System.Math.Round(value, 4)).ToArray();
		}
		finally
		{
			Screen.SetResolution(720, 1280, true);
		}
	}

	[Fact]
	public void ScreensThatAreNotNineBySixteenGetBarsAndTapsStillLand()
	{
		// At 1200x1600 the aspect 0.75 is wider than 0.5625, so width = 0.5625 / 0.75 = 0.75,
		// leaving x = 0.125 for each side bar. At 720x1600 the aspect 0.45 is narrower, so height
		// = 0.45 / 0.5625 = 0.8, leaving y = 0.1.
		Assert.Equal(new[] { 0.125f, 0f, 0.75f, 1f }, RectFor(1200, 1600));
		Assert.Equal(new[] { 0f, 0.1f, 1f, 0.8f }, RectFor(720, 1600));
		Assert.Equal(new[] { 0f, 0f, 1f, 1f }, RectFor(720, 1280));

		Screen.SetResolution(1200, 1600, true);
		try
		{
			Fresh();
			// This aims at the title's music button, which TitleTests taps at (150, -400). The
			// point is offset from the screen centre (600, 800) and scaled into the barred view.
			// Music turning off shows that taps still pass through the viewport.
			UnityPlayer.Tap(600 + 150 * 0.75f * 1600 / 1280, 800 - 400 * 1600 / 1280f);
			Assert.False(DataManager.instance.Music);
		}
		finally
		{
			Screen.SetResolution(720, 1280, true);
		}
	}

	[Fact]
	public void TheHostsFacebookCommandHandsFBTheIOSImplementation()
	{
		Fresh();
		StringWriter screen = new StringWriter();
		TextWriter console = System.Console.Out;
		// The host reads the two commands in order, so quit ends Main after facebook has run.
		System.Console.SetIn(new StringReader("facebook\nquit\n"));
		System.Console.SetOut(screen);
		try
		{
			Program.Main(new string[0]);
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.Contains("[facebook] FB was handed Facebook.IOSFacebook", screen.ToString());
		Assert.IsType<Facebook.IOSFacebook>(FB.FacebookImpl);
		Assert.Empty(Object.FindObjectsOfType(typeof(Facebook.IOSFacebookLoader)));
	}
}
