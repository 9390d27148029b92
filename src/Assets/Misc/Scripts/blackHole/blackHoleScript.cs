using UnityEngine;

[System.Serializable]
public class blackHoleScript : MonoBehaviour
{
	public float rotationSpeed;

	// Use this for initialization
	public void Start()
	{

	}
	
	// Update is called once per frame
	public void Update()
	{
		// Rotates around the world-independent local up axis at rotationSpeed degrees per second,
		// regardless of frame rate.
		transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime);
	}

	/// <summary>
	/// Only 0 (fire) and 1 (ice) do anything, and emission is never switched off here.
	/// </summary>
	public void enableSystem(int fireice)
	{
		if (fireice == 0) transform.FindChild("fireSystem").particleSystem.enableEmission = true;
		if (fireice == 1) transform.FindChild("iceSystem").particleSystem.enableEmission = true;
	}
}
