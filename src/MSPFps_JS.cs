using UnityEngine;

[System.Serializable]
public class MSPFps_JS : MonoBehaviour {
	/// <summary>
	/// Seconds survived in the current game, read by SurvivalHud on the game-over screen.
	/// </summary>
	static public float timesurvived;

	// A new game starts the count again.
	public void Start () {
		timesurvived = 0;
	}

	public void Update () {
		timesurvived += Time.deltaTime;
	}
}
