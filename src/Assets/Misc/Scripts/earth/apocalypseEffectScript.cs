using UnityEngine;

[System.Serializable]
public class apocalypseEffectScript : MonoBehaviour
{

	// Use this for initialization
	public void Start()
	{

	}
	
	// Update is called once per frame
	public void Update()
	{
		// Range grows 10 units per second and stops once it exceeds 50; without a Light nothing
		// happens.
		if (gameObject.GetComponent(typeof(Light)) && !(((Light)gameObject.GetComponent(typeof(Light))).range > 50)) ((Light)gameObject.GetComponent(typeof(Light))).range = ((Light)gameObject.GetComponent(typeof(Light))).range + 10 * Time.deltaTime;
	}
}
