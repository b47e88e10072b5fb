/*
 * Keeps the assigned instructions object hidden from Start on, and shows it again when this
 * control is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Instructions : MonoBehaviour {
	public GameObject instructions;


	// Use this for initialization
	public void Start () {
		instructions.SetActive (false);
	}
	
	
	public void OnClick () {
		instructions.SetActive (true);
	}
}
