/*
 * Spins the object continuously at a set speed per axis, in degrees per second.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_rotateThis : MonoBehaviour
{
	public float rotationSpeedX;

	public float rotationSpeedY;

	public float rotationSpeedZ;

	private Vector3 rotationVector;

	public SM_rotateThis ()
	{
		this.rotationSpeedX = 90f;
		this.rotationVector = new Vector3 (this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ);
	}

	public virtual void Update ()
	{
		// Scaling by deltaTime keeps the speed independent of frame rate. The default X speed of
		// 90 gives a quarter turn each second.
		this.transform.Rotate ((new Vector3 (this.rotationSpeedX, this.rotationSpeedY, this.rotationSpeedZ)) * Time.deltaTime);
	}
}
