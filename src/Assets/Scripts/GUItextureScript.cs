/*
 * Lays out and runs a set of on-screen GUITexture buttons, with one instance of this script per
 * button, and picks the behaviour from the GameObject's name (or from its tag for tutorial
 * images). Start sizes each button's pixel inset from the screen width through the four inset
 * setters. It also loads starting textures from PlayerPrefs and shows or hides the button
 * depending on whether the loaded scene is "menu". On Android, Update hit-tests the first touch
 * when it ends and runs the action matching this button's name, such as reloading, pausing into
 * the menu, toggling settings, advancing a level or paging a tutorial. OnMouseDown handles clicks
 * for the menu and more-games buttons only.
 */
using UnityEngine;

[System.Serializable]
public class GUItextureScript : MonoBehaviour {
	/// <summary>
	/// Found by name in Start and used by every click sound below through
	/// GetComponent&lt;AudioSource&gt;, so any scene using these buttons needs an object named
	/// clickAudioPlayer carrying an AudioSource.
	/// </summary>
	private GameObject clickSoundPlayer;
	/// <summary>
	/// Read and flipped only by the GUIresume branch of Update: "shoot" goes with the eye texture,
	/// "look" with the resume texture, and each flip also sends the new mode to ramp.
	/// </summary>
	private string mode="shoot";
	public void Start() {
		clickSoundPlayer = GameObject.Find("clickAudioPlayer");
		// Screen.width / 100 is integer division done before the float conversion, so fractions
		// are dropped: an 854-pixel-wide screen gives 8, not 8.54, and a 15-unit button is then
		// 120 pixels wide.
		float screenHorUnit = Screen.width/100;
		if(gameObject.name == "GUIreload") {
				gameObject.guiTexture.enabled = false;
				// Width is always set first because height, x and y below are read back from the
				// new width, which keeps the button square. With width 120, x and y both become
				// -144, which puts the button 1.2 widths below and left of its transform position.
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float xpos = -1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float ypos = -1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetY(ypos);
		}
		
		if(gameObject.name == "GUIresume") {
			// Starts on the eye texture to match mode's initial value "shoot", so the first tap
			// switches to look and shows the resume texture.
			guiTexture.texture = (Texture) Resources.Load("eye");
				gameObject.guiTexture.enabled = true;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float xpos = -1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float ypos = -1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetY(ypos);
		}
		
		if(gameObject.name == "GUImenu") {
				gameObject.guiTexture.enabled = true;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				// A positive x offset of 0.2 widths places this button right of its anchor, while
				// the -1.2 width y offset still puts it below.
				float xpos = 0.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float ypos = -1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetY(ypos);
		}

		
		
		if(gameObject.name == "GUIcamera") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float xpos = 0.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float ypos = 0.2f*gameObject.guiTexture.pixelInset.width;
				setInsetY(ypos);
		}

		if(gameObject.name == "GUImainMenu"){
				gameObject.guiTexture.enabled = false;
				// The main menu backdrop takes the full screen size; its x and y are left as set
				// on the object.
				int wi = Screen.width;
				setInsetWidth(wi);
				int he = Screen.height;
				setInsetHeight(he);
		}
		
		if(gameObject.name == "GUIEndLevelMenu"){
				gameObject.guiTexture.enabled = false;
				float wi = screenHorUnit*15;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				// Shifting x by half the width centres the button horizontally on its transform
				// position; y is not touched here.
				float xpos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
		}
		if(gameObject.name == "GUIEndLevelNext"){
			gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
		}
		if(gameObject.name == "GUIEndLevelReload"){
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
		}
		
