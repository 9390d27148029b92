/*
 * Sizes a GUI texture to the screen and, once fadeIn has been called, makes it opaque, fades it
 * out over one second after 13 seconds of play, then loads the "menu" scene.
 */
using UnityEngine;

[System.Serializable]public class splashScript : MonoBehaviour{
private float t = 0.0f;
private int fade=0;



public void Start () {

	//set splash image size according to monitior resolution
	float screenHorUnit = Screen.width/100;
	// Screen.width/100 is integer division, so a 1366-pixel screen gives 13 and a width of 1300.
	Rect inset=gameObject.guiTexture.pixelInset;
	inset.width=100*screenHorUnit;
	gameObject.guiTexture.pixelInset=inset;
	inset=gameObject.guiTexture.pixelInset;
	inset.height=1.777f*gameObject.guiTexture.pixelInset.width;
	gameObject.guiTexture.pixelInset=inset;
	inset=gameObject.guiTexture.pixelInset;
	// Half-size negative offsets centre the image on the object's position.
	inset.x=-0.5f*gameObject.guiTexture.pixelInset.width;
	gameObject.guiTexture.pixelInset=inset;
	inset=gameObject.guiTexture.pixelInset;
	inset.y=-0.5f* gameObject.guiTexture.pixelInset.height;
	gameObject.guiTexture.pixelInset=inset;
}


public void Update()
{
//after 13 seconds start fade
if(fade==1)
{
	FadeOut();
	if(Time.time>13)
	{
	t+=Time.deltaTime;
	}
	if(t>=1)
	{
	Application.LoadLevel("menu");
	}
}

Debug.Log(t);
}

//fade
public void FadeOut() {
    // Alpha goes from 1 to 0 as t goes from 0 to 1.
    float a = Mathf.Lerp(1, 0, t);
    Color newColor = gameObject.guiTexture.color;
    newColor.a = a;
    gameObject.guiTexture.color = newColor;
}

//set fade variable
public void fadeIn()
{
if(fade==0)
{
	fade=1;
    Color newColor = gameObject.guiTexture.color;
    newColor.a = 1;
    gameObject.guiTexture.color = newColor;
}
}

}
