using UnityEngine;

/// <summary>
/// Dims its Light by 8 intensity per second every frame, with no lower bound.
/// </summary>
[System.Serializable]
public class probeBoomScript : MonoBehaviour
{
	// Use this for initialization
	public void Start()
	{
	}
	
	// Update is called once per frame
	public void Update()
	{
		((Light)gameObject.GetComponent(typeof(Light))).intensity = ((Light)gameObject.GetComponent(typeof(Light))).intensity - 8 * Time.deltaTime;
	}
}
