/*
 * Drives one zombie with its own health. Each frame a NavMeshAgent steers it toward the object
 * named PlayerJS; it walks when two or more units away and otherwise attacks, sending Hit with 2
 * to the player on every frame in range. Hit_b applies damage under the same cooldown scheme as
 * body1 and adds each kill once to the static zombiekilled tally.
 */
using UnityEngine;

[System.Serializable]
public class follow : MonoBehaviour {
	private GameObject player;
	public NavMeshAgent agent;
	public float distance;
	public GameObject anim;

	public int IAHealth = 20;
	public bool dead;
	public float TimeBeforeHitAgain = 1;
	public float TBHA;
	public GameObject destroyme;

	static public int zombiekilled;


	// Use this for initialization
	public void Start () {
		player = GameObject.Find ("PlayerJS");
	}
	
	// Update is called once per frame
	public void Update () {
		if( TBHA > 0 )
			TBHA -= Time.deltaTime;
		else if( TBHA < 0 )
			TBHA = 0;
			
		if(dead)
		{
			agent.Stop (true);
			Destroy (destroyme, 2);
			return;
		}
		{
		agent.destination = player.transform.position;
		
		distance = Vector3.Distance(transform.position, player.transform.position);
		
		// For example, at 1.5 units it plays attack1 and calls ProxyHit in the same frame.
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
	
	public void Hit_b(int power)
	{
		if( TBHA == 0 )
		{
			IAHealth -= power;
			TBHA = TimeBeforeHitAgain;
		}
		// The !dead check stops a zombie that is hit again after dying from being counted twice.
		if( IAHealth <= 0 && !dead )
		{
			dead = true;
			anim.animation.Play( "die" );
			zombiekilled = zombiekilled +1;
		}
	}
}
