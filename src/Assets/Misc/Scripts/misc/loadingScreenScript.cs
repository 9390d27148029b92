using UnityEngine;

[System.Serializable]
public class loadingScreenScript : MonoBehaviour
{
	public void Start()
	{
		// Keeps this object alive across scene loads instead of destroying it with its scene.
		Object.DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	public void Update()
	{
	}
}
