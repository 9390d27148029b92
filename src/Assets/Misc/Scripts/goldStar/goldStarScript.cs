using UnityEngine;

[System.Serializable]
public class goldStarScript : MonoBehaviour
{
	public GameObject starCollectEffect;
	public void Start()
	{
		rigidbody.AddRelativeTorque(new Vector3(60, 60, 60)); //Starts to rotate regarding local coordinates
	}

	// Update is called once per frame
	public void Update()
	{
	}

	public void OnTriggerEnter(Collider collider)
	{
		//When star is close enough to anything that can kickl the bucket, star is collected and destroyed
		if (collider.tag == "deadly" || collider.tag == "ice" || collider.tag == "probe")
		{
			GameObject.Find("earth1").SendMessage("incrementStars", "collect");
			Object.Instantiate(starCollectEffect, transform.position, transform.rotation);
			Object.Destroy(gameObject);
		}
	}
}
