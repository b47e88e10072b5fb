/*
 * Opens a developer listing page on Google Play when this control is clicked.
 */
using UnityEngine;

[System.Serializable]
public class MoreGames : MonoBehaviour {

	public void OnClick () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}
