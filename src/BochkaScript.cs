/*
 * Makes a destructible object explode, damaging the player and enemies within damageRadius
 * according to their distance. GetDamage counts hits: the first starts a 2.5-second fuse through
 * StartBoo, and the next detonates at once through MakeBoo, which also damages nearby objects of
 * the same kind.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BochkaScript : MonoBehaviour
{
	int health = 1;
	bool startBoo;

	[Range(1, 25)]  public float damageRadius = 10;
	[Range(10, 150)] public int minAiDamage = 25;
	[Range(10, 150)] public int maxAiDamage = 125;
	[Range(10, 150)] public int minPlayerDamage = 25;
	[Range(10, 150)] public int maxPlayerDamage = 90;
	public GameObject booEffect;
	public GameObject small_fire_smoke;

	public void GetDamage() 
	{
		// With health at 1, the first hit brings it to 0 and starts the fuse. A second hit gives
		// -1, which cancels the fuse and explodes at once.
		health--;
		if (health == 0) 
		{
			if (startBoo == false) 
			{
				StartCoroutine ("StartBoo");
			}
		}
		else 
		{
			StopCoroutine ("StartBoo");
			MakeBoo ();
		}
	}

	IEnumerator StartBoo()
	{
		startBoo = true;
		yield return new WaitForSeconds (2.5f);
		MakeBoo ();
	}

	void MakeBoo ()
	{
		GetComponent<Collider> ().enabled = false;
		GetComponent<MeshRenderer> ().enabled = false;
		DestroyImmediate (small_fire_smoke);
		booEffect.SetActive (true);
		GetComponent<AudioSource> ().Play ();

		Collider[] objsNear = Physics.OverlapSphere (transform.position, damageRadius); 
		foreach (Collider obj in objsNear) 
		{
			if (obj.tag == "Player") 
			{
				float dist = Vector3.Distance (transform.position, obj.transform.position); 
				// Damage falls linearly from the max at the centre to the min at damageRadius.
				// With 25, 90 and a radius of 10, a player 4 units away takes 90 - 6.5 * 4 = 64.
				float damagePerUnit = (maxPlayerDamage - minPlayerDamage) / damageRadius;
				float damage = maxPlayerDamage - damagePerUnit * dist;
				FindObjectOfType<PlayerHealth> ().ApplyDamage (damage);

				Debug.Log (obj.name + damage);
			}

			if (obj.tag == "Enemy") 
			{
				float dist = Vector3.Distance (transform.position, obj.transform.position); 
				float damagePerUnit = (maxAiDamage - minAiDamage) / damageRadius;
				// Enemy damage is truncated to an int: from 25 to 125 over 10 units, an enemy at
				// 3.75 units gets 87.5, which becomes 87.
				int damage = (int)(maxAiDamage - damagePerUnit * dist);
				obj.GetComponent<AIController> ().GetDamage(damage);

				Debug.Log (obj.name + damage);
			}

			if (obj.tag == "Bochka") 
			{
				obj.GetComponent<BochkaScript> ().GetDamage ();
			}
		}

		Destroy (gameObject, 3);
	}
}
