using UnityEngine;

[System.Serializable]public class tutorialImagesScript : MonoBehaviour{

//available tutorials
private int totalTutorials=7; 
//the array with loaded images
private Texture [] imagesArray;
	
private int actualTutorial;

public tutorialImagesScript()
{
	imagesArray=new Texture[totalTutorials];
}


public void Start () {
//load tutorials
for(int i=0;i<totalTutorials;i++) 
imagesArray[i] = Resources.Load ("tutorial"+(i+1)) as Texture;

//set tutorial number text 
GameObject.Find("GUITutorialNumber").guiText.text="Tutorial 1/"+imagesArray.Length;

//show first tutorial
gameObject.guiTexture.texture = imagesArray[0];
}



public void Update () {
	
}

//switch to next tutorial and set tutorial number text
public void nextTutorial()
{
	if(actualTutorial<imagesArray.Length-1)
	   actualTutorial+=1;
	else
	   actualTutorial=0;
	
	int actNum=actualTutorial+1;
	gameObject.guiTexture.texture = imagesArray[actualTutorial];
	GameObject.Find("GUITutorialNumber").guiText.text="Tutorial "+actNum+"/"+imagesArray.Length;
}

}
