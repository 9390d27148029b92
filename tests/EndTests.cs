using UnityEngine;
using Xunit;

/// <summary>
/// The engine state is global, so every test here starts from a fresh game built by Game.
/// </summary>
public class EndTests : Game
{
	[Fact]
	public void DestroyedEarthSavesTheStarAndOpensTheCompleteMenu()
	{
		ready(2);
		fire(400, 254);
		play("collide earth1 rocket");
		// The level's PlayerPrefs entry holds the best star earned: 1 is silver and 2 is gold.
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		Assert.Equal("silverStar", find("GUIstar").guiTexture.texture.name);
		Assert.False(find("rocket"));
		Assert.True(state<bool>(find("ramp").GetComponent<rampScript>(), "levelDone"));
		Assert.Contains("apocalypse2", find("earth1").audio.oneShots);
		Vector3 cameraPosition = find("Main Camera").transform.position;
		// For two seconds after the hit, the camera stays where it was.
		play("wait 2");
		Assert.Equal(cameraPosition, find("Main Camera").transform.position);
		GameObject earth = find("earth1");
		Assert.True(earth.renderer.material.GetTextureOffset("_MainTex").y > 0.001F);
		Assert.True(earth.renderer.material.color.r > 1 && earth.renderer.material.color.g < 1);
		Assert.True(earth.GetComponent<Light>().range > 2);
		Assert.True(find("earth1/postGravityField").transform.localScale.x < 1);
		Assert.True(find("apocalypseEffect(Clone)").GetComponent<Light>().range > 1);
		Assert.False(find("GUITextLevelCompleteAnchor").guiText.enabled);
		// The complete menu is still hidden at 2 s and shows by 5.1 s. The 3.1 s wait is what
		// passes that point.
		play("wait 3.1");
		Assert.True(find("GUITextLevelCompleteAnchor").guiText.enabled);
		Assert.True(find("GUIEndLevelNext").guiTexture.enabled);
		Assert.True(find("GUImainMenu").guiTexture.enabled);
		Assert.False(find("GUImenu").guiTexture.enabled || find("GUIreload").guiTexture.enabled || find("GUIcamera").guiTexture.enabled);
	}

	[Fact]
	public void StarRecordKeepsTheBest()
	{
		ready(2);
		play("trigger enter goldStar rocket");
		fire(400, 254);
		play("collide earth1 rocket");
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
		Assert.Equal("goldStar", find("GUIstar").guiTexture.texture.name);
		ready(2);
		fire(400, 254);
		play("collide earth1 rocket");
		// A later silver finish keeps the stored 2. Only the on-screen star shows this run's
		// silver.
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
		Assert.Equal("silverStar", find("GUIstar").guiTexture.texture.name);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelWithItsLabel()
	{
		ready(2);
		fire(400, 254);
		play("wait 1", "collide earth1 rocket", "wait 5.1");
		// Marks are left from the flight. Tapping Next clears them; loading a level directly does
		// not, as FlightTests shows.
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("mark"));
		play("tap GUIEndLevelNext", "wait 0.02");
		Assert.Equal("level3", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("lastPlayedLevel"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("mark"));
		Assert.Equal("Planet 3/15", find("GUIlevelNumber").guiText.text);
	}

	[Fact]
	public void LastLevelHasNoNext()
	{
		ready(15);
		play("tap forcedTutorial", "collide earth1 meteor", "wait 5.1");
		// Level 15 is the last of "Planet n/15", so only Reload is offered there.
		Assert.True(find("GUIEndLevelReload").guiTexture.enabled);
		Assert.False(find("GUIEndLevelNext").guiTexture.enabled);
	}

	[Fact]
	public void FailedMenuReloadsOrGoesToTheMenu()
	{
		ready(2);
		fire(400, 254);
		play("collide rocket planet", "collide rocket planet", "collide rocket planet", "wait 2.1");
		Assert.All(GameObject.FindGameObjectsWithTag("levelFailed"), item => Assert.True(item.guiElement.enabled));
		Assert.All(GameObject.FindGameObjectsWithTag("levelComplete"), item => Assert.False(item.guiElement.enabled));
		GameObject earth = find("earth1");
		play("tap GUIEndLevelReload", "wait 0.02");
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.NotSame(earth, find("earth1"));
		Assert.Equal("Planet 2/15", find("GUIlevelNumber").guiText.text);
		play("wait 2.1");
		fire(400, 254);
		play("wait 1", "collide rocket planet", "collide rocket planet", "collide rocket planet", "wait 2.1", "tap GUIEndLevelMenu", "wait 0.02");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Empty(GameObject.FindGameObjectsWithTag("mark"));
	}

	[Theory]
	[InlineData(11, "earth1")]
	[InlineData(4, "earth4")]
	public void EarthTextureFollowsTheLevel(int level, string texture)
	{
		play("load level" + level);
		Assert.Equal(texture, find("earth1").renderer.material.GetTexture("_MainTex").name);
		Assert.Equal(texture + "Bump", find("earth1").renderer.material.GetTexture("_BumpMap").name);
	}
}
