using UnityEngine;
using System.Collections;

[System.Serializable]public class rocketScript : MonoBehaviour{
public float power; //force of rocket propulsion at level start
public GameObject atmoBreakEffect;
public GameObject iceBreakEffect;
public GameObject rocketBounceEffect; //effect when ship hit something
public GameObject target;
public GameObject mark;
public ParticleSystem emitterFire; //fire emmiter
public ParticleSystem emitterIce; //ice emmiter
public AudioClip atmoBreakSound; //enter atmosphere sound
public AudioClip hitSound; //rocket points reduce sound
public AudioClip failSound; //sound on game over
public AudioClip iceBreakSound;
public int fireice; //0 - fire object, 1 - ice object

private int aliveness = 3; //points, once 0 the game is over
private int gravityConst = 100; //gravity constant
private bool moving = false; //true if planet or fire meteor are moving
private bool levelFailedVar = false; //to make sure, that level failed functions starts only once
private bool levelWonVar = false;
private float launchTime; //time when meteor was launched
private float flyTime; //time of meteor flying
private float aliveTime = 60; //if meteor alive more than "aliveTime" time - game over
private float drawTime; //time if we draw


public void Start () {
if(fireice==0) //if fire object set "deadly" tag and fire texture
{
	gameObject.tag="deadly";
	gameObject.renderer.material.SetTexture("_MainTex",Resources.Load("cometTextureFire") as Texture);
}
if(fireice==1) //if ice object set "ice" tag and ice texture
{
	gameObject.tag="ice";
	gameObject.renderer.material.SetTexture("_MainTex",Resources.Load("cometTextureIce") as Texture);
}
	// The black hole is told whether this object is fire (0) or ice (1).
	GameObject.Find("blackHole").SendMessage("enableSystem",fireice);
}




public void Update () {
if(aliveness==0 && !levelFailedVar && !levelWonVar)  //if meteor is dead and flag is not set - level failed
{
	gameObject.rigidbody.isKinematic=true;
	StartCoroutine (levelFailed());
}
else
{
	// Zero velocity has no direction to face, so the rotation is skipped.
	if(aliveness>0 && rigidbody.velocity != new Vector3(0,0,0))
	transform.up=rigidbody.velocity; //rotation regarding velocity

	//draw meteor's tracks
	if(Time.time-drawTime>0.5f && aliveness>0 && rigidbody.velocity != new Vector3(0,0,0))
	{
	drawTime=Time.time;
	GameObject obj=Instantiate(mark,transform.position,new Quaternion(0,0,0,0)) as GameObject;
	// Track marks stay in place through scene loads.
	DontDestroyOnLoad(obj);
	}

	if(moving) //if planet or fire meteor are moving
	{
	// The 60-second limit counts from the last setMoving call.
	flyTime=Time.time;
	if(flyTime-launchTime>aliveTime) //is fly time ended - game over
	aliveness=0;
	}

	//if meteor is out of screen - game over
	if(!levelFailedVar && !levelWonVar)
	{
	if(transform.position.x > GameObject.Find("borderRight").transform.position.x) StartCoroutine(levelFailed());
	if(transform.position.x < GameObject.Find("borderLeft").transform.position.x) StartCoroutine(levelFailed());
	if(transform.position.z > GameObject.Find("borderTop").transform.position.z) StartCoroutine(levelFailed());
	if(transform.position.z < GameObject.Find("borderBottom").transform.position.z) StartCoroutine(levelFailed());
	}
}
}

//calculating gravitational force and its application to rocket
public void OnTriggerStay (Collider collider) {
if(collider.name=="gravityField") {
	Vector3 direction = collider.gameObject.transform.parent.gameObject.transform.position - transform.position;
	float directionMagnitude = Vector3.Distance(collider.gameObject.transform.parent.gameObject.transform.position,transform.position);
	// Direction is not normalized, so the applied force also grows with distance: mass 1 at
	// distance 10 gives forceMagnitude 1 but a force of length 10.
	float forceMagnitude = gravityConst*gameObject.rigidbody.mass/(directionMagnitude*directionMagnitude);
	rigidbody.AddForce(direction*forceMagnitude);
	}
}

//deleting 1 meteor aliveness point on collision with planet
public IEnumerator OnCollisionEnter (Collision collision) {

	if(collision.gameObject.name=="planet" || collision.gameObject.name=="movingPlanet")
	if(aliveness>0)
	{
	// The int cast truncates, so with deltaTime under one second a hit costs a full point: 3 -
	// 0.02 = 2.98 becomes 2.
	aliveness=(int)(aliveness-1*Time.deltaTime);
	audio.PlayOneShot(hitSound,1F);
	}
	
	//bounce effect when colliding 
	if(collision.gameObject.name=="planet" || collision.gameObject.name=="meteor")
	{
	ContactPoint contact = collision.contacts[0];
	Instantiate(rocketBounceEffect,contact.point,transform.rotation);
	}
	
	if(collision.gameObject.name=="earth1" && fireice==1)
	{
	Instantiate(iceBreakEffect,transform.position,transform.rotation);
	audio.PlayOneShot(iceBreakSound,1F);
	renderer.enabled=false;
	rigidbody.collider.enabled=false;
	rigidbody.isKinematic=true;
	emitterIce.enableEmission=false;
	// Aliveness reaches zero only after the break effect has played, and Update then runs the
	// failure path.
	yield return new WaitForSeconds(5);
	aliveness=0;
	}
}

//set game over flag and call GameOver menu
public IEnumerator levelFailed() {
	// This is set before the first yield, so the guards in Update keep the coroutine from being
	// started again in later frames.
	levelFailedVar=true;
	GameObject.Find("earth1").SendMessage("setFailed");
	
	gameObject.rigidbody.drag=0.7F;
	audio.PlayOneShot(failSound,0.5F);
	Destroy(gameObject.audio,3.1F);
	
	if(fireice==0)
	emitterFire.enableEmission=false;
	
	if(fireice==1)
	emitterIce.enableEmission=false;
	
	if(transform.Find("halo"))
	{
		Destroy(transform.Find("halo").gameObject);
		Destroy(gameObject.GetComponent(typeof(Light)));
	}
	yield return new WaitForSeconds(2);
	GameObject.Find("GUITextLevelFailedAnchor").SendMessage("openLevelFailedMenu");
}


//play sound and particle emmiter when power is applied. Calculating applied force and moving rocket
public void ApplyPower(float pow) {	

	if(fireice==0)
	{
		gameObject.GetComponent<Light>().enabled=true;
		transform.Find("halo").GetComponent<Light>().enabled=true;
	}

	if(fireice==0)
		emitterFire.Play();
	if(fireice==1)
		emitterIce.Play();
	
	// For example, pow 0.5 with power 100 gives 50, while pow 0.01 gives 1 and is raised to the
	// minimum of 10.
	float appliedForce=Mathf.Clamp(pow*power,10.0f, 500.0f);
	rigidbody.AddRelativeForce(Vector3.forward*(appliedForce));
}

//sound and effect on collision with gravity field
public void OnTriggerEnter (Collider collider) {
	if(collider.name=="gravityField"){
		audio.PlayOneShot(atmoBreakSound,0.5F);
		Instantiate(atmoBreakEffect,transform.position,transform.rotation);
	}
}

public void OnTriggerExit (Collider collider) {
	if(collider.name=="gravityField"){
		audio.PlayOneShot(atmoBreakSound,0.5F);
		Instantiate(atmoBreakEffect,transform.position,transform.rotation);
	}
}

//if planet or fire meteor are moving
public void setMoving(bool val)
{
moving=val;
// Any call, even with false, restarts the flight timer.
launchTime=Time.time;
}

//win level. To be called from exit game objects.
public void winLevel()
{
levelWonVar=true;
}

}
