using UnityEngine;

[System.Serializable]public class starSystemScript : MonoBehaviour{
public GameObject star;
public int starsNumber;


public void Start () {
for(int i=0;i<starsNumber;i++)
//create stars at random points on a sphere around the system
Instantiate(star,transform.position+Random.onUnitSphere*300,transform.rotation);
}


public void Update () {
	
}

}
