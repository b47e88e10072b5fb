/*
 * Once at start, sets a uniform random local scale that replaces the existing one.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_randomScale : MonoBehaviour
{
	public float minScale;

	public float maxScale;

	public SM_randomScale ()
	{
		this.minScale = 1f;
		this.maxScale = 2f;
	}

	public virtual void Start ()
	{
		float rand;
		// Using the same value on every axis keeps the proportions. The defaults give a scale from
		// 1 to 2.
		rand = UnityEngine.Random.Range (this.minScale, this.maxScale);
		this.transform.localScale = new Vector3 (rand, rand, rand);
	}

	public virtual void Update ()
	{
		
	}
}
