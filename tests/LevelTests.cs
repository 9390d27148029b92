using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void ForcedTutorialPausesLevelOneUntilItsLastPage()
	{
		play("load level1", "wait 3");
		// Level 1's tutorial keeps time stopped until its fourth page is tapped away. Closing it
		// shows the advertisement.
		Assert.Equal(0, Time.timeScale);
		Assert.True(find("GUImainMenu").guiTexture.enabled);
		Assert.False(state<bool>(find("ramp").GetComponent<rampScript>(), "readyToLaunch"));
		foreach (string page in new[] { "tutorial2", "tutorial3", "tutorial4" })
		{
			play("tap forcedTutorial");
			Assert.Equal(page, find("forcedTutorial").guiTexture.texture.name);
		}
		play("tap forcedTutorial");
		Assert.Equal(1, Time.timeScale);
		Assert.False(find("forcedTutorial").guiTexture.enabled);
		Assert.False(find("GUImainMenu").guiTexture.enabled);
		Assert.True(AdvertisementHandler.shown);
	}

	[Theory]
	[InlineData(8, "tutorial6")]
	[InlineData(9, "tutorial5")]
	[InlineData(15, "tutorial7")]
	public void LaterTutorialLevelsShowTheirPageAndCloseAtOnce(int level, string page)
	{
		play("load level" + level);
		// On these levels the tutorial is a single page, so one tap closes it.
		Assert.Equal(page, find("forcedTutorial").guiTexture.texture.name);
		play("tap forcedTutorial");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GoldStarIsCollectedByTheMeteorAtMostTwice()
	{
		ready(2);
		play("trigger enter goldStar rocket");
		// The meteor takes the star, so the count rises to 1.
		Assert.False(find("goldStar"));
		Assert.True(find("starCollectEffect(Clone)"));
		earthScript earth = find("earth1").GetComponent<earthScript>();
		Assert.Equal(1, state<int>(earth, "stars"));
		// The count stops at 2. A "hit" does not add a star.
		earth.incrementStars("collect");
		earth.incrementStars("collect");
		earth.incrementStars("hit");
		Assert.Equal(2, state<int>(earth, "stars"));
		Assert.Equal(2, PlayerPrefs.GetInt("level2"));
	}

	[Fact]
	public void StarIgnoresWhatCannotKill()
	{
		ready(2);
		// A wormhole does not take the star. The probe, a moving prop, does.
		play("trigger enter goldStar wormHole1");
		Assert.True(find("goldStar"));
		play("trigger enter goldStar probeParent/probe");
		Assert.False(find("goldStar"));
	}

	[Fact]
	public void PauseMenuResumesSelectsLevelAndShowsTutorials()
	{
		ready(2);
		play("tap GUImenu");
		Assert.Equal(0, Time.timeScale);
		Assert.False(find("GUImenu").guiTexture.enabled);
		Assert.All(GameObject.FindGameObjectsWithTag("textMenuItem"), item => Assert.True(item.guiElement.enabled));
		play("tap GUITextTutorial");
		Assert.True(find("tutorialImage").guiTexture.enabled);
		Assert.False(find("GUITextResume").guiText.enabled);
		Assert.Equal("Tutorial 1/7", find("GUITutorialNumber").guiText.text);
		play("tap tutorialImage", "tap tutorialImage");
		Assert.Equal("Tutorial 3/7", find("GUITutorialNumber").guiText.text);
		Assert.Equal("tutorial3", find("tutorialImage").guiTexture.texture.name);
		play("tap GUITutorialClose");
		Assert.False(find("tutorialImage").guiTexture.enabled);
		play("tap GUITextResume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(find("GUImenu").guiTexture.enabled);
		Assert.False(find("GUITextResume").guiText.enabled);
		play("platform desktop", "down GUImenu", "platform android", "tap GUITextSelectlevel", "wait 0.02");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TutorialPagesWrapAfterTheSeventh()
	{
		ready(2);
		tutorialImagesScript tutorial = find("tutorialImage").GetComponent<tutorialImagesScript>();
		// There are seven pages, so seven steps from page 1 return to page 1.
		for (int i = 0; i < 7; i++) tutorial.nextTutorial();
		Assert.Equal("Tutorial 1/7", find("GUITutorialNumber").guiText.text);
	}

	[Fact]
	public void PropsFallSpinBlinkAndTeleport()
	{
		ready(2);
		play("trigger stay meteor planet/gravityField");
		Assert.True(find("meteor").rigidbody.velocity.x < 0);
		play("touching meteor planet");
		Assert.False(find("meteor"));
		Assert.NotEqual(Vector3.zero, find("planet").rigidbody.angularVelocity);
		Assert.NotEqual(0, find("blackHole").transform.eulerAngles.y);
		bool lit = find("light1").GetComponent<Light>().enabled;
		// The lights change state within 0.34 s, and the two lights always blink together.
		play("wait 0.34");
		Assert.NotEqual(lit, find("light1").GetComponent<Light>().enabled);
		Assert.Equal(find("light1").GetComponent<Light>().enabled, find("light2").GetComponent<Light>().enabled);
		play("trigger stay probeParent/probe earth1/gravityField");
		Assert.True(find("probe").rigidbody.velocity.z < 0);
		play("trigger enter wormHole1 probeParent/probe");
		Assert.Equal(find("wormHole2").transform.position, find("probeParent").transform.position);
		// Five stars are placed more than 299 units from the star system.
		Assert.Equal(5, Engine.objects.Count(o => o.name == "star(Clone)" && Vector3.Distance(o.transform.position, find("starSystem").transform.position) > 299));
		GameObject boom = (GameObject)Object.Instantiate(find("probe").GetComponent<probeScript>().probeBoomEffect, Vector3.zero, Quaternion.identity);
		play("wait 0.5");
		// The boom's light intensity is 4 after 0.5 s.
		Assert.Equal(4, boom.GetComponent<Light>().intensity, 2);
	}

	[Fact]
	public void WormholeLocksItsPairUntilTheTravellerLeaves()
	{
		ready(2);
		play("trigger enter wormHole1 rocket");
		Assert.Equal(find("wormHole2").transform.position, find("rocket").transform.position);
		// The wormhole the traveller arrives at will not send it back until the traveller leaves
		// it.
		play("trigger enter wormHole2 rocket");
		Assert.Equal(find("wormHole2").transform.position, find("rocket").transform.position);
		play("trigger exit wormHole2 rocket", "trigger enter wormHole2 rocket");
		Assert.Equal(find("wormHole1").transform.position, find("rocket").transform.position);
		// The earth's cameraSwitch is not moved by the wormhole.
		play("trigger enter wormHole2 earth1/cameraSwitch");
		Assert.Equal(new Vector3(0, 0, -40), find("earth1/cameraSwitch").transform.position);
	}
}
