/*
 * Sets up the earth for the current level and runs the win sequence when a deadly object hits it.
 * Start picks the textures from the number in the scene name. Gold stars add to the shared star
 * count through incrementStars("collect"). A hit then records the star score, tells the ramp,
 * rocket, camera and GUI, and starts `destroyed`, which drives the destruction animation in
 * Update.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class earthScript : MonoBehaviour
{
	public GameObject apocalypseEffect;
	public GameObject cameraColider;
	public AudioClip apocalypseSound;
	public AudioClip apocalypseSound2;

	private bool failed = false;
	private float destroyed;
	private int stars = 0;
	private bool starCounterLock;

	// Use this for initialization
	public void Start()
	{
		string currentLevel = Application.loadedLevelName; //returns levelX, where X is the current level number
		int length = currentLevel.Length;
		// The scene name must be "level" followed by digits: "level12" becomes 12, and any other
		// name makes int.Parse throw.
		int currentLevelNumber = int.Parse(currentLevel.Substring(5, length - 5));
		GameObject.Find("GUIlevelNumber").SendMessage("setCurrentLevelName", new int[] { getCurrentLevelNumber(currentLevel), PlayerPrefs.GetInt("lastLevelNumber") });

		if (currentLevelNumber == 11) currentLevelNumber++; //No bump or main texture for level 11

		// Textures cycle every 11 levels: level 3 loads "earth3Bump", level 14 loads "earth3", and
		// level 11 (moved to 12) loads "earth1".
		Texture earthTexture = (Texture)Resources.Load("earth" + currentLevelNumber % 11 + "Bump");
		gameObject.renderer.material.SetTexture("_BumpMap", earthTexture);

		Texture earthTexture2 = (Texture)Resources.Load("earth" + currentLevelNumber % 11);
		gameObject.renderer.material.SetTexture("_MainTex", earthTexture2);

		rigidbody.AddTorque(new Vector3(0, 1000000, 0));
	}

	// Update is called once per frame
	public void Update()
	{
		// `destroyed` stays 0 until a hit sets it to 0.001, so the animation only runs after
		// impact. It then grows by 0.1 per second.
		if (destroyed > 0)
		{
			destroyed = destroyed + 0.1F * Time.deltaTime;
			// This per-frame colour step grows with `destroyed`, so the red shift speeds up over
			// time.
			float tempDestroyed = destroyed / 15;
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, destroyed));
			gameObject.renderer.material.SetTextureOffset("_BumpMap", new Vector2(0, destroyed));

			if (transform.Find("postGravityField"))
			{
				float red = transform.Find("postGravityField").renderer.material.color.r + 4 * tempDestroyed;
				Color fieldColor = transform.Find("postGravityField").renderer.material.color;
				fieldColor.r = red;
				transform.Find("postGravityField").renderer.material.color = fieldColor;
				transform.Find("postGravityField").transform.localScale = transform.Find("postGravityField").transform.localScale - new Vector3(destroyed / 4, destroyed / 4, destroyed / 4);

				// The field shrinks by destroyed/4 on each axis every frame and goes past zero. It
				// is removed once its x scale reaches -30.
				if (transform.Find("postGravityField").transform.localScale.x <= -30) Object.Destroy(transform.Find("postGravityField").gameObject);
			}

			if (gameObject.renderer.material.color.r < 1.9F) gameObject.renderer.material.color = gameObject.renderer.material.color + new Color(tempDestroyed, -tempDestroyed, -tempDestroyed);
			// The light range grows by `destroyed` each frame until it is above 12.
			if (((Light)gameObject.GetComponent(typeof(Light))).light.range <= 12) ((Light)gameObject.GetComponent(typeof(Light))).light.range = ((Light)gameObject.GetComponent(typeof(Light))).light.range + destroyed;
		}
	}

	public void incrementStars(string type)
	{
		// With no stars collected, a hit gives 1. With one star collected, a hit gives 2. A
		// "collect" only counts while stars is under 2.
		if (stars < 2 || type == "hit")
		{
			// starCounterLock lets only the first hit count and save a best score.
			if (type == "hit" && starCounterLock == false)
			{
				starCounterLock = true;
				if (stars < 2) stars++;
				if (stars > PlayerPrefs.GetInt(Application.loadedLevelName)) PlayerPrefs.SetInt(Application.loadedLevelName, stars);
			}

			if (type == "collect") stars++;
		}
	}

	public IEnumerator OnCollisionEnter(Collision collision)
	{
		//Earth destroyed by meteor
		if (collision.gameObject.tag == "deadly")
		{
			if (failed == false)
			{
				audio.PlayOneShot(apocalypseSound, 1F);
				audio.PlayOneShot(apocalypseSound2, 1F);
				incrementStars("hit");
				PlayerPrefs.Save();
				GameObject.Find("GUIstar").SendMessage("setStarType", stars);

				Object.Destroy(collision.gameObject);
				ContactPoint contact = collision.contacts[0];
				Object.Instantiate(apocalypseEffect, contact.point, transform.rotation);
				rigidbody.angularDrag = 0.5F;

				destroyed = 0.001F;
				// Renaming the field ends meteor gravity, because meteors only pull toward a
				// trigger named "gravityField". Update then shrinks it under its new name.
				if (transform.Find("gravityField")) transform.Find("gravityField").name = "postGravityField";

				// Removing the switch stops it from moving the camera during the destruction.
				Object.Destroy(transform.Find("cameraSwitch").gameObject);

				GameObject.Find("ramp").SendMessage("setLevelDone");
				GameObject.Find("rocket").SendMessage("winLevel");
				Camera.main.SendMessage("lockCameraRotation", true); //Locks static position, stops camera looking at earth
				Camera.main.SendMessage("changeLookSwitch", false); //Changes default camera look to rocket
				Camera.main.SendMessage("followRocket", false); //Stops camera following the following the rocket and follows the earth
				// Unity runs this IEnumerator collision handler as a coroutine, so the
				// level-complete menu opens 5 seconds later.
				yield return new WaitForSeconds(5);
				GameObject.Find("GUITextLevelCompleteAnchor").SendMessage("openLevelCompleteMenu");
			}
		}
	}

	public int getCurrentLevelNumber(string currentLevel)
	{
		int length = currentLevel.Length;
		return int.Parse(currentLevel.Substring(5, length - 5));
	}

	public void setFailed()
	{
		failed = true;
	}
}
