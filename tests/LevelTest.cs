using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run of the game on a 1280x720 Android screen, with level 1 built as
/// the start builds it and its first frame run.
/// </summary>
public class LevelTest
{
	protected Level level;

	public LevelTest()
	{
		Engine.Reset();
		k_LevelManager.gameEnded = false;
		Screen.width = 1280;
		Screen.height = 720;
		Application.platform = RuntimePlatform.Android;
		Reload();
	}

	protected void Reload()
	{
		Engine.sceneLoader = Level.Load;
		Engine.Load("level_1");
		level = Level.current;
		Level.Frame();
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
			Level.Frame();
	}

	protected void Win()
	{
		level.manager.requireTrailerToWin = false;
		level.truck.OnTriggerStay(level.winPoint);
		Level.Frame();
	}

	protected void Hitch()
	{
		level.trailer.OnTriggerEnter(level.hitch);
		Level.Press(level.hitchButton);
	}
}
