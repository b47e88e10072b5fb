/*
 * At start, sets the Animation component's default clip to a random playback speed between
 * minSpeed and maxSpeed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_animSpeedRandomizer : MonoBehaviour
{
	public float minSpeed;

	public float maxSpeed;

	public SM_animSpeedRandomizer ()
	{
		this.minSpeed = 0.7f;
		this.maxSpeed = 1.5f;
	}

	public virtual void Start ()
	{
		this.GetComponent<Animation> () [this.GetComponent<Animation> ().clip.name].speed = UnityEngine.Random.Range (this.minSpeed, this.maxSpeed);
	}
}
