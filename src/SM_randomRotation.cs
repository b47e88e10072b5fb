/*
 * Turns the object once at start by a random angle on each axis.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_randomRotation : MonoBehaviour
{
	public float rotationMaxX;

	public float rotationMaxY;

	public float rotationMaxZ;

	public SM_randomRotation ()
	{
		this.rotationMaxY = 360f;
	}

	public virtual void Start ()
	{
		float x;
		float y;
		float z;
		// Each axis draws an angle from -max to max. By default only Y varies, by up to a full
		// turn either way.
		x = UnityEngine.Random.Range (- this.rotationMaxX, this.rotationMaxX);
		y = UnityEngine.Random.Range (- this.rotationMaxY, this.rotationMaxY);
		z = UnityEngine.Random.Range (- this.rotationMaxZ, this.rotationMaxZ);
		this.transform.Rotate (x, y, z);
	}
}
