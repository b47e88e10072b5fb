/*
 * Spawns z2 here whenever call is true, then waits a random 15 to 59 whole seconds before allowing
 * the next spawn.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class instant4 : MonoBehaviour {

	public GameObject z2;
	public int nextborn;
	public bool call;

	public void Start () {
		nextborn = 60;
	}

	public void Update () {
		if(call)
		{
			StartCoroutine_Auto(make());
		}
	}

	public IEnumerator make()
	{
		// Cleared before the first yield, so Update cannot start a second coroutine meanwhile.
		call= false;
		Instantiate(z2,transform.position, Quaternion.identity);
		
		int rand = Random.Range(15,60);
		yield return new WaitForSeconds (rand);
		call = true;
	}
}
