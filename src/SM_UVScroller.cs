/*
 * Scrolls the main texture of one material on the renderer, adding speedX and speedY per second to
 * its offset.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SM_UVScroller : MonoBehaviour
{
	public int targetMaterialSlot;

	public float speedY;

	public float speedX;

	private float timeWentX;

	private float timeWentY;

	public SM_UVScroller ()
	{
		this.speedY = 0.5f;
	}

	public virtual void Start ()
	{
		
	}

	public virtual void Update ()
	{
		// At the default speedY of 0.5, a repeating texture shifts one full tile every 2 seconds.
		this.timeWentY = this.timeWentY + Time.deltaTime * this.speedY;
		this.timeWentX = this.timeWentX + Time.deltaTime * this.speedX;
		this.GetComponent<Renderer> ().materials[this.targetMaterialSlot].SetTextureOffset ("_MainTex", new Vector2 (this.timeWentX, this.timeWentY));
	}
}
