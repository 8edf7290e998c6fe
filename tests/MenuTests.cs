/*
 * Drives the loading scene (0), the menu (1) and the credits scene (8) by clicks, taps, Escape and
 * messages, checking panels, loaded scenes, saved prefs and sounds, with rects measured on a 1280
 * by 720 screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Loading, menu, screen buttons and credits.
public class MenuTests : Play
{
	[Fact]
	public void LoadingWritesDefaultsOnlyWhenMissingThenOpensTheMenu ()
	{
		Start(0);
		Host.Run(3.1f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(new[] { "level=1", "equipo=0" }, File.ReadAllLines(prefs));
		// Saved then reread from the same file, a stored level 4 must survive another load, so
		// defaults go in only when missing.
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.Save();
		Host.UsePrefs(prefs);
		Start(0);
		Host.Run(3.1f);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void MenuAsksForAnAdOpensTheLevelsAndGoesBack ()
	{
		var log = new StringWriter();
		Console.SetOut(log);
		Start(1);
		Assert.Contains("ad: interstitial", log.ToString());
		Host.Click(Find("play"));
		Host.Step(F);
		Assert.Null(Find("Menu"));
		Assert.NotNull(Find("Levels"));
		// Escape from the level panel returns to the menu; from the menu it quits.
		Host.PressKey(KeyCode.Escape);
		Host.Step(F);
		Assert.NotNull(Find("Menu"));
		Assert.Null(Find("Levels"));
		Host.PressKey(KeyCode.Escape);
		Host.Step(F);
		Assert.True(Host.quit);
	}

	[Fact]
	public void LockedLevelOnlySoundsAndUnlockedOneLoadsOnceAfterTwoSeconds ()
	{
		PlayerPrefs.SetInt("level", 2);
		Start(1);
		Host.Click(Find("play"));
		Host.Step(F);
		Assert.Equal(2, Get<exSprite>("level2").index);
		Assert.Equal(0, Get<exSprite>("level3").index);
		Host.sounds.Clear();
		// With level 2 reached, level 3 only plays noStars; level 2 plays touch and starts the
		// load, and the later level 1 click adds nothing.
		Host.Click(Find("level3"));
		Host.Click(Find("level2"));
		Host.Click(Find("level1"));
		Host.Step(F);
		Assert.Equal(new[] { "noStars", "touch" }, Host.sounds);
		Assert.True(Get<MenuControl>("MenuControl").GUITextureLoading.enabled);
		// The load comes between 1.9 and 2.1 s after the click, and it is level 2's.
		Host.Run(1.9f);
		Assert.Equal("menu", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void ShopHidesBothPanelsAndBringsTheMenuBack ()
	{
		Start(1);
		Find("MenuControl").SendMessage("ActivaShop");
		Host.Run(0.1f);
		Assert.NotNull(Find("Menu"));
		Host.Run(0.15f);
		Assert.Null(Find("Menu"));
		Assert.Null(Find("Levels"));
		Host.PressKey(KeyCode.Escape);
		Host.Step(F);
		Assert.False(Host.quit);
		Find("MenuControl").SendMessage("DesactivaShop");
		Host.Run(0.25f);
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void MenuCarsStartAgainOncePastMinus300 ()
	{
		Start(1);
		Transform car = Find("menuCar0").transform;
		Host.Run(5);
		Assert.InRange(car.position.z, -160, -140);
		Host.Run(5.5f);
		// Past -300 the car restarts, so 10.5 s in it is back between -30 and 0.
		Assert.InRange(car.position.z, -30, 0);
	}

	[Fact]
	public void LanguageFollowsTheSystemAndGoesAfterTenSeconds ()
	{
		Host.language = SystemLanguage.Spanish;
		Start(1);
		Assert.Equal("Lleva al enfermo al hospital", Get<GUIText>("language").text);
		Host.language = SystemLanguage.English;
		Start(1);
		Assert.Equal("Drive the patient to the hospital", Get<GUIText>("language").text);
		Host.Run(10.1f);
		Assert.Null(Find("language"));
	}

	[Fact]
	public void GuiTexturesArePlacedOnTheScreen ()
	{
		Start(0);
		Assert.Equal(new Rect(0, 0, 1280, 720), Get<GUITexture>("loading").pixelInset);
		Start(1);
		// Exit lies 10 pixels in from the right at x 1142, hudVida fills the corner at 1152, 688
		// and hudBarra is centred, 512 + 128 = 640.
		Assert.Equal(new Rect(1280 - 128 - 10, 10, 128, 64), Get<GUITexture>("exit").pixelInset);
		Start(2);
		Assert.Equal(new Rect(1280 - 128, 720 - 32, 128, 32), Get<GUITexture>("hudVida").pixelInset);
		Assert.Equal(new Rect(640 - 128, 0, 256, 32), Get<GUITexture>("hudBarra").pixelInset);
	}

	[Fact]
	public void ScreenButtonsPlayAndQuit ()
	{
		Start(8);
		AudioSource music = Get<AudioSource>("Main Camera");
		// Tap hits the centre of the button's rect; the music stops at once and the loading scene
		// follows one frame later.
		Tap("play");
		Assert.False(music.isPlaying);
		Host.Step(F);
		Assert.Equal("loading", Application.loadedLevelName);
		Start(8);
		Tap("exit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void CreditsReturnToTheMenuOnBackOrClick ()
	{
		Start(8);
		Host.PressKey(KeyCode.Escape);
		Host.Run(2 * F);
		Assert.Equal("menu", Application.loadedLevelName);
		Start(8);
		// A click on nothing also leaves the credits, within two frames.
		Host.Click(null);
		Host.Run(2 * F);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
