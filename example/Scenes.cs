// The game's scenes, built in code since the scene files are not part of the project: "intro", "menu" and
// "level1".."level15" (one layout; the meteor is ice in every third level). Each holds the objects that the scripts
// find by name and tag, with the scripts' fields set as the inspector would, and the prefabs that they instantiate.
// The art is the stand-in's blank placeholders. Units: the world lies on the plane y = 0, seen from above; GUI
// elements stand in viewport units.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// This bounds the scene names that Build accepts and the number of planets on the menu.
	/// </summary>
	public const int levelCount = 15;

	public static void Build(string level)
	{
		if (level == "intro") intro();
		else if (level == "menu") menu();
		else if (level.StartsWith("level") && int.TryParse(level.Substring(5), out int number) && number >= 1 && number <= levelCount) levelScene(number);
		else throw new ArgumentException("no scene " + level);
	}

	static void intro()
	{
		GUITexture logo = gui("intro", 0.5F, 0.5F, null).AddComponent<GUITexture>();
		// The inset is in pixels around the viewport point, so the logo stays 256 pixels square
		// and centred whatever the screen size.
		logo.pixelInset = new Rect(-128, -128, 256, 256);
		logo.gameObject.AddComponent<introScript>();
		GameObject splash = gui("splash", 0.5F, 0.5F, null);
		splash.AddComponent<GUITexture>().color = new Color(0.5F, 0.5F, 0.5F, 0);
		splash.AddComponent<splashScript>();
	}

	static void menu()
	{
		GameObject loadingScreen = gui("loadingScreen", 0.5F, 0.5F, null);
		// Screen.width / 2 is integer division; on 800 by 480 the inset is (-400, -240, 800, 480),
		// which from the centre point covers the whole screen.
		loadingScreen.AddComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		// The loading screen starts hidden; every planet below holds a reference to it.
		loadingScreen.guiTexture.enabled = false;
		loadingScreen.AddComponent<loadingScreenScript>();
		for (int i = 0; i < levelCount; i++)
		{
			// The planets sit in five columns 20 apart, with rows going down: level1 at (-40, 20),
			// level5 at (40, 20), level6 at (-40, 0) and level15 at (40, -20).
			GameObject planet = body("level" + (i + 1), -40 + 20 * (i % 5), 20 - 20 * (i / 5), 4, null);
			planet.AddComponent<Rigidbody>();
			planet.AddComponent<menuScript>().loadingScreen = loadingScreen;
		}
		hud(null, null);
		camera(100);
	}

	static void levelScene(int number)
	{
		//HUD: the level's buttons, its pause menu, tutorials and end menus
		hud("levelComplete", "textMenuItem");
		texture("GUIreload", 1, 1, null);
		texture("GUIresume", 1, 1, null);
		texture("GUImenu", 0, 1, null);
		texture("GUIcamera", 0, 0, null);
		text("GUITutorialClose", 0.05F, 0.15F, "Close", "tutorialImage");
		text("GUITutorialNumber", 0.05F, 0.95F, "", "tutorialImage");
		texture("forcedTutorial", 0.5F, 0.5F, "forcedTutorial").guiTexture.enabled = false;
		GameObject tutorial = texture("tutorialImage", 0.5F, 0.5F, "tutorialImage");
		tutorial.guiTexture.enabled = false;
		tutorial.AddComponent<tutorialImagesScript>();
		text("GUITextResume", 0.4F, 0.8F, "Resume", "textMenuItem");
		text("GUITextSelectlevel", 0.4F, 0.7F, "Select level", "textMenuItem");
		text("GUITextCameraMode", 0.4F, 0.6F, "Camera: cinematic", "textMenuItem");
		text("GUITextTutorial", 0.4F, 0.5F, "Tutorial", "textMenuItem");
		// text() hides every item it makes; GUIfps and GUIlevelNumber are turned back on so that
		// they show from the start.
		text("GUIfps", 0.85F, 0.1F, "", null).guiText.enabled = true;
		text("GUIlevelNumber", 0.4F, 0.98F, "", null).guiText.enabled = true;
		text("GUITextLevelCompleteAnchor", 0.4F, 0.9F, "Level complete", "levelComplete");
		text("GUITextLevelFailedAnchor", 0.4F, 0.9F, "Level failed", "levelFailed");
		// Both end menus get buttons with the same names, told apart only by tag; only the
		// complete menu gets the Next button.
		foreach (string menu in new[] { "levelComplete", "levelFailed" })
		{
			texture("GUIEndLevelMenu", 0.3F, 0.3F, menu);
			texture("GUIEndLevelReload", 0.5F, 0.3F, menu);
		}
		texture("GUIEndLevelNext", 0.7F, 0.3F, "levelComplete");

		//the cannon at the top, its meteor and the black hole that feeds it
		GameObject powerBar = new GameObject("powerBar");
		powerBar.transform.position = new Vector3(0, 0, 40);
		powerBar.AddComponent<Renderer>().enabled = false;
		GameObject rocketObject = body("rocket", 0, 36, 1, null);
		rocketObject.renderer.enabled = false;
		// The rocket is kinematic, so Engine.Frame leaves it in place and AddForce on it does
		// nothing.
		rocketObject.AddComponent<Rigidbody>().isKinematic = true;
		rocketObject.AddComponent<AudioSource>();
		rocketObject.AddComponent<Light>().enabled = false;
		child("halo", rocketObject).AddComponent<Light>().enabled = false;
		rocketScript rocket = rocketObject.AddComponent<rocketScript>();
		rocket.power = 10;
		// fireice is 1 in levels 3, 6, 9, 12 and 15, and 0 in the rest.
		rocket.fireice = number % 3 == 0 ? 1 : 0;
		rocket.emitterFire = child("fireEmitter", rocketObject).AddComponent<ParticleSystem>();
		rocket.emitterIce = child("iceEmitter", rocketObject).AddComponent<ParticleSystem>();
		rocket.atmoBreakSound = clip("atmoBreak");
		rocket.hitSound = clip("hit");
		rocket.failSound = clip("fail");
		rocket.iceBreakSound = clip("iceBreak");
		rocket.atmoBreakEffect = prefab("atmoBreakEffect");
		rocket.iceBreakEffect = prefab("iceBreakEffect");
		rocket.rocketBounceEffect = prefab("rocketBounceEffect");
		rocket.mark = prefab("mark");
		// The tag is set on the template, and each clone copies its tag, so every copy is tagged
		// "mark" too.
		rocket.mark.tag = "mark";
		GameObject ramp = body("ramp", 0, 40, 3, null);
		ramp.AddComponent<AudioSource>();
		rampScript cannon = ramp.AddComponent<rampScript>();
		cannon.rocket = rocketObject;
		cannon.powerBar = powerBar;
		cannon.fireSound = clip("fire");
		place(new GameObject("rampCameraSpot"), 0, 30);
		GameObject blackHole = place(new GameObject("blackHole"), 0, 55);
		blackHole.AddComponent<blackHoleScript>().rotationSpeed = 20;
		foreach (string system in new[] { "fireSystem", "iceSystem" }) child(system, blackHole).AddComponent<ParticleSystem>().enableEmission = false;

		//the earth, a planet, an obstacle meteor, a gold star, wormholes, a probe and a star system
		GameObject earth = body("earth1", 0, -40, 5, null);
		earth.AddComponent<Rigidbody>();
		earth.AddComponent<Light>().range = 2;
		earth.AddComponent<AudioSource>();
		earthScript earthLogic = earth.AddComponent<earthScript>();
		earthLogic.apocalypseSound = clip("apocalypse");
		earthLogic.apocalypseSound2 = clip("apocalypse2");
		earthLogic.apocalypseEffect = prefab("apocalypseEffect");
		// Components added after prefab() still belong to the template; Engine.instantiate copies
		// them into each clone and calls Awake on it.
		earthLogic.apocalypseEffect.AddComponent<Light>().range = 1;
		earthLogic.apocalypseEffect.AddComponent<apocalypseEffectScript>();
		field(earth, "gravityField", 20);
		// The earth gets two trigger spheres, gravity at radius 20 and the camera switch at 30;
		// the switch's script points back at the earth.
		earthLogic.cameraColider = field(earth, "cameraSwitch", 30);
		earthLogic.cameraColider.AddComponent<cameraSwitchScript>().earth = earth;
		GameObject planet = body("planet", -30, -10, 4, null);
		planet.AddComponent<Rigidbody>();
		planet.AddComponent<planetScript>();
		field(planet, "gravityField", 12);
		GameObject meteor = body("meteor", 30, -10, 1.5F, "deadly");
		meteor.AddComponent<Rigidbody>();
		meteor.AddComponent<meteorScript>().earth = earth;
		GameObject star = body("goldStar", 0, -10, 2, null);
		// The star is a trigger collider on a kinematic body, so the frame loop never moves it.
		star.GetComponent<Collider>().isTrigger = true;
		star.AddComponent<Rigidbody>().isKinematic = true;
		star.AddComponent<goldStarScript>().starCollectEffect = prefab("starCollectEffect");
		GameObject wormHole1 = body("wormHole1", 40, 20, 3, null), wormHole2 = body("wormHole2", -40, -30, 3, null);
		foreach (GameObject hole in new[] { wormHole1, wormHole2 })
		{
			hole.GetComponent<Collider>().isTrigger = true;
			hole.AddComponent<AudioSource>();
			wormHoleScript wormHole = hole.AddComponent<wormHoleScript>();
			wormHole.pairHole = hole == wormHole1 ? wormHole2 : wormHole1;
			wormHole.teleportSound = clip("teleport");
		}
		GameObject probeParent = place(new GameObject("probeParent"), 25, -30);
		GameObject probe = body("probe", 0, 0, 1, "probe");
		// body() first sets the probe's own world position; then the parent is set and the local
		// position zeroed, so the probe ends at the parent's (25, 0, -30).
		probe.transform.parent = probeParent.transform;
		probe.transform.localPosition = Vector3.zero;
		probe.AddComponent<Rigidbody>();
		probeScript probeLogic = probe.AddComponent<probeScript>();
		probeLogic.light1 = child("light1", probe);
		probeLogic.light1.AddComponent<Light>();
		probeLogic.light2 = child("light2", probe);
		probeLogic.light2.AddComponent<Light>();
		probeLogic.probeBoomSound = clip("probeBoom");
		probeLogic.probeBoomEffect = prefab("probeBoomEffect");
		// As with the apocalypse effect, the probe's blast template gets its light and script
		// after prefab(), so each clone carries them.
		probeLogic.probeBoomEffect.AddComponent<Light>().intensity = 8;
		probeLogic.probeBoomEffect.AddComponent<probeBoomScript>();
		starSystemScript starSystem = place(new GameObject("starSystem"), -60, 60).AddComponent<starSystemScript>();
		starSystem.star = prefab("star");
		starSystem.starsNumber = 5;
		place(new GameObject("borderRight"), 100, 0);
		place(new GameObject("borderLeft"), -100, 0);
		place(new GameObject("borderTop"), 0, 100);
		place(new GameObject("borderBottom"), 0, -100);
		camera(140);
	}

	//what every scene but the intro holds: the click player and the menu's buttons (in a level some are pause items)
	static void hud(string starTag, string soundTag)
	{
		new GameObject("clickAudioPlayer").AddComponent<AudioSource>();
		texture("GUImainMenu", 0, 0, null);
		// Only the star and the two sound buttons take the caller's tags; null leaves them
		// Untagged, as in the menu.
		texture("GUIstar", 0.5F, 0.6F, starTag);
		texture("GUIsound", 1, 0, soundTag);
		texture("GUImusic", 1, 0, soundTag);
		texture("GUIexit", 0, 0, null);
		texture("GUImoreGames", 0, 0, null);
		texture("GUImoreGamesText", 0, 0, null);
	}

	//the main camera over the scene's middle, looking down with the screen's top to +z
	static void camera(float height)
	{
		// The MainCamera tag is what Camera.main looks for.
		GameObject main = new GameObject("Main Camera") { tag = "MainCamera" };
		main.transform.position = new Vector3(0, height, 0);
		// Turning 90 degrees about x points forward from +z to -y and up to +z; with a 60 degree
		// field the view reaches tan 30 times the height each way from the centre: 57.7 units at
		// 100 and 80.8 at 140.
		main.transform.rotation = Quaternion.Euler(90, 0, 0);
		main.AddComponent<Camera>();
		main.AddComponent<AudioSource>();
		// The music player is a template kept off the scene list and tagged "ostPlayer";
		// cameraScript holds the reference.
		GameObject ostPlayer = prefab("ostPlayer");
		ostPlayer.tag = "ostPlayer";
		ostPlayer.AddComponent<AudioSource>();
		ostPlayer.AddComponent<ostScript>();
		main.AddComponent<cameraScript>().ostPlayer = ostPlayer;
	}

	static GameObject gui(string name, float x, float y, string tag)
	{
		GameObject o = new GameObject(name) { tag = tag ?? "Untagged" };
		// x and y are viewport fractions: (0, 0) is the bottom-left corner and (1, 0) the
		// bottom-right, since GUITexture.screenRect multiplies them by the screen size.
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static GameObject texture(string name, float x, float y, string tag)
	{
		GameObject o = gui(name, x, y, tag);
		o.AddComponent<GUITexture>();
		o.AddComponent<GUItextureScript>();
		return o;
	}

	//a text item, hidden until its menu opens
	static GameObject text(string name, float x, float y, string content, string tag)
	{
		GameObject o = gui(name, x, y, tag);
		GUIText guiText = o.AddComponent<GUIText>();
		guiText.text = content;
		guiText.enabled = false;
		o.AddComponent<GUIscript>();
		return o;
	}

	static GameObject place(GameObject o, float x, float z)
	{
		// The world lies on y = 0; under the camera's turn, z runs toward the top of the screen.
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	//a round body with its renderer and sphere collider
	static GameObject body(string name, float x, float z, float radius, string tag)
	{
		GameObject o = place(new GameObject(name) { tag = tag ?? "Untagged" }, x, z);
		o.AddComponent<Renderer>();
		o.AddComponent<SphereCollider>().radius = radius;
		return o;
	}

	static GameObject child(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	//a body's gravity field or camera switch: a visible trigger sphere around it
	static GameObject field(GameObject parent, string name, float radius)
	{
		GameObject o = child(name, parent);
		o.AddComponent<Renderer>();
		SphereCollider sphere = o.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = true;
		return o;
	}

	static GameObject prefab(string name)
	{
		GameObject o = new GameObject(name);
		o.AddComponent<Renderer>();
		// MakePrefab takes the object, and any children it has at that moment, off Engine.objects,
		// which keeps it out of the frame loop and Physics queries; it serves only as a template
		// for Engine.instantiate.
		Engine.MakePrefab(o);
		return o;
	}

	static AudioClip clip(string name) { return new AudioClip { name = name }; }
}
