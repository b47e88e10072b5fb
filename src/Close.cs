/*
 * Hides the instructions object assigned in the Inspector when this control is clicked.
 */
using UnityEngine;

[System.Serializable]
public class Close : MonoBehaviour {
	public GameObject instructions;
	
	public void OnClick () {
		instructions.SetActive (false);
	}
}
