/*
 * Walks level 1 from hitching to the result buttons. Trigger and collision messages are called by
 * hand, because the engine sends none. A result button reacts to a single Began frame, and the
 * scene it asks for loads at that frame's end. The tests also check how carpmax in PlayerPrefs and
 * the ad object change.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : LevelTest
{
	static Collision Hit(string name)
	{
		// The truck can only tell these hits apart by the fresh object's name.
		return new Collision { collider = new GameObject(name).AddComponent<Collider>() };
	}

	[Fact]
	public void HitchButtonHitchesOnlyWhenAllowedAndUnhitches()
	{
		level.trailer.OnTriggerEnter(level.hitch);
		// Leaving the trigger clears permitirEnganchar, so the press that follows must not hitch.
		level.trailer.OnTriggerExit(level.hitch);
		Level.Press(level.hitchButton);
		Assert.False(level.truck.AttachedTrailer);
		Assert.Null(level.trailer.GetComponent<HingeJoint>());

		Hitch();
		Assert.True(level.truck.AttachedTrailer);
		Assert.Same(level.truck.rigidbody, level.trailer.GetComponent<HingeJoint>().connectedBody);
		// With a trailer on, the camera sits distance 10 plus trailerDistance 8 behind the target
		// at z 0.
		Assert.Equal(-18, level.mainCamera.transform.position.z);

		Level.Press(level.hitchButton);
		Assert.False(level.truck.AttachedTrailer);
		Assert.Null(level.trailer.GetComponent<HingeJoint>());
		Assert.Equal(-10, level.mainCamera.transform.position.z);
	}

	[Fact]
	public void OnADesktopTheHitchButtonTakesAMouseClick()
	{
		Application.platform = RuntimePlatform.WindowsPlayer;
		// On a desktop the touches of Hitch are expected to do nothing.
		Hitch();
		Assert.False(level.truck.AttachedTrailer);
		Input.mousePosition = Level.Finger(level.hitchButton, TouchPhase.Began).position;
		// GetMouseButtonDown(0) stays true on every frame until this is reset.
		Input.mouseButtonDown = 0;
		Level.Frame();
		Assert.True(level.truck.AttachedTrailer);
	}

	[Fact]
	public void ReachingTheWinPointWins()
	{
		Win();
		Assert.True(k_LevelManager.gameEnded);
		Assert.True(level.manager.stars.activeSelf);
		Assert.True(level.next.gameObject.activeSelf);
	}

	[Fact]
	public void ALevelThatRequiresTheTrailerIsWonOnlyWithItHitched()
	{
		// Level sets requireTrailerToWin, so reaching the point unhitched is not enough.
		level.truck.OnTriggerStay(level.winPoint);
		Assert.False(k_LevelManager.gameEnded);
		Hitch();
		level.truck.OnTriggerStay(level.winPoint);
		Assert.True(k_LevelManager.gameEnded);
	}

	[Theory]
	[InlineData("eng", "Oh no, you have crashed !!")]
	[InlineData("tr", "Aractan yuk dustu !!")]
	public void ACrashEndsTheLevelWithTheMessageOfTheLanguage(string dil, string message)
	{
		PlayerPrefs.SetString("dil", dil);
		level.truck.OnCollisionEnter(Hit("Wall"));
		Assert.True(k_LevelManager.gameEnded);
		Assert.Equal("Crash", level.truck.audio.played.name);
		Assert.Equal(message, level.manager.message.text);
		Assert.True(level.retry.gameObject.activeSelf);
		// GameOver never activates nextButton, so a crash offers only menu and retry.
		Assert.False(level.next.gameObject.activeSelf);
	}

	[Fact]
	public void HarmlessHitsAndHitsAfterTheEndDoNothing()
	{
		foreach (string name in new[] { "agac", "house", "Ground", "Terrain", "yuk", "Acoplado" })
			level.truck.OnCollisionEnter(Hit(name));
		Assert.False(k_LevelManager.gameEnded);
		Win();
		level.truck.OnCollisionEnter(Hit("Wall"));
		// After the end, a hit plays no sound and leaves the message empty.
		Assert.Null(level.truck.audio.played);
		Assert.Equal("", level.manager.message.text);
	}

	[Fact]
	public void MenuGoesToTheMainMenu()
	{
		Win();
		PlayerPrefs.SetInt("carpmax", 3);
		// Level.Load builds nothing for main_menu, but the test still holds the old level's
		// objects.
		Level.Frame(Level.Finger(level.menu, TouchPhase.Began));
		Assert.Equal("main_menu", Application.loadedLevelName);
		Assert.False(k_LevelManager.gameEnded);
		// The menu is expected to set carpmax back to 1 from 3.
		Assert.Equal(1, PlayerPrefs.GetInt("carpmax", 0));
		Assert.True(level.ad.activeSelf);
	}

	[Fact]
	public void RetryReloadsTheLevelWithCarpmaxOneHigher()
	{
		level.truck.OnCollisionEnter(Hit("Wall"));
		Level.Frame();
		Level.Frame(Level.Finger(level.retry, TouchPhase.Began));
		Assert.Equal("level_1", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("carpmax", 0));
		Assert.True(level.ad.activeSelf);
		Assert.False(k_LevelManager.gameEnded);
		// Reloading ran the Level constructor again, which replaced current.
		Assert.NotSame(level, Level.current);
	}

	[Fact]
	public void NextGoesThroughLoadingToTheNextLevel()
	{
		Win();
		Level.Frame(Level.Finger(level.next, TouchPhase.Began));
		// Level.Load adds only a k_GameManager for the loading scene.
		Assert.Equal("loading", Application.loadedLevelName);
		Assert.True(level.ad.activeSelf);
		Assert.False(k_LevelManager.gameEnded);
		// Here that manager's Start asks for the next level. Level.Load parses 2 from level_2 with
		// Substring(6).
		Level.Frame();
		Assert.Equal("level_2", Application.loadedLevelName);
		Assert.Equal(2, Level.current.manager.level);
	}
}
