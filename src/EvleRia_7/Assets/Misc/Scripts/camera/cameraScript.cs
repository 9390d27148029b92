using UnityEngine;

[System.Serializable]
public class cameraScript : MonoBehaviour
{
	public GameObject ostPlayer;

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

	// Update is called once per frame
	public void Update()
	{
	}

	public void playMusic()
	{
		if (PlayerPrefs.GetInt("music") == 1) ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Play();
        else ((AudioSource)gameObject.GetComponent(typeof(AudioSource))).audio.Pause();
	}
}
