/*
 * Checks level 1's on-screen controls. These are the barrier's timing, the camera button's cycle
 * of views, the layout of every Boton type on a 1280x720 screen and the store button on each
 * platform.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ButtonTests : LevelTest
{
	[Fact]
	public void TheBarrierGoesUpAndDownInTurnsUntilTheGameEnds()
	{
		Animation tube = level.barrier.barrierTube.animation;
		Assert.Equal("BarrierUp", tube.playing);
		// The test expects the barrier to switch between 245 and 255 frames, and again 250 frames
		// later.
		Run(245);
		Assert.Equal("BarrierUp", tube.playing);
		Run(10);
		Assert.Equal("BarrierDown", tube.playing);
		Run(240);
		Assert.Equal("BarrierDown", tube.playing);
		Run(10);
		Assert.Equal("BarrierUp", tube.playing);
		// The flag is set directly, with no result shown. After it the tube is expected to rest on
		// BarrierUp and stop playing.
		k_LevelManager.gameEnded = true;
		Run(500);
		Assert.Equal("BarrierUp", tube.playing);
		Assert.False(tube.isPlaying);
	}

	[Fact]
	public void TheCameraButtonCyclesTheViews()
	{
		Level.Press(level.cameraButton);
		Assert.True(level.topCamera.activeSelf);
		Assert.False(level.mainCamera.gameObject.activeSelf);
		Level.Press(level.cameraButton);
		Assert.False(level.topCamera.activeSelf);
		// The target sits at the origin with forward (0,0,1), so LateUpdate gives (0, height,
		// -distance). Here that is height 11.5 and distance 7.8, and on the next press 5.5 and 12.
		Assert.Equal(new Vector3(0, 11.5f, -7.8f), level.mainCamera.transform.position);
		Level.Press(level.cameraButton);
		Assert.Equal(new Vector3(0, 5.5f, -12), level.mainCamera.transform.position);
		Level.Press(level.cameraButton);
		Assert.True(level.topCamera.activeSelf);
	}

	// Each type's inset on 1280x720, to a tenth of a pixel.
	[Theory]
	[InlineData(Boton.kutu, 274.3, 144, 752.9, 480)]
	[InlineData(Boton.yildiz, 469.3, 388.8, 365.7, 116.4)]
	[InlineData(Boton.menu, 320, 180, 196.9, 196.9)]
	[InlineData(Boton.repetir, 555, 180, 196.9, 196.9)]
	[InlineData(Boton.siguiente, 782, 180, 196.9, 196.9)]
	[InlineData(Boton.gaz, 1089, 0, 150.6, 256)]
	[InlineData(Boton.fren, 880, 0, 150.6, 182.9)]
	[InlineData(Boton.vites, 1089, 296.5, 191, 182.9)]
	[InlineData(Boton.timer, -37.6, -51.4, 128, 106.7)]
	[InlineData(Boton.pause, 2, 613.3, 102.4, 102.4)]
	[InlineData(Boton.cameraa, 1171.3, 603.6, 106.7, 106.7)]
	public void EachButtonTypeIsLaidOutFromTheScreenSize(Boton type, double x, double y, double width, double height)
	{
		// Result buttons start inactive, and Engine.Frame sends nothing to inactive objects. Win
		// comes first so that they are laid out too.
		Win();
		// GetComponent gives null on objects without k_BotonesResultado, hence the ?. operator.
		// First throws if no button has the type.
		Rect inset = Engine.scene.Select(g => g.GetComponent<k_BotonesResultado>()).First(b => b?.tipoBoton == type).guiTexture.pixelInset;
		Assert.Equal(new[] { x, y, width, height }, new[] { inset.x, inset.y, inset.width, inset.height }.Select(v => Math.Round(v, 1)));
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "market://details?id=com.example.app")]
	[InlineData(RuntimePlatform.WindowsPlayer, null)]
	public void TheStoreButtonOpensTheStorePageOnlyOnPhones(RuntimePlatform platform, string url)
	{
		Application.platform = platform;
		Level.Press(level.store);
		// Null means the press opened nothing.
		Assert.Equal(url, Application.openedURL);
	}
}
