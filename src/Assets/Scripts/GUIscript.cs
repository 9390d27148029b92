/*
 * Drives one on-screen GUIText element of a Unity scene, choosing its role by the element's object
 * name: resume, level select, camera mode, tutorial open and close, an fps counter, or the level
 * number label. On Android, Update watches for a touch that ends over the element, plays the
 * shared click sound, and then shows or hides other GUI objects found by name or tag, changes time
 * scale or loads the menu scene. The camera-mode and fps roles also keep state through PlayerPrefs
 * and per-frame counters. The remaining public methods are entry points for other code: one sets
 * the level label, and two switch the HUD to the level-complete or level-failed screen. Start must
 * run before a tap is handled, because it caches the click sound player that every touch branch
 * uses.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIscript : MonoBehaviour
{
    /// <summary>
    /// Frames counted since the last fps sample; reset to zero at each sample.
    /// </summary>
    public int frameCount;

    /// <summary>
    /// Value of Time.time after which the next fps sample is taken.
    /// </summary>
    public float nextUpdate;

    /// <summary>
    /// The default is four fps samples per second, though a value serialized on the component can
    /// replace it.
    /// </summary>
    public GUIscript()
    {
        this.updateRate = 4f;
    }

    public virtual void Start()
    {
        // Cached once here and reused by each touch branch to play the click sound.
        this.clickSoundPlayer = GameObject.Find("clickAudioPlayer");
        if (this.guiText.name == "GUITextCameraMode")
        {
            // GetInt returns 0 when the key is missing, so a fresh install shows cinematic; values
            // other than 0 or 1 leave the text unchanged.
            int cameraMode = PlayerPrefs.GetInt("freeCamera");
            if (cameraMode == 0)
            {
                this.guiText.text = "Camera: cinematic";
            }
            if (cameraMode == 1)
            {
                this.guiText.text = "Camera: free";
            }
        }
    }

    public virtual void Update()
    {
        // Taps are ignored while this element is hidden, but the fps counter below still runs
        // every frame.
        if (this.gameObject.guiText.enabled == true)
        {
            if ((this.guiText.name == "GUITextResume") && (Application.platform == RuntimePlatform.Android))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // A tap counts only when the first touch is released over this element, so
                        // dragging off before lifting cancels it.
                        if (this.guiText.HitTest(Input.GetTouch(0).position))
                        {
                            AdvertisementHandler.ShowAds();
                            ((AudioSource)this.clickSoundPlayer.GetComponent(typeof(AudioSource))).audio.Play();
                            // The main menu backdrop and text items are hidden and the pause
                            // button is shown again, with time scale restored to normal so
                            // gameplay resumes.
                            GameObject.Find("GUImainMenu").guiTexture.enabled = false;
                            int i = 0;
                            GameObject[] menuItems = GameObject.FindGameObjectsWithTag("textMenuItem");
                            for (int count = menuItems.Length; i < count; i++)
                            {
                                menuItems[i].guiElement.enabled = false;
                            }
                            GameObject.Find("GUImenu").guiTexture.enabled = true;
                            Time.timeScale = 1;
                        }
                    }
                }
            }
            if ((this.guiText.name == "GUITextSelectlevel") && (Application.platform == RuntimePlatform.Android))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (this.guiText.HitTest(Input.GetTouch(0).position))
                        {
                            AdvertisementHandler.DisableAds();
                            ((AudioSource)this.clickSoundPlayer.GetComponent(typeof(AudioSource))).audio.Play();
                            int i = 0;
                            // Objects tagged "mark" are destroyed before the scene change.
                            GameObject[] marks = GameObject.FindGameObjectsWithTag("mark");
                            for (int count = marks.Length; i < count; i++)
                            {
                                UnityEngine.Object.Destroy(marks[i]);
                            }
                            // Time scale is global and survives a scene load, so it is reset
                            // before loading the menu.
                            Time.timeScale = 1;
                            Application.LoadLevel("menu");
                        }
                    }
                }
            }
            if ((this.guiText.name == "GUITextCameraMode") && (Application.platform == RuntimePlatform.Android))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (this.guiText.HitTest(Input.GetTouch(0).position))
                        {
                            ((AudioSource)this.clickSoundPlayer.GetComponent(typeof(AudioSource))).audio.Play();
                            // The label is set to the opposite of the stored mode; for example, a
                            // stored 0 shows "Camera: free". The actual switch is left to the
                            // "ramp" object's toggleFreeCameraGlobal handler.
                            int cameraMode = PlayerPrefs.GetInt("freeCamera");
                            if (cameraMode == 0)
                            {
                                this.guiText.text = "Camera: free";
                            }
                            if (cameraMode == 1)
                            {
                                this.guiText.text = "Camera: cinematic";
                            }
                            GameObject.Find("ramp").SendMessage("toggleFreeCameraGlobal");
                        }
                    }
                }
            }
            if ((this.guiText.name == "GUITextTutorial") && (Application.platform == RuntimePlatform.Android))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (this.guiText.HitTest(Input.GetTouch(0).position))
                        {
                            ((AudioSource)this.clickSoundPlayer.GetComponent(typeof(AudioSource))).audio.Play();
                            // Opening the tutorial shows every tutorialImage element and hides the
                            // text menu items; the close branch below does the reverse in the
                            // opposite order.
                            int imageIndex = 0;
                            GameObject[] tutorialImages = GameObject.FindGameObjectsWithTag("tutorialImage");
                            for (int imageCount = tutorialImages.Length; imageIndex < imageCount; imageIndex++)
                            {
                                tutorialImages[imageIndex].guiElement.enabled = true;
                            }
                            int itemIndex = 0;
                            GameObject[] menuItems = GameObject.FindGameObjectsWithTag("textMenuItem");
                            for (int itemCount = menuItems.Length; itemIndex < itemCount; itemIndex++)
                            {
                                menuItems[itemIndex].guiElement.enabled = false;
                            }
                        }
                    }
                }
            }
            if ((this.guiText.name == "GUITutorialClose") && (Application.platform == RuntimePlatform.Android))
            {
                if (Input.touchCount > 0)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        if (this.guiText.HitTest(Input.GetTouch(0).position))
                        {
                            ((AudioSource)this.clickSoundPlayer.GetComponent(typeof(AudioSource))).audio.Play();
                            int itemIndex = 0;
                            GameObject[] menuItems = GameObject.FindGameObjectsWithTag("textMenuItem");
                            for (int itemCount = menuItems.Length; itemIndex < itemCount; itemIndex++)
                            {
                                menuItems[itemIndex].guiElement.enabled = true;
                            }
                            int imageIndex = 0;
                            GameObject[] tutorialImages = GameObject.FindGameObjectsWithTag("tutorialImage");
                            for (int imageCount = tutorialImages.Length; imageIndex < imageCount; imageIndex++)
                            {
                                tutorialImages[imageIndex].guiElement.enabled = false;
                            }
                        }
                    }
                }
            }
        }
        if (this.guiText.name == "GUIfps")
        {
            // Frames are counted every frame, and the count is converted to a rate once per
            // interval of 1/updateRate seconds.
            this.frameCount++;
            if (Time.time > this.nextUpdate)
            {
                this.nextUpdate = Time.time + 1f / this.updateRate;
                // With updateRate 4, a sample is taken about every 0.25 s; for example, 15 frames
                // in that interval give 15 × 4 = 60 fps.
                this.fps = this.frameCount * this.updateRate;
                this.frameCount = 0;
            }
            this.guiText.text = null;
        }
    }

    /// <summary>
    /// Expects at least two entries, current and total; for example, [3, 10] shows "Planet 3/10".
    /// It acts only on the level-number label.
    /// </summary>
    public virtual void setCurrentLevelName(int[] levelNumbers)
    {
        if (this.guiText.name == "GUIlevelNumber")
        {
            this.guiText.text = "Planet " + levelNumbers[0] + "/" + levelNumbers[1];
        }
    }

    public virtual void openLevelCompleteMenu()
    {
        AdvertisementHandler.ShowAds();
        // Shows the main menu backdrop and hides the in-game buttons before showing the
        // level-complete elements.
        GameObject.Find("GUImainMenu").guiTexture.enabled = true;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        GameObject.Find("GUIreload").guiTexture.enabled = false;
        GameObject.Find("GUIresume").guiTexture.enabled = false;
        GameObject.Find("GUIcamera").guiTexture.enabled = false;
        int i = 0;
        GameObject[] levelCompleteItems = GameObject.FindGameObjectsWithTag("levelComplete");
        for (int count = levelCompleteItems.Length; i < count; i++)
        {
            // Each tagged object may carry a text, a texture or both, so each component is checked
            // before it is enabled.
            if (levelCompleteItems[i].GetComponent(typeof(GUIText)))
            {
                levelCompleteItems[i].guiText.enabled = true;
            }
            if (levelCompleteItems[i].GetComponent(typeof(GUITexture)))
            {
                levelCompleteItems[i].guiTexture.enabled = true;
            }
            string levelName = Application.loadedLevelName;
            int nameLength = levelName.Length;
            // The scene name must be a five-character prefix followed by digits, or int.Parse
            // throws; for example, "level12" gives 12.
            int levelNumber = int.Parse(levelName.Substring(5, (nameLength - 5)));
            // The Next button is hidden when this level is at or beyond the stored
            // lastLevelNumber; for example, level 7 with a stored 7 hides it. A missing key reads
            // as 0, which always hides it.
            if ((levelNumber >= PlayerPrefs.GetInt("lastLevelNumber")))
            {
                GameObject.Find("GUIEndLevelNext").guiTexture.enabled = false;
            }
        }
    }

    public virtual void openLevelFailedMenu()
    {
        AdvertisementHandler.ShowAds();
        // Uses the same HUD switch as openLevelCompleteMenu, but shows the levelFailed-tagged
        // items and leaves the Next button untouched.
        GameObject.Find("GUImainMenu").guiTexture.enabled = true;
        GameObject.Find("GUImenu").guiTexture.enabled = false;
        GameObject.Find("GUIreload").guiTexture.enabled = false;
        GameObject.Find("GUIresume").guiTexture.enabled = false;
        GameObject.Find("GUIcamera").guiTexture.enabled = false;
        int i = 0;
        GameObject[] levelFailedItems = GameObject.FindGameObjectsWithTag("levelFailed");
        for (int count = levelFailedItems.Length; i < count; i++)
        {
            if (levelFailedItems[i].GetComponent(typeof(GUIText)))
            {
                levelFailedItems[i].guiText.enabled = true;
            }
            if (levelFailedItems[i].GetComponent(typeof(GUITexture)))
            {
                levelFailedItems[i].guiTexture.enabled = true;
            }
        }
    }

    /// <summary>
    /// The last computed frames-per-second value, updated only on the GUIfps element.
    /// </summary>
    public float fps;

    /// <summary>
    /// The number of fps samples per second, which also sets the sampling interval as 1/updateRate.
    /// </summary>
    public float updateRate;

    /// <summary>
    /// The object named "clickAudioPlayer", whose AudioSource plays on every handled tap.
    /// </summary>
    private GameObject clickSoundPlayer;
}
