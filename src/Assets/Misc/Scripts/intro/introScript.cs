using UnityEngine;

[System.Serializable]
public class introScript : MonoBehaviour
{
	private float t;

	// Use this for initialization
	public void Start()
	{
		//Resizing the texture to fit any resolution
		float screenHorUnit = Screen.width / 100; //First get the horizontal relative unit of the screen

		if (Mathf.Max(Screen.width, Screen.height) < 512)
		{
			Rect inset = gameObject.guiTexture.pixelInset;
			inset.width = 95 * screenHorUnit; //then multiply it with the texture size percentage, so it will stay the same on every resolution
			inset.height = 95 * screenHorUnit;
			inset.x = -0.5F * inset.width;
			inset.y = -0.5F * inset.width;
			gameObject.guiTexture.pixelInset = inset;
		}
	}

	// Update is called once per frame
	public void Update()
	{
		FadeOut();
		if (Time.time > 6) t = t + 1 * Time.deltaTime;

		if (t >= 1) GameObject.Find("splash").SendMessage("fadeIn");
	}

	public void FadeOut()
	{
		float alpha = Mathf.Lerp(1, 0, t);
		Color newColor = gameObject.guiTexture.color;
		newColor.a = alpha;
		gameObject.guiTexture.color = newColor;
	}
}
