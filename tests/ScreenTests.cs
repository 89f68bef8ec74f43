/*
 * Builds the Game Completed screen as a camera and two collider spheres. A tap releases the mouse
 * button for one frame, and the test checks which level loads or which address opens. Other tests
 * check that the splash loads Main Menu and that MultiresolutionObject rescales for 1280x720
 * against 800x480.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Level
{
	/// <summary>An 800x480 screen seen from a camera at the origin looking along z, with the two buttons 10 ahead.</summary>
	private static void GameCompletedScreen()
	{
		Screen.width = 800;
		Screen.height = 480;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameCompleted screen = new GameObject("Game Completed").AddComponent<GameCompleted>();
		screen.MainMenuButton = Body("Main Menu", new Vector3(0f, 0f, 10f), 1f);
		// At 800x480 the ray for x=600 reaches about x=4.81 at depth 10. The screen term
		// (2*600/800 - 1) = 0.5, times tan 30 degrees and the aspect 800/480, gives 0.481 per unit
		// of depth, inside this radius 1 sphere. A tap at x=400 goes straight ahead to Main Menu.
		screen.moreGamesButton = Body("More Games", new Vector3(4.8f, 0f, 10f), 1f);
		// openedURL is static and keeps its value from earlier tests, so it is cleared here for
		// the null check that follows.
		Application.openedURL = null;
	}

	private static void Tap(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0f);
		Input.ReleaseMouseButton(0);
		Frames(1);
	}

	[Fact]
	public void TapOverAButtonActsOnIt()
	{
		GameCompletedScreen();
		Tap(600f, 240f);
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en_GB", Application.openedURL);
		Assert.Equal("Test", Application.loadedLevelName);
		Tap(400f, 240f);
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TapOverNothingOrPressNotYetReleasedDoesNothing()
	{
		GameCompletedScreen();
		// A tap at x=100 aims at about x=-7.2 at depth 10, clear of both buttons.
		Tap(100f, 240f);
		// The mouse moves over Main Menu but no button is released, so GetMouseButtonUp stays
		// false for this frame.
		Input.mousePosition = new Vector3(400f, 240f, 0f);
		Frames(1);
		Assert.Equal("Test", Application.loadedLevelName);
		Assert.Null(Application.openedURL);
	}

	[Fact]
	public void SplashLoadsMainMenu()
	{
		new GameObject("Splash").AddComponent<Splash>().loadMainMenu();
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MultiresolutionObjectKeepsTheProportionsOf800x480()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Screen.orientation = ScreenOrientation.Unknown;
		GameObject sprite = new GameObject("Sprite");
		sprite.transform.localScale = new Vector3(2f, 1f, 1f);
		sprite.transform.localPosition = new Vector3(3f, 4f, 5f);
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();
		Frames(1);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		// The ratio 1280/720 over 800/480 is 1.0667, so the x scale of 2 becomes 2.133 and the x
		// position of 3 becomes 3.2; y and z are kept.
		Near(new Vector3(2.133f, 1f, 1f), sprite.transform.localScale);
		Near(new Vector3(3.2f, 4f, 5f), sprite.transform.localPosition);
		GameObject other = new GameObject("Other");
		other.transform.localPosition = new Vector3(3f, 4f, 5f);
		// On this plain object the test expects only the x position to change; its scale stays 1.
		MultiresolutionObject.MultiScaleX(other);
		Near(new Vector3(3.2f, 4f, 5f), other.transform.localPosition);
		Near(new Vector3(1f, 1f, 1f), other.transform.localScale);
	}
}
