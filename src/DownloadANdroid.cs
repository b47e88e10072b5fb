/*
 * Opens a fixed Android market details page when this control is clicked.
 */
using UnityEngine;

[System.Serializable]
public class DownloadANdroid : MonoBehaviour {
	public void OnClick () {
		Application.OpenURL("http://market.android.com/details?id=com.example.zombieshooter3d:at");
	}
}
