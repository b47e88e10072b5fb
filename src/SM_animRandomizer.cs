/*
 * Once, at start, plays a random clip from animList at a random speed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_animRandomizer : MonoBehaviour
{
	public AnimationClip[] animList;

	public AnimationClip actualAnim;

	public float minSpeed;

	public float maxSpeed;

	public SM_animRandomizer ()
	{
		this.minSpeed = 0.7f;
		this.maxSpeed = 1.5f;
	}

	public virtual void Start ()
	{
		// The integer form of Range excludes the upper bound, so the index is always inside the
		// array. An empty list throws here.
		this.actualAnim = this.animList[UnityEngine.Random.Range (0, this.animList.Length)];
		this.GetComponent<Animation> ().Play (this.actualAnim.name);
		this.GetComponent<Animation> ()[this.actualAnim.name].speed = UnityEngine.Random.Range (this.minSpeed, this.maxSpeed);
	}
}
