using UnityEngine;

[System.Serializable]
public class Rotator : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		// Spins about the local Z axis at 20 degrees per second, independent of frame rate.
		transform.Rotate(Vector3.forward * 20 * Time.deltaTime);
	}
}
