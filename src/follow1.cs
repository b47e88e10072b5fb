/*
 * Chases a player Transform assigned in the Inspector, walking beyond two units and attacking
 * within them. It has no health of its own: once the static body1.dead flag is true, it stops its
 * agent and destroys itself after two seconds.
 */
using UnityEngine;

[System.Serializable]
public class follow1 : MonoBehaviour {
	public Transform player;
	private NavMeshAgent agent;
	public float distance;
	public GameObject anim;
	
	// Use this for initialization
	public void Start () {
		agent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	public void Update () {
		
	// body1.dead is static, so every follow1 instance reacts to the same flag.
	if(body1.dead)
		{
			agent.Stop (true);
			Destroy (gameObject,2);
			return;
		}
		{
		agent.destination = player.position;
		
		distance = Vector3.Distance(transform.position, player.position);
		
		if(distance >= 2)
			anim.animation.Play( "walk1" );
		else
		{
			anim.animation.Play( "attack1" );
			ProxyHit();
		}
		}
	}
	
	private void ProxyHit()
	{
		if( player )
			player.SendMessage("Hit", 2, SendMessageOptions.DontRequireReceiver);
	}
}
