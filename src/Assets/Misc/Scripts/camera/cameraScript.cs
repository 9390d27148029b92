using UnityEngine;
using System.Collections;

[System.Serializable]
public class cameraScript : MonoBehaviour
{
	public GameObject ostPlayer;
	private bool freeCamera; //camera moved by the player
	private bool follow; //camera follows its target after launch
	private bool lookSwitch; //camera may turn to its look target
	private bool rotationLocked; //camera holds still once the earth is destroyed
	private Transform followTarget; //the rocket, or the earth while a deadly object is near it
	private Transform lookTarget;

	public void Awake()
	{
		if (PlayerPrefs.GetInt("alreadyRan") == 0)
		{
			PlayerPrefs.SetInt("alreadyRan", 1);
			PlayerPrefs.SetInt("sounds", 1);
			PlayerPrefs.SetInt("music", 1);
		}

		if (Application.loadedLevelName != "menu" && GameObject.FindGameObjectWithTag("ostPlayer") == null) Object.Instantiate(ostPlayer, transform.position, transform.rotation);
	}

	// Use this for initialization
	public void Start()
	{
		//Destroy the loading screen (or the music player in the menu)
		if (Application.loadedLevelName != "menu") Object.Destroy(GameObject.Find("loadingScreen"), 0.5F);
		else Object.Destroy(GameObject.FindGameObjectWithTag("ostPlayer"));

		AudioListener.volume = PlayerPrefs.GetInt("sounds");

		if (Application.loadedLevelName == "menu")
		{
			if (PlayerPrefs.GetInt("music") == 1) ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Play();
			else ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Stop();
		}

		if (Application.loadedLevelName != "menu") StartCoroutine(overview());

		if (Application.loadedLevelName == "level1")
		{
			AdvertisementHandler.HideAds();
			Time.timeScale = 0;
			GameObject.Find("forcedTutorial").guiTexture.texture = (Texture)Resources.Load("tutorial1");
			GameObject.Find("GUImainMenu").guiTexture.enabled = true;
			GameObject.Find("forcedTutorial").guiTexture.enabled = true;
		}

		if (Application.loadedLevelName == "level8")
		{
			AdvertisementHandler.HideAds();
			Time.timeScale = 0;
			GameObject.Find("forcedTutorial").guiTexture.texture = (Texture)Resources.Load("tutorial6");
			GameObject.Find("GUImainMenu").guiTexture.enabled = true;
			GameObject.Find("forcedTutorial").guiTexture.enabled = true;
		}

		if (Application.loadedLevelName == "level9")
		{
			AdvertisementHandler.HideAds();
			Time.timeScale = 0;
			GameObject.Find("forcedTutorial").guiTexture.texture = (Texture)Resources.Load("tutorial5");
			GameObject.Find("GUImainMenu").guiTexture.enabled = true;
			GameObject.Find("forcedTutorial").guiTexture.enabled = true;
		}

		if (Application.loadedLevelName == "level15")
		{
			AdvertisementHandler.HideAds();
			Time.timeScale = 0;
			GameObject.Find("forcedTutorial").guiTexture.texture = (Texture)Resources.Load("tutorial7");
			GameObject.Find("GUImainMenu").guiTexture.enabled = true;
			GameObject.Find("forcedTutorial").guiTexture.enabled = true;
		}
	}

	//Level overview, then the ramp is ready and the camera moves over it
	public IEnumerator overview()
	{
		yield return new WaitForSeconds(2);
		GameObject.Find("ramp").SendMessage("changeReadyToLaunch", true);
	}

	// Update is called once per frame
	public void Update()
	{
		if (!follow || freeCamera || rotationLocked || !followTarget) return;

		//keep the height, move over the target and look at the look target
		transform.position = new Vector3(followTarget.position.x, transform.position.y, followTarget.position.z);
		if (lookSwitch && lookTarget) transform.LookAt(lookTarget, Vector3.forward);
	}

	public void setFreeCamera(bool free)
	{
		freeCamera = free;
	}

	public void followRocket(bool follow)
	{
		this.follow = follow;
		if (follow) followTarget = lookTarget = GameObject.Find("rocket").transform;
	}

	public void changeLookSwitch(bool lookSwitch)
	{
		this.lookSwitch = lookSwitch;
	}

	public void changeLookTarget(Transform target)
	{
		lookTarget = target;
	}

	public void earthReachedSwitchChange(Transform target)
	{
		followTarget = target;
	}

	public void lockCameraRotation(bool locked)
	{
		rotationLocked = locked;
	}

	public void playMusic()
	{
		if (PlayerPrefs.GetInt("music") == 1) ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Play();
        else ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Pause();
	}
}
