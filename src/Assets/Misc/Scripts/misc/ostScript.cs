/*
 * Keeps the music object alive across scene loads and plays or pauses its AudioSource by the
 * "music" preference.
 */
using UnityEngine;

[System.Serializable]
public class ostScript : MonoBehaviour
{
	public void Start()
	{
		Object.DontDestroyOnLoad(gameObject);
		playMusic();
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
