using UnityEngine;

[System.Serializable]
public class AutoDestroy : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		destroy ();
	}
	
	public void destroy()
	{
		// Removes this object 30 seconds after it starts.
		Destroy(gameObject, 30);
	}
}
