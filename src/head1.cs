/*
 * Acts as a head hitbox that damages the static body1.IAHealth under its own cooldown timer,
 * separate from body1's. A head hit and a body hit within one second can therefore both count. At
 * zero health it sets body1.dead and plays die.
 */
using UnityEngine;

[System.Serializable]
public class head1 : MonoBehaviour {
	public float TBHA;
	public float TimeBeforeHitAgain = 1;
	public GameObject anim;

	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		if( TBHA > 0 )
			TBHA -= Time.deltaTime;
		else if( TBHA < 0 )
			TBHA = 0;
	}
	
	public void Hit(int power)
	{
		print ( "head");
		if( TBHA == 0 )
		{
			body1.IAHealth -= power;
			TBHA = TimeBeforeHitAgain;
			
			print ( "zombiee "+body1.IAHealth);
		}
		if( body1.IAHealth <= 0 )
		{
			body1.dead = true;
			anim.animation.Play( "die" );
		}
		
	}
}
