/*
 * Applies damage to health and a dead flag that are static and shared with head1. Hit subtracts
 * power only when the cooldown TBHA is zero, then restarts it; Update counts TBHA down and clamps
 * it at zero.
 */
using UnityEngine;

[System.Serializable]
public class body1 : MonoBehaviour {
	static public int IAHealth = 20;
	public float TBHA;
	public float TimeBeforeHitAgain = 1;
	public GameObject anim;

	static public bool dead;
	
	// Use this for initialization
	public void Start ()
	{
		// Because these fields are static, each body1 that starts resets health and dead for all
		// instances.
		IAHealth = 20;
		dead = false;
	}
	
	// Update is called once per frame
	public void Update () {
		if( TBHA > 0 )
			TBHA -= Time.deltaTime;
		else if( TBHA < 0 )
			TBHA = 0;
	}
	
	public void Hit( int power )
	{
		print ( "body");
		if( TBHA == 0 )
		{
			IAHealth -= power;
			TBHA = TimeBeforeHitAgain;
			print ( "zombiee "+IAHealth);
		}
		if( IAHealth <= 0 )
		{
			dead = true;
			anim.animation.Play( "die" );
		}
		
	}
}
