/*
 * Destroys its own GameObject destroyTime seconds after Start, which is 5 seconds by default.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{
	public float destroyTime;

	public SM_destroyThisTimed ()
	{
		this.destroyTime = 5f;
	}

	public virtual void Start ()
	{
		Destroy (this.gameObject, this.destroyTime);
	}

	public virtual void Update ()
	{
		
	}
}
