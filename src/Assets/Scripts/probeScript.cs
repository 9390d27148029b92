/*
 * Drives a Unity probe. Start spins its rigidbody with a random torque and picks a random starting
 * light phase. Update flips that phase about three times per second to blink both lights together.
 * While the probe is inside a trigger named "gravityField", it is pulled toward the trigger's
 * parent object.
 */
using UnityEngine;

[System.Serializable]
public class probeScript : MonoBehaviour
{
///### probeScript ----------------------------------------------------------------------------------------------
///This is the script for the exploding probe

	public float radius=5.0f;
	public float power=10.0f;
	public GameObject probeBoomEffect;
	public AudioClip probeBoomSound;
	private int gravityConst=5;
	private int probeLight;
	private GameObject boomInstance;
	public GameObject light1;
	public GameObject light2;
	
	private int frameCount=0;
	private float nextUpdate=0.0f;
	private int updateRate=3;
	
	
///### Start ----------------------------------------------------------------------------------------------
///INIT
	public void Start ()
		{
		// Each torque axis gets a random value from 0 to 20.
		rigidbody.AddRelativeTorque(new Vector3(Random.value * 20, Random.value * 20, Random.value *20)  ) ;
		
		// The integer overload excludes the maximum, so the phase is 0 or 1.
		probeLight = Random.Range(0,2);
		}

///### Update ----------------------------------------------------------------------------------------------
///UPDATE -> get probe lights to blink
		public void Update ()
		{
		frameCount++;
		
		if (Time.time > nextUpdate)
			{
			// With updateRate 3, the next toggle comes a third of a second later.
			nextUpdate = Time.time+1f/updateRate;
			probeLight++;
			// Keeps the phase at 0 or 1, matching one branch in blink.
			probeLight%=2;
			
			blink(probeLight);
			
			frameCount = 0;
			}
		}



///### OntriggerStay ----------------------------------------------------------------------------------------------
///pull the probe towards the body owning the gravity field
public void OnTriggerStay(Collider collider)
{
if (collider.name == "gravityField") 
		{
		//GRAVITY PULL
		//INSPIRATION: http://wiki.unity3d.com/index.php?title=Gravity
		Vector3 pull = collider.gameObject.transform.parent.gameObject.transform.position - transform.position;
		float distance = Vector3.Distance (collider.gameObject.transform.parent.gameObject.transform.position, transform.position);
		Debug.DrawRay(transform.position, pull, Color.green);
		
		//gravitation
		float gravity = gravityConst * gameObject.rigidbody.mass / (distance * distance);
		// pull is not normalized, so the force is 5 times mass divided by distance; mass 1 at
		// distance 10 gives 0.05 times 10, which is 0.5.
		rigidbody.AddForce  (pull *  gravity);
		}
		
}



///### blink ----------------------------------------------------------------------------------------------
///switch the probe lights on or off
public void blink(int probeLight) 
	{
		// Phase 0 lights both lamps and phase 1 darkens them; any other value leaves them
		// unchanged.
		if (probeLight == 0) 
			{
			light1.GetComponent<Light>().enabled = true;	
			light2.GetComponent<Light>().enabled = true;	
			}
		
			
		
		if (probeLight == 1) 
			{
			light1.GetComponent<Light>().enabled = false;	
			light2.GetComponent<Light>().enabled = false;	
			}
		
	}
}