		if(gameObject.name == "GUIstar"){
			gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				// Hidden by default and only re-enabled when the loaded scene is "menu";
				// setStarType changes its texture but not its visibility.
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
		}
		if(gameObject.tag == "tutorialImage" || gameObject.tag == "forcedTutorial"){
			// Tutorial images span 100 width units, which is the screen width minus the remainder
			// dropped by integer division. They are square and centred on both axes by the
			// half-width offsets.
			float wi = 100*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				float ypos = -0.5f*gameObject.guiTexture.pixelInset.width;
				setInsetY(ypos);
		}
		if(gameObject.name=="GUIsound") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -1*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				// An unset "sounds" key reads as 0, so a fresh install shows the OFF texture until
				// the button is first tapped.
				if(PlayerPrefs.GetInt("sounds")==1)
					guiTexture.texture = (Texture) Resources.Load("soundON");
				else
					guiTexture.texture = (Texture) Resources.Load("soundOFF");
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
				else
					gameObject.guiTexture.enabled = false;
		}
		if(gameObject.name=="GUImusic") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = -2.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				if(PlayerPrefs.GetInt("music")==1)
					guiTexture.texture = (Texture) Resources.Load("musicON");
				else
					guiTexture.texture = (Texture) Resources.Load("musicOFF");
				// Visible only in the menu scene; in the menu it also starts the main camera's
				// music as soon as this button initialises.
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
				else
					gameObject.guiTexture.enabled = false;
				if(Application.loadedLevelName=="menu")
					Camera.main.SendMessage("playMusic");
		}
		// No x or y is set, so this button keeps whatever inset position the object already had,
		// with only its size changed.
		if(gameObject.name=="GUIexit") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
				else
					gameObject.guiTexture.enabled = false;
		}
		if(gameObject.name=="GUImoreGames") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = 1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
				else
					gameObject.guiTexture.enabled = false;
		}
		if(gameObject.name=="GUImoreGamesText") {
				gameObject.guiTexture.enabled = false;
				float wi = 15*screenHorUnit;
				setInsetWidth(wi);
				float he = gameObject.guiTexture.pixelInset.width;
				setInsetHeight(he);
				float xpos = 1.2f*gameObject.guiTexture.pixelInset.width;
				setInsetX(xpos);
				// The y offset equals the height, which after the square layout is also the width,
				// so the text sits one button-height above the x-offset GUImoreGames button.
				float ypos = 1*gameObject.guiTexture.pixelInset.height;
				setInsetY(ypos);
				if(Application.loadedLevelName=="menu")
					gameObject.guiTexture.enabled = true;
				else
					gameObject.guiTexture.enabled = false;
		}
	}
	
	private void setInsetWidth(float value) {
		// pixelInset returns a Rect struct copy, so each setter edits the copy and writes it back;
		// assigning to a field of the property directly would not compile.
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.width = value;
		gameObject.guiTexture.pixelInset = inset;
	}
	
	private void setInsetHeight(float value) {
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.height = value;
		gameObject.guiTexture.pixelInset = inset;
	}
	
	private void setInsetX(float value) {
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.x = value;
		gameObject.guiTexture.pixelInset = inset;
	}
	
	private void setInsetY(float value) {
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.y = value;
		gameObject.guiTexture.pixelInset = inset;
	}
	
	/// <summary>
	/// Mouse path for the same menu action Update runs on touch. Component.name is the GameObject's
	/// name, so guiTexture.name matches the names tested in Start.
	/// </summary>
	public void OnMouseDown() {
		if(guiTexture.name == "GUImenu") {
			AdvertisementHandler.HideAds();
			clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
			// Setting timeScale to 0 pauses time-scaled play, and the reload and resume branches
			// in Update ignore touches while it is 0.
			Time.timeScale = 0;
			gameObject.guiTexture.enabled = false;
			GameObject.Find("GUImainMenu").guiTexture.enabled = true;
			GameObject[] menuItems = GameObject.FindGameObjectsWithTag("textMenuItem");
			for (int i = 0; i < menuItems.Length; i ++) {
				GameObject menuItem = menuItems[i];
				menuItem.guiElement.enabled = true;
			}
		}
		if(guiTexture.name == "GUImoreGames") {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Galrarex");
		}
	}
	public void Update() {
		// The whole touch path runs only on Android and only while this button is visible, so
		// hidden buttons never react. Each branch below reads only touch 0 in its Ended phase.
		if(Application.platform == RuntimePlatform.Android && gameObject.guiTexture.enabled == true) {
			// Each branch is a chain of nested ifs without braces. The Time.timeScale != 0 test on
			// reload and resume makes them inactive while the menu pause is on.
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIreload")
				if(Time.timeScale != 0)
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						Application.LoadLevel(Application.loadedLevelName);
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIresume")
					if(Time.timeScale != 0)
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						// ramp is looked up on every tap, and the mode string decides which
						// texture and changeMode argument to use next.
						GameObject ramp = GameObject.Find("ramp");
						if(mode=="look"){
							mode = "shoot";
							guiTexture.texture = (Texture) Resources.Load("eye");
							ramp.SendMessage("changeMode","shoot");
						}
						else if(mode=="shoot"){
							mode = "look";
							guiTexture.texture = (Texture) Resources.Load("resume");
							ramp.SendMessage("changeMode","look");
						}
					}
					// Unlike reload and resume, this branch has no timeScale check.
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUImenu")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						AdvertisementHandler.HideAds();
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						Time.timeScale = 0;
						gameObject.guiTexture.enabled = false;
						GameObject.Find("GUImainMenu").guiTexture.enabled = true;
						GameObject[] menuItems = GameObject.FindGameObjectsWithTag("textMenuItem");
						for (int i = 0; i < menuItems.Length; i ++) {
							GameObject menuItem = menuItems[i];
							menuItem.guiElement.enabled = true;
						}
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIcamera")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						GameObject.Find("ramp").SendMessage("toggleFreeCamera");
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIEndLevelMenu")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						AdvertisementHandler.HideAds();
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						// Every object tagged "mark" is destroyed before the scene load, here and
						// in GUIEndLevelNext.
						GameObject[] marks = GameObject.FindGameObjectsWithTag("mark");
						for (int i = 0; i < marks.Length; i ++) {
							GameObject mark = marks[i];
							Destroy(mark);
						}
						Application.LoadLevel("menu");
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIEndLevelReload")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						Application.LoadLevel(Application.loadedLevelName);
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIEndLevelNext")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) { //+1 to level number
  						// Assumes the scene name is a five-character prefix followed by digits:
  						// "level12" gives Substring(5, 2) = "12", so nextLevel is "level13". A
  						// name without digits after the fifth character makes int.Parse throw
  						// before anything else in this branch runs.
  						string lastLevel = Application.loadedLevelName;
						int strL = lastLevel.Length;
  						int lastLevelNumber = int.Parse(lastLevel.Substring(5,strL-5));
  						lastLevelNumber = lastLevelNumber+1;
  						string nextLevel = "level"+lastLevelNumber;
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						GameObject[] marks = GameObject.FindGameObjectsWithTag("mark");
						for (int i = 0; i < marks.Length; i ++) {
							GameObject mark = marks[i];
							Destroy(mark);
						}
						// The saved value is the incremented number, so lastPlayedLevel points to
						// the level about to load, not the one just finished.
						PlayerPrefs.SetInt("lastPlayedLevel", lastLevelNumber);
						PlayerPrefs.Save();
						Application.LoadLevel(nextLevel);		
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "tutorialImage")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						gameObject.GetComponent<tutorialImagesScript>().nextTutorial();
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIsound")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						// (value + 1) % 2 flips between 0 and 1: 0 becomes 1 and 1 becomes 0, and
						// an unset key counts as 0, so the first tap turns sound on.
						PlayerPrefs.SetInt("sounds",(PlayerPrefs.GetInt("sounds")+1)%2);
						PlayerPrefs.Save();
						// The 0 or 1 setting is used directly as the listener volume. The click
						// plays only when sound turns on, after the volume is back to 1.
						AudioListener.volume = PlayerPrefs.GetInt("sounds");
						if(PlayerPrefs.GetInt("sounds")==1) {
							guiTexture.texture = (Texture) Resources.Load("soundON");
							clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						}
						else
							guiTexture.texture = (Texture) Resources.Load("soundOFF");
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUImusic")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						// The new value is saved before playMusic is sent. Outside the menu the
						// message goes to the object tagged ostPlayer, and in the menu scene to
						// the main camera.
						PlayerPrefs.SetInt("music",(PlayerPrefs.GetInt("music")+1)%2);
						PlayerPrefs.Save();
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						if(Application.loadedLevelName!="menu")
							GameObject.FindGameObjectWithTag("ostPlayer").SendMessage("playMusic");
						else
							Camera.main.SendMessage("playMusic");
						if(PlayerPrefs.GetInt("music")==1)
							guiTexture.texture = (Texture) Resources.Load("musicON");
						else
							guiTexture.texture = (Texture) Resources.Load("musicOFF");
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "GUIexit")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						// Saves preferences explicitly before calling Application.Quit.
						PlayerPrefs.Save();
						Application.Quit();
					}
					if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && guiTexture.name == "forcedTutorial")
					if(guiTexture.HitTest(Input.GetTouch(0).position)) {
						clickSoundPlayer.GetComponent<AudioSource>().audio.Play();
						// Compares the current texture with the loaded assets to step from
						// tutorial1 to tutorial2, tutorial3 and tutorial4. Any other texture,
						// including tutorial4, falls through to the closing branch.
						if(guiTexture.texture == Resources.Load("tutorial1"))
							guiTexture.texture = (Texture) Resources.Load("tutorial2");
						else if(guiTexture.texture == Resources.Load("tutorial2"))
							guiTexture.texture = (Texture) Resources.Load("tutorial3");
						else if(guiTexture.texture == Resources.Load("tutorial3"))
							guiTexture.texture = (Texture) Resources.Load("tutorial4");
						else {
							// Closing the forced tutorial shows ads, sets timeScale back to 1 and
							// hides both the main menu backdrop and the forcedTutorial object
							// found by name.
							AdvertisementHandler.ShowAds();
							Time.timeScale = 1;
							GameObject.Find("GUImainMenu").guiTexture.enabled = false;
							GameObject.Find("forcedTutorial").guiTexture.enabled = false;
						}
					}
					
		}
	}
	
	/// <summary>
	/// Maps 0, 1 and 2 to the noStar, silverStar and goldStar textures; any other value leaves the
	/// current texture unchanged.
	/// </summary>
	public void setStarType(int stars) {
		if(stars==0)
			guiTexture.texture = (Texture) Resources.Load("noStar");
		if(stars==1)
			guiTexture.texture = (Texture) Resources.Load("silverStar");
		if(stars==2)
			guiTexture.texture = (Texture) Resources.Load("goldStar");
	}
}
