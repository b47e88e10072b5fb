/*
 * Continuously lowers the renderer's _AllPower shader value, starting from startStr.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_TransRimShaderFader : MonoBehaviour
{
	public float startStr;

	public float speed;

	private float timeGoes;

	private float currStr;

	public SM_TransRimShaderFader ()
	{
		this.startStr = 2f;
		this.speed = 3f;
	}

	public virtual void Update ()
	{
		// The value falls by speed*startStr per second. With the defaults 3 and 2 it drops 6 per
		// second, reaching zero after one third of a second and continuing below it.
		this.timeGoes = this.timeGoes + Time.deltaTime * this.speed * this.startStr;
		this.currStr = this.startStr - this.timeGoes;
		this.GetComponent<Renderer> ().material.SetFloat ("_AllPower", this.currStr);
	}
}
