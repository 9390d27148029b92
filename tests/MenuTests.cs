using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void IntroFadesIntoSplashWhichLoadsTheMenu()
	{
		play("wait 6.5");
		// Timeline of the intro: at 6.5 s the intro is half faded and the splash is still hidden.
		// By 7.1 s the intro is gone and the splash is fully shown.
		Assert.InRange(find("intro").guiTexture.color.a, 0.4F, 0.6F);
		Assert.Equal(0, find("splash").guiTexture.color.a);
		// The splash is 800 wide and 1421.6 tall, centred by offsetting it half its size negative.
		Assert.Equal(new Rect(-400, -710.8F, 800, 1421.6F).ToString(), find("splash").guiTexture.pixelInset.ToString());
		play("wait 0.6");
		Assert.Equal(0, find("intro").guiTexture.color.a);
		Assert.Equal(1, find("splash").guiTexture.color.a);
		// The menu is loaded between 13.6 s and 14.2 s.
		play("wait 6.5");
		Assert.Equal("intro", Application.loadedLevelName);
		play("wait 0.6");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void OpenPlanetLoadsItsLevelAndLockedOneDoesNothing()
	{
		play("load menu");
		Assert.Equal("earth1", find("level1").renderer.material.GetTexture("_MainTex").name);
		// A locked planet has no texture, and tapping it does nothing.
		Assert.Null(find("level2").renderer.material.GetTexture("_MainTex"));
		play("tap level2");
		Assert.Equal("menu", Application.loadedLevelName);
		play("tap level1");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.True(find("loadingScreen").guiTexture.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("lastPlayedLevel"));
	}

	[Fact]
	public void TapThatMovesOverTenPixelsOrClickOnLockedPlanetLoadsNothing()
	{
		play("load menu");
		Vector3 planet = Host.screenPoint(find("level1"));
		// A touch that moves 11 pixels, which is over the 10 allowed, is not treated as a tap.
		play($"touch began {planet.x} {planet.y}", $"touch moved {planet.x + 11} {planet.y}", $"touch ended {planet.x + 11} {planet.y}");
		play("platform desktop", "down level3");
		Assert.Equal("menu", Application.loadedLevelName);
		PlayerPrefs.SetInt("level2", 1);
		// Level 3 opens once level 2 has any star.
		play("down level3");
		Assert.Equal("level3", Application.loadedLevelName);
	}

	[Fact]
	public void PreviousLevelsStarOpensAPlanet()
	{
		play("load menu");
		menuScript menu = find("level5").GetComponent<menuScript>();
		// Level 1 always counts as open. Any later level needs a star on the level before it.
		Assert.True(menu.getPrevLevelCompleted("level1"));
		Assert.False(menu.getPrevLevelCompleted("level12"));
		PlayerPrefs.SetInt("level11", 1);
		Assert.True(menu.getPrevLevelCompleted("level12"));
		Assert.Equal(12, menu.getCurrentLevelNumber("level12"));
	}

	[Fact]
	public void FirstRunTurnsSoundOnAndALevelKeepsOneSoundtrackPlayer()
	{
		play("load menu");
		Assert.Equal(1, PlayerPrefs.GetInt("sounds"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(find("Main Camera").audio.isPlaying);
		PlayerPrefs.SetInt("level1", 1);
		play("tap level2", "wait 0.02");
		GameObject ost = GameObject.FindGameObjectWithTag("ostPlayer");
		Assert.True(ost.audio.isPlaying);
		Assert.True(find("loadingScreen"));
		play("wait 0.5");
		Assert.False(find("loadingScreen"));
		play("load level3");
		// Loading another level keeps the same soundtrack player and does not add another. The
		// menu has none.
		Assert.Single(GameObject.FindGameObjectsWithTag("ostPlayer"));
		Assert.Same(ost, GameObject.FindGameObjectWithTag("ostPlayer"));
		play("load menu");
		Assert.Null(GameObject.FindGameObjectWithTag("ostPlayer"));
	}

	[Fact]
	public void MenuButtonsToggleSoundAndMusicExitAndOpenStore()
	{
		play("load menu", "tap GUIsound", "tap GUImusic");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundOFF", find("GUIsound").guiTexture.texture.name);
		Assert.Equal("musicOFF", find("GUImusic").guiTexture.texture.name);
		Assert.False(find("Main Camera").audio.isPlaying);
		play("tap GUImusic");
		Assert.True(find("Main Camera").audio.isPlaying);
		StringWriter output = new StringWriter();
		// Output is captured so the OpenURL line can be read, then the console is restored for
		// later tests.
		Console.SetOut(output);
		play("platform desktop", "down GUImoreGames", "platform android", "tap GUIexit");
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Galrarex", output.ToString());
		Assert.True(Engine.quit);
		play("load menu");
		// The second tap turned music back on, while sounds stay off.
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.Equal(0, PlayerPrefs.GetInt("sounds"));
	}

	[Fact]
	public void HudShowsOnlyTheScenesButtonsSizedFromTheScreen()
	{
		play("load menu");
		foreach (string name in new[] { "GUIstar", "GUIsound", "GUImusic", "GUIexit", "GUImoreGames", "GUImoreGamesText" }) Assert.True(find(name).guiTexture.enabled, name);
		Assert.False(find("GUImainMenu").guiTexture.enabled);
		// The screen is 800 by 480, so a 120 square at x = 680 sits against the right edge.
		Assert.Equal(new Rect(680, 0, 120, 120).ToString(), find("GUIsound").guiTexture.screenRect.ToString());
		play("load level2");
		foreach (string name in new[] { "GUIstar", "GUIsound", "GUImusic", "GUIexit", "GUImoreGames", "GUIreload", "GUIcamera" }) Assert.False(find(name).guiTexture.enabled, name);
		Assert.True(find("GUImenu").guiTexture.enabled);
		Assert.Equal("eye", find("GUIresume").guiTexture.texture.name);
		// 336 = 480 - 120 - 24, which leaves the menu button 24 pixels from the top and left
		// edges.
		Assert.Equal(new Rect(24, 336, 120, 120).ToString(), find("GUImenu").guiTexture.screenRect.ToString());
		Assert.Equal(new Rect(0, 0, 800, 480).ToString(), find("GUImainMenu").guiTexture.pixelInset.ToString());
	}
}
