using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests : Game
{
	/// <summary>
	/// These are looked up again on every access, because a reload replaces the scene's objects.
	/// </summary>
	static rampScript ramp { get { return find("ramp").GetComponent<rampScript>(); } }
	static Transform camera { get { return find("Main Camera").transform; } }

	[Fact]
	public void LevelOpensInOverviewThenDragAimsTheCannon()
	{
		// Aiming during the two-second overview does nothing. The camera stays at height 140 and
		// the power bar stays hidden.
		play("load menu", "load level2", "platform desktop", "mouse 400 292", "down ramp", "mouse 440 252", "wait 0.02");
		Assert.Equal(new Vector3(0, 140, 0), camera.position);
		Assert.False(find("powerBar").renderer.enabled);
		play("up ramp", "wait 2");
		Assert.Equal(new Vector3(0, 80, 30), camera.position);
		play("mouse 400 292", "down ramp", "mouse 440 252", "wait 0.02");
		Assert.True(find("powerBar").renderer.enabled);
		Assert.Equal(135, find("rocket").transform.eulerAngles.y, 3);
		Assert.Equal(135, find("powerBar").transform.eulerAngles.y, 3);
		// A 40 by 40 pixel drag from the cannon at (400, 292) sets the bar's z scale to -1.25 and
		// the heading to 135.
		Assert.Equal(-1.25F, find("powerBar").transform.localScale.z, 3);
		play("mouse 380 404", "wait 0.02");
		// Dragging below and to the left of the start leaves the angle unchanged.
		Assert.Equal(135, find("rocket").transform.eulerAngles.y, 3);
	}

	[Theory]
	[InlineData(360, 252, 225)]
	[InlineData(440, 252, 135)]
	[InlineData(400, 252, 180)]
	public void AngleTurnsToTheDragsSide(float x, float y, float angle)
	{
		ready(2);
		play("platform desktop", "mouse 400 292", "down ramp");
		ramp.computeAngle(new Vector2(x, y));
		Assert.Equal(angle, state<float>(ramp, "angle"), 3);
	}

	[Fact]
	public void NothingAimsWhilePaused()
	{
		ready(2);
		play("tap GUImenu", "platform desktop", "mouse 400 292", "down ramp", "mouse 440 252", "wait 0.02");
		Assert.False(state<bool>(ramp, "click"));
		Assert.False(find("powerBar").renderer.enabled);
	}

	[Fact]
	public void TouchDragOnAndroidAimsAndFires()
	{
		ready(2);
		play("touch began 400 292", "touch moved 400 202");
		// A touch drag of 90 pixels reads as a distance of 30. That fires at 30 * 10 * 0.02 = 6.
		Assert.Equal(30, state<float>(ramp, "distance"), 3);
		play("touch ended 400 202");
		Assert.True(state<bool>(ramp, "fired"));
		Assert.Equal(6, find("rocket").rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void ReleaseBelowTheStartFiresTheMeteorOnce()
	{
		ready(2);
		fire(400, 254);
		// The marks from the first flight are still there after the reload.
		play("wait 1.1", "load level2", "wait 2.1");
		GameObject[] marks = GameObject.FindGameObjectsWithTag("mark");
		Assert.NotEmpty(marks);
		fire(400, 254);
		Assert.All(marks, mark => Assert.False(mark));
		// A mouse drag of 38 pixels gives force 380, and 380 * 0.02 = 7.6 along -z.
		Assert.Equal(new Vector3(0, 0, -7.6F), find("rocket").rigidbody.velocity);
		Assert.True(find("rocket").GetComponent<Light>().enabled);
		Assert.True(find("rocket/halo").GetComponent<Light>().enabled);
		Assert.True(find("rocket/fireEmitter").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(find("GUIreload").guiTexture.enabled && find("GUIcamera").guiTexture.enabled);
		Assert.False(find("GUIresume").guiTexture.enabled);
		Assert.Contains("fire", find("ramp").audio.oneShots);
		Assert.False(AdvertisementHandler.shown);
		// A second release keeps the first velocity, so the meteor fires only once.
		fire(400, 204);
		Assert.Equal(new Vector3(0, 0, -7.6F), find("rocket").rigidbody.velocity);
		play("wait 1");
		Assert.Equal(new Vector3(0, 80, find("rocket").transform.position.z), camera.position);
	}

	[Theory]
	[InlineData(400, 291, 10)]
	[InlineData(400, 204, 500)]
	public void LaunchForceIsClamped(float x, float y, float force)
	{
		ready(2);
		fire(x, y);
		Assert.Equal(force * 0.02F, find("rocket").rigidbody.velocity.magnitude, 3);
	}

	[Fact]
	public void ReleaseAboveTheStartDoesNotFire()
	{
		ready(2);
		// This release point is above the start at y = 292, so the meteor stays kinematic.
		fire(400, 304);
		Assert.False(state<bool>(ramp, "fired"));
		Assert.True(find("rocket").rigidbody.isKinematic);
	}

	[Fact]
	public void EyeButtonSwitchesLookAndShootAndWheelZoomsWithinLimits()
	{
		ready(2);
		play("tap GUIresume", "wait 0.02");
		Assert.Equal(new Vector3(0, 100, -40), camera.position);
		Assert.Equal("resume", find("GUIresume").guiTexture.texture.name);
		play("tap GUIresume", "wait 0.02");
		Assert.Equal(new Vector3(0, 80, 30), camera.position);
		// Each wheel step moves the camera by 20 in height, clamped to 15..140. From 80 one step
		// gives 60. Nine more would give -120, which clamps to 15. Then -10 steps would give 215,
		// which clamps to 140.
		play("scroll 1");
		Assert.Equal(60, camera.position.y, 3);
		play("scroll 3", "scroll 3", "scroll 3");
		Assert.Equal(15, camera.position.y, 3);
		play("scroll -10");
		Assert.Equal(140, camera.position.y, 3);
	}

	[Fact]
	public void FreeCameraPansAndPinchesWithinTheBorders()
	{
		ready(2);
		fire(400, 254);
		play("tap GUIcamera");
		Assert.True(state<bool>(find("Main Camera").GetComponent<cameraScript>(), "freeCamera"));
		Vector3 start = camera.position;
		play("touch moved 300 300", "touch moved 330 270");
		// Dragging one finger by (+30, -30) pixels moves the camera by (-2, 0, +2), opposite to
		// the finger.
		Assert.Equal(start + new Vector3(-2, 0, 2), camera.position);
		play("touch ended 330 270", "touch moved 100 100 moved 300 100", "touch moved 100 100 moved 500 100");
		// Pinching the two fingers from 200 to 400 pixels apart lowers the camera by 20. Closing
		// them by 1900 pixels would lift it past 140, so it stops at 140.
		Assert.Equal(start.y - 20, camera.position.y, 3);
		play("touch moved 100 100 moved 2000 100", "touch moved 100 100 moved 100 100");
		Assert.Equal(140, camera.position.y, 3);
		play("touch ended 0 0", "touch moved 10 10", "touch moved 9010 -8990", "wait 1");
		// A huge pan stops at the borders x = -100 and z = 100, and the camera stays there.
		Assert.Equal(new Vector3(-100, 140, 100), camera.position);
		play("wait 1");
		Assert.Equal(new Vector3(-100, 140, 100), camera.position);
	}

	[Fact]
	public void PauseMenuCameraItemKeepsFreeCamera()
	{
		ready(2);
		play("tap GUImenu", "tap GUITextCameraMode");
		Assert.Equal(1, PlayerPrefs.GetInt("freeCamera"));
		Assert.Equal("Camera: free", find("GUITextCameraMode").guiText.text);
		play("load level2");
		Assert.Equal("Camera: free", find("GUITextCameraMode").guiText.text);
		Assert.True(state<bool>(ramp, "freeCamera"));
	}

	[Fact]
	public void CameraTurnsToTheEarthWhileAMovingMeteorIsNearIt()
	{
		ready(2);
		fire(400, 254);
		find("rocket").transform.position = new Vector3(0, 0, -20);
		play("trigger stay earth1/cameraSwitch rocket");
		Assert.Equal(new Vector3(0, 80, -40), camera.position);
		Assert.Equal(new Vector3(0, -1, 0), camera.forward);
		find("rocket").transform.position = new Vector3(0, 0, 20);
		play("trigger exit earth1/cameraSwitch rocket");
		Assert.Equal(find("rocket").transform.position.z, camera.position.z, 3);
	}

	[Fact]
	public void MeteorOfItsKindFallsTurnsAndLeavesMarksThatSurviveAReload()
	{
		ready(3);
		Assert.Equal("ice", find("rocket").tag);
		Assert.Equal("cometTextureIce", find("rocket").renderer.material.GetTexture("_MainTex").name);
		Assert.True(find("blackHole/iceSystem").GetComponent<ParticleSystem>().enableEmission);
		Assert.False(find("blackHole/fireSystem").GetComponent<ParticleSystem>().enableEmission);
		fire(400, 254);
		play("trigger enter rocket planet/gravityField");
		Assert.Contains("atmoBreak", find("rocket").audio.oneShots);
		Assert.True(find("atmoBreakEffect(Clone)"));
		Vector3 before = find("rocket").rigidbody.velocity, offset = find("planet").transform.position - find("rocket").transform.position;
		play("trigger stay rocket planet/gravityField");
		// A gravity field step adds offset * 100 / r² * 0.02, which is 2 / r toward the planet. At
		// r = 10 that adds 0.2.
		Assert.Equal(before + offset * (100F / offset.magnitude / offset.magnitude * 0.02F), find("rocket").rigidbody.velocity);
		Assert.Equal(find("rocket").rigidbody.velocity.normalized, find("rocket").transform.up);
		play("wait 1.1");
		// In one second of flight the meteor leaves three marks.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("mark").Length);
		play("load level3");
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("mark").Length);
	}

	[Fact]
	public void ThreePlanetHitsFailTheLevel()
	{
		ready(2);
		fire(400, 254);
		play("collide rocket planet");
		Assert.Equal(2, state<int>(find("rocket").GetComponent<rocketScript>(), "aliveness"));
		Assert.True(find("rocketBounceEffect(Clone)"));
		play("collide rocket planet", "collide rocket planet");
		Assert.True(state<bool>(find("earth1").GetComponent<earthScript>(), "failed"));
		// On the third hit the meteor slows to drag 0.7 and loses its fire and halo.
		Assert.Equal(0.7F, find("rocket").rigidbody.drag);
		Assert.False(find("rocket/fireEmitter").GetComponent<ParticleSystem>().enableEmission);
		Assert.False(find("rocket/halo"));
		// The failed menu appears two seconds after the third hit: not at 1.9 s, but by 2.1 s.
		play("wait 1.9");
		Assert.False(find("GUITextLevelFailedAnchor").guiText.enabled);
		play("wait 0.2");
		Assert.True(find("GUITextLevelFailedAnchor").guiText.enabled);
	}

	[Fact]
	public void MeteorOutsideTheBordersOrTooLongInFlightFails()
	{
		ready(2);
		fire(400, 254);
		// Passing the border at |x| = 100 fails at once.
		find("rocket").transform.position = new Vector3(101, 0, 0);
		play("wait 0.02");
		Assert.True(state<bool>(find("rocket").GetComponent<rocketScript>(), "levelFailedVar"));
		ready(2);
		fire(400, 291);
		// Flight time is limited to 60 s: still flying at 59 s, failed by 60.1 s.
		play("wait 59");
		Assert.False(state<bool>(find("rocket").GetComponent<rocketScript>(), "levelFailedVar"));
		play("wait 1.1");
		Assert.True(state<bool>(find("rocket").GetComponent<rocketScript>(), "levelFailedVar"));
	}

	[Fact]
	public void IceMeteorShattersOnTheEarthAndFailsLater()
	{
		ready(3);
		fire(400, 254);
		play("collide rocket earth1");
		Assert.True(find("earth1"));
		Assert.True(find("iceBreakEffect(Clone)"));
		Assert.False(find("rocket").renderer.enabled);
		play("wait 5.1");
		Assert.True(state<bool>(find("earth1").GetComponent<earthScript>(), "failed"));
	}

	[Fact]
	public void ReloadButtonShowsAfterFiringAndReloadsUnlessPaused()
	{
		ready(2);
		Assert.False(find("GUIreload").guiTexture.enabled);
		fire(400, 254);
		// Reload is ignored while the pause menu is open.
		play("tap GUImenu", "tap GUIreload", "wait 0.02");
		Assert.True(state<bool>(ramp, "fired"));
		play("tap GUITextResume", "tap GUIreload", "wait 0.02");
		Assert.False(state<bool>(ramp, "fired"));
	}
}
