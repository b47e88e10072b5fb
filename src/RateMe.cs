using UnityEngine;

[System.Serializable]
public class RateMe : MonoBehaviour {
	public string urlString;

	public void Start () {
			// Set in Start, so any value assigned in the Inspector is always overwritten.
			urlString = "market://details?id="+"com.example.zombieshooter3dat";
	}

	public void OnClick () {
		Application.OpenURL(urlString);
	}
}
