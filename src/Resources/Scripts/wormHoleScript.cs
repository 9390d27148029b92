using UnityEngine;

[System.Serializable]public class wormHoleScript : MonoBehaviour{
public GameObject pairHole; //wormhole pair
public AudioClip teleportSound; //sound

private bool enterLocked=false; //enter lock

public void Start () {

}

//wormhole and stream particle rotation
public void Update () {
		transform.Rotate(-Vector3.up * 200 * Time.deltaTime);
}

//teleportation
public void OnTriggerEnter (Collider collider) {
	if(enterLocked==false)
	{
	 if(collider.gameObject.name!="postGravityField" && collider.gameObject.name!="cameraSwitch")
	 {
	 Debug.Log(collider.gameObject.name);
	 audio.PlayOneShot(teleportSound,0.5f); //sound
	 pairHole.SendMessage("lockEnter",pairHole); //lock entrance in the paired hole
	 if(collider.gameObject.tag=="probe") //if object isn't a ship - move its parrent
	 collider.gameObject.transform.parent.position = pairHole.transform.position;
	 else
	 collider.gameObject.transform.position = pairHole.transform.position; //move object to receiver hole
	 }
	}
}

//unlock enter
public void OnTriggerExit () {
	enterLocked=false;
}

//lock enter
public void lockEnter (GameObject wormhole) {
	enterLocked=true;
}
}
