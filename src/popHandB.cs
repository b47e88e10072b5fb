/*
 * Repeatedly spawns either the health or the bullet prefab at a randomly rolled spawn point.
 * Update watches call. spawn clears call, picks a prefab into spawnthis and starts
 * spawnAtRandomPoint. That coroutine instantiates the prefab, waits 15 seconds and sets call
 * again. Start never sets call, so the cycle begins only once call is set elsewhere, for example
 * in the Inspector.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class popHandB : MonoBehaviour
{
	/// <summary>
	/// These are the prefabs that spawn chooses between, with equal chance.
	/// </summary>
	public GameObject health;
	public GameObject bullet;
	
	/// <summary>
	/// Only the position of each point is used. Spawned objects get identity rotation.
	/// </summary>
	public Transform SpawnPoint1;
	public Transform SpawnPoint2;
	public Transform SpawnPoint3;
	public Transform SpawnPoint4;
	public Transform SpawnPoint5;
	public Transform SpawnPoint6;
	public Transform SpawnPoint7;
	public Transform SpawnPoint8;
	public Transform SpawnPoint9;
	public Transform SpawnPoint10;
	public Transform SpawnPoint11;
	public Transform SpawnPoint12;
	public Transform SpawnPoint13;
	public Transform SpawnPoint14;
	public Transform SpawnPoint15;
	public Transform SpawnPoint16;
	public Transform SpawnPoint17;
	public Transform SpawnPoint18;
	public Transform SpawnPoint19;
	public Transform SpawnPoint20;

	/// <summary>
	/// Holds the point index of the previous spawn. Each new roll is compared with it so the same
	/// point is not used twice in a row.
	/// </summary>
	public int lastvalue;
	
	/// <summary>
	/// Set true to request a spawn on the next frame. spawn clears it, and the coroutine sets it
	/// again after its wait.
	/// </summary>
	public bool call;

	[HideInInspector]
	public GameObject spawnthis;

	public virtual void Start ()
	{
		// Starts at an index the roll never produces, so the first roll always spawns.
		this.lastvalue = 19;
	}

	public virtual void Update ()
	{
		if (call) {
			spawn ();
		}
	}

	public virtual void spawn ()
	{
		call = false;
		// The integer form of Range excludes the upper bound, so this yields 0 or 1, a 50/50
		// choice.
		if (UnityEngine.Random.Range (0, 2) == 0) {
			spawnthis = health;
			StartCoroutine (spawnAtRandomPoint ());
		}
		else {
			spawnthis = bullet;
			StartCoroutine (spawnAtRandomPoint ());
		}
	}

	public virtual IEnumerator spawnAtRandomPoint ()
	{
		int Roll;
		// The integer form of Range excludes 15, so Roll runs from 0 to 14.
		Roll = UnityEngine.Random.Range (0, 15);
		if (lastvalue != Roll) {
			lastvalue = Roll;
			switch (Roll) {
			case 0:
				{
					Instantiate (spawnthis, SpawnPoint1.position, Quaternion.identity);
					// call stays false during this pause, so Update starts no new spawn for 15
					// seconds. Setting call afterwards lets the next frame spawn again.
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 1:
				{
					Instantiate (spawnthis, SpawnPoint2.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 2:
				{
					Instantiate (spawnthis, SpawnPoint3.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 3:
				{
					Instantiate (spawnthis, SpawnPoint4.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 4:
				{
					Instantiate (spawnthis, SpawnPoint5.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 5:
				{
					Instantiate (spawnthis, SpawnPoint6.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 6:
				{
					Instantiate (spawnthis, SpawnPoint7.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 7:
				{
					Instantiate (spawnthis, SpawnPoint8.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 8:
				{
					Instantiate (spawnthis, SpawnPoint9.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 9:
				{
					Instantiate (spawnthis, SpawnPoint10.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 10:
				{
					Instantiate (spawnthis, SpawnPoint11.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 11:
				{
					Instantiate (spawnthis, SpawnPoint12.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 12:
				{
					Instantiate (spawnthis, SpawnPoint13.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 13:
				{
					Instantiate (spawnthis, SpawnPoint14.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 14:
				{
					Instantiate (spawnthis, SpawnPoint15.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 15:
				{
					Instantiate (spawnthis, SpawnPoint16.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 16:
				{
					Instantiate (spawnthis, SpawnPoint17.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 17:
				{
					Instantiate (spawnthis, SpawnPoint18.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 18:
				{
					Instantiate (spawnthis, SpawnPoint19.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

				case 19:
				{
					Instantiate (spawnthis, SpawnPoint20.position, Quaternion.identity);
					yield return new WaitForSeconds (15);
					call = true;
					break;
				}

			}
		}
		else {
			// Rolling the previous point spawns nothing. Calling spawn picks the prefab again and
			// starts a fresh coroutine, which rolls again immediately.
			spawn ();
		}
	}
}
