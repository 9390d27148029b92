using UnityEngine;

[System.Serializable]
public class planetScript : MonoBehaviour
{
	// Use this for initialization
	public void Start()
	{
		// One push about the z axis at start; later spin is left to physics.
		rigidbody.AddTorque(new Vector3(0, 0, 100000));
	}
	
	// Update is called once per frame
	public void Update()
	{
	}
}
