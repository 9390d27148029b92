using UnityEngine;

[System.Serializable]
public class menuScript : MonoBehaviour
{
	public GameObject loadingScreen;
	private Vector2 touchCoordinates;
	private bool tapping;

	// Use this for initialization
	public void Start()
	{
		bool prevLevel = getPrevLevelCompleted(gameObject.name);
		int currentLevelNumber = getCurrentLevelNumber(gameObject.name);
		if (currentLevelNumber > PlayerPrefs.GetInt("lastLevelNumber")) PlayerPrefs.SetInt("lastLevelNumber", currentLevelNumber); //the game's last level
		if (currentLevelNumber == 11) currentLevelNumber++;
		Texture earthTexture = (Texture)Resources.Load("earth" + currentLevelNumber % 11 + "Bump");
		gameObject.renderer.material.SetTexture("_BumpMap", earthTexture);

		if (prevLevel == false)
		{
			gameObject.renderer.material.SetTexture("_MainTex", null);
		}

		else
		{
			Texture earthTexture2 = (Texture)Resources.Load("earth" + currentLevelNumber % 11);
			gameObject.renderer.material.SetTexture("_MainTex", earthTexture2);
		}

		rigidbody.AddTorque(new Vector3(0, 1, 0));
	}

	// Update is called once per frame
	public void Update()
	{
		//Check if the game is on an Android device
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.touchCount > 0)
			{
				RaycastHit hit = new RaycastHit();
				Ray ray;
				Vector3 touchPosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0); //coordinates of the touch
				ray = Camera.main.ScreenPointToRay(touchPosition); //shoots a ray from the screen coordinates of the touch position to the game world

				if (Physics.Raycast(ray, out hit, Mathf.Infinity)) //infinity for the ray means, that the touch is not limited to distance
					if (hit.collider.gameObject == gameObject)
					{
						if (Input.GetTouch(0).phase == TouchPhase.Began)
						{
							tapping = true;
							touchCoordinates = Input.GetTouch(0).position;
						}

						if (Input.GetTouch(0).phase == TouchPhase.Moved)
						{
							if (Vector2.Distance(touchCoordinates, Input.GetTouch(0).position) > 10) tapping = false;
							touchCoordinates = Input.GetTouch(0).position;
						}

						if (Input.GetTouch(0).phase == TouchPhase.Canceled) tapping = false;

						if (Input.GetTouch(0).phase == TouchPhase.Ended && tapping && getPrevLevelCompleted(gameObject.name))//levels open to locked levels
						{
							tapping = false;
							loadingScreen.guiTexture.enabled = true;
							PlayerPrefs.SetInt("lastPlayedLevel", getCurrentLevelNumber(gameObject.name));
							PlayerPrefs.Save();
							Application.LoadLevel(gameObject.name);
						}
					}
			}
		}
	}

	public void OnMouseDown()
	{
		//If the game is on a non-mobile device, simple mouse input is handled
		if (getPrevLevelCompleted(gameObject.name))
		{
			loadingScreen.guiTexture.enabled = true;
			Application.LoadLevel(gameObject.name);
		}
	}

	public bool getPrevLevelCompleted(string currentLevel)
	{
		int length = currentLevel.Length;
		int currentLevelNumber = int.Parse(currentLevel.Substring(5, length - 5));
		currentLevelNumber--;

		if (currentLevel == "level1" || PlayerPrefs.GetInt("level" + currentLevelNumber) > 0)
		{
			return true;
		}

		else
		{
			return false;
		}
	}

	public int getCurrentLevelNumber(string currentLevel)
	{
		int length = currentLevel.Length;
		return int.Parse(currentLevel.Substring(5, length - 5));
	}
}
