/*
 * Resets the static follow kill counter to zero and loads scene 1 when clicked.
 */
using UnityEngine;

[System.Serializable]
public class play : MonoBehaviour {
	public void OnClick () {
		follow.zombiekilled = 0;
		Application.LoadLevel (1);
	}
}
