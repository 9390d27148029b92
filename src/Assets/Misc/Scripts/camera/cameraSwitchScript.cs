/*
 * Steers the main camera between the earth and the rocket. While any moving deadly object is
 * inside this sphere, the camera follows and looks at the earth; otherwise it goes back to the
 * rocket.
 */
using UnityEngine;

[System.Serializable]
public class cameraSwitchScript : MonoBehaviour
{
	public GameObject earth;
	private bool lookOnearth;
	private float colliderRadius;
	private int numberOfDeadlyObjects;

	// Use this for initialization
	public void Start()
	{
		// The world radius uses only the x scale, so a radius of 2 with a lossyScale.x of 5 gives
		// 10.
		colliderRadius = ((SphereCollider)gameObject.GetComponent(typeof(SphereCollider))).radius * gameObject.transform.lossyScale.x;
	}
	
	// Update is called once per frame
	public void Update()
	{
	}

	public void changeNumberOfDeadlyObjects(int numberOfDeadlyObjects)
	{
		if (numberOfDeadlyObjects > 0)
		{
			Camera.main.SendMessage("earthReachedSwitchChange", earth.transform);
			Camera.main.SendMessage("changeLookTarget", earth.transform);
		}

		else
		{
			Camera.main.SendMessage("earthReachedSwitchChange", GameObject.Find("rocket").transform);
			Camera.main.SendMessage("changeLookTarget", GameObject.Find("rocket").transform);
		}
	}

	public void OnTriggerStay()
	{
		Vector3 center = transform.position;
		Collider[] hitColliders = Physics.OverlapSphere(center, colliderRadius);
		int i = 0;
		int count = 0;

		while (i < hitColliders.Length)
		{
			Collider currentFoundGameObject = hitColliders[i];

			if (currentFoundGameObject.gameObject.tag == "deadly")
			{
				// Only moving objects are counted, so a deadly object at rest does not hold the
				// camera on the earth.
				if (currentFoundGameObject.gameObject.rigidbody.velocity.magnitude > 0) count++;
			}

			i++;
		}

		changeNumberOfDeadlyObjects(count);
	}

	public void OnTriggerExit()
	{
		// Recounting on exit lets the count fall to zero once the last deadly object leaves, which
		// sends the camera back to the rocket.
		OnTriggerStay();
	}
}
