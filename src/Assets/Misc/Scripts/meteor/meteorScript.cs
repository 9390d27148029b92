/*
 * A spinning meteor that is pulled toward the parent of any trigger named "gravityField" and
 * destroyed when it touches a planet.
 */
using UnityEngine;

[System.Serializable]
public class meteorScript : MonoBehaviour
{
	public int aliveness;
	public GameObject meteorFallEffect;
	public GameObject earth;
	public int rotationSpeed;
	public AudioClip hitSound;
	int gravityConst;

	public meteorScript()
	{
		this.aliveness = 1;
		this.rotationSpeed = 10;
		this.gravityConst = 100;
	}

	// Use this for initialization
	public void Start()
	{
		rigidbody.AddRelativeTorque(new Vector3(Random.value * rotationSpeed, Random.value * rotationSpeed, Random.value * rotationSpeed));
	}

	// Update is called once per frame
	public void Update()
	{
		if (aliveness == 0) rigidbody.isKinematic = true;
	}

	public void OnTriggerStay(Collider collider)
	{
		//Gravity for meteor
		if (collider.name == "gravityField")
		{
			Vector3 difference = collider.gameObject.transform.parent.gameObject.transform.position - transform.position;
			float distance = Vector3.Distance(collider.gameObject.transform.parent.gameObject.transform.position, transform.position);
			// The force is applied along the raw difference vector, not a unit vector, so the pull
			// is gravityConst·mass/distance. For example, mass 1 at distance 10 gives a force of 1
			// along a vector of length 10, which is a pull of 10.
			float force = gravityConst * gameObject.rigidbody.mass / (distance * distance);
			rigidbody.AddForce(difference * force);
		}
	}

	public void OnCollisionStay(Collision collision)
	{
		//Meteor is destroyed when touching a planet
		if (collision.gameObject.name == "planet" || collision.gameObject.name == "earth1" || collision.gameObject.name == "movingPlanet")
		{
			if (aliveness > 0)
			{
				// The int cast truncates, so 1 - 0.016 = 0.984 becomes 0.
				aliveness = (int)(aliveness - 1 * Time.deltaTime);
				Object.Destroy(gameObject);
			}
		}
	}
}
