/*
 * Orbits the object around revolve's position, about the world up axis, at 20 degrees per second.
 * It also unlocks the cursor at start.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class rotatearound : MonoBehaviour
{
	public Transform revolve;

	public virtual void Start ()
	{
		Screen.lockCursor = false;
	}

	public virtual void Update ()
	{
		transform.RotateAround (revolve.position, Vector3.up, 20f * Time.deltaTime);
	}
}
