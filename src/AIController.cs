/*
 * Drives one enemy: it stays dormant until the player comes near, then hands movement to a RAIN AI
 * rig and runs attack, hurt and death sequences. Update measures the distance to the object named
 * FPSPlayer and sets playerDetect through SetAI. FixedUpdate reads the flags set by Update and by
 * the coroutines to choose between following and attacking. The flags startAttack, attacking,
 * startDamage and getDamage keep each coroutine from overlapping itself and stop following or
 * attacking while hurt. Every state change is written to the Animator integer "a".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RAIN.Core;

public class AIController : MonoBehaviour
{
	private Transform playerTransform;
	private Transform aiTransform;
	private RAIN.Core.AI ai;
	private AISounds aiSounds;
	private Animator anim;
	private float distance;
	private bool playerDetect;
	private bool canAttack;
	private bool attacking;
	private bool getDamage;
	private bool startAttack;	
	private bool startDamage;
	private int animState;
	public LayerMask layerMask;
	private RaycastHit hit;
	private bool setAnim;

	[Range(10 ,300)] public int aiHealth = 100;
	[Range(10 ,300)] public int aiHealthEasy = 75;
	[Range(10 ,300)] public int aiHealthHard = 125;
	[Range(1 ,100)] public int aiDamage = 25;
	[Range(1 ,100)] public int aiDamageEasy = 25;
	[Range(1 ,100)] public int aiDamageHard = 30;
	[Range(0.5f, 3.5f)] public float aiSpeed = 2.5f;
	[Range(0.1f, 1f)] public float damageTime = 0.5f;
	[Range(0.1f, 1f)] public float attack1Time = 0.5f;
	[Range(0.1f, 1f)] public float attack2Time = 0.5f;
	[Range(1 ,3)] public float attackRange = 2;
	[Range(5 ,50)] public float detectRange = 20;

	void Awake()
	{
		playerTransform = GameObject.Find ("FPSPlayer").transform;

		anim = gameObject.GetComponent<Animator> ();
		// The Animator and the AI rig stay off until SetAnim and SetAI enable them, so the enemy
		// is inert until then.
		anim.enabled = false;

		aiTransform = gameObject.transform;
		aiSounds = gameObject.GetComponent<AISounds> ();
		GetComponentInChildren<AIRig> ().enabled = false;
	}

	void Start()
	{
		// The one-second delay lets Update fill distance before the first check. SetAnim then
		// re-invokes itself every second while the player is beyond 50 units.
		Invoke ("SetAnim", 1);
	}

	void Update()
	{
		distance = Vector3.Distance (aiTransform.position, playerTransform.position);

		if (playerDetect == false && distance <= detectRange) 
		{
			// The ray runs toward the player with no length limit and succeeds on any collider in
			// layerMask; playerDetect then keeps this branch from calling SetAI again.
			if (Physics.Raycast (aiTransform.position, playerTransform.position - aiTransform.position, out hit, Mathf.Infinity, layerMask)) 
			{
				SetAI ();
			}
		}

		if (playerDetect == true) 
		{
			if (distance <= attackRange) 
			{
				canAttack = true;
			}
			else
				canAttack = false;
		}
	}

	void SetAnim()
	{
		if (setAnim == false) 
		{
			if (distance <= 50) 
			{
				anim.enabled = true;
				animState = 1;
				anim.SetInteger ("a", animState);
				setAnim = true;
			}
			else
				Invoke ("SetAnim", 1);
		}
	}

	void SetAI()
	{
		// Both callers check playerDetect first, so the Rigidbody is added and the rig enabled
		// only once per enemy.
		gameObject.AddComponent <Rigidbody> ().freezeRotation = true;
		GetComponentInChildren<AIRig> ().enabled = true;
		ai = GetComponentInChildren<AIRig> ().AI;
		ai.WorkingMemory.SetItem <GameObject> ("mTarget", playerTransform.gameObject);
		ai.WorkingMemory.SetItem <float> ("mSpeed", aiSpeed);
		ai.WorkingMemory.SetItem <bool> ("mMove", true);

		// Mode 0 takes the easy values and mode 2 the hard ones; any other mode keeps aiHealth and
		// aiDamage as set. GetDamage calls this before subtracting, so a hit taken before
		// detection counts against the replaced health.
		int mode = LevelPortal.gameMode;
		if (mode == 0) 
		{
			aiHealth = aiHealthEasy;
			aiDamage = aiDamageEasy;
		}
		if (mode == 2) 
		{
			aiHealth = aiHealthHard;
			aiDamage = aiDamageHard;
		}

		playerDetect = true;
	}

	public void FixedUpdate()
	{
		// Following pauses while a hurt or attack sequence runs, and attacking is allowed in range
		// unless the enemy is hurt.
		if (playerDetect == true && getDamage == false && attacking == false) 
		{
			AIFollow ();
		}

		if (canAttack == true && getDamage == false) 
		{
			AIAttack ();
		}
	}

	void AIFollow()
	{
		if (animState != 2) 
		{
			animState = 2;
			anim.SetInteger ("a", animState);
		}
	}

	void AIAttack()
	{
		if (startAttack == false) 
		{
			StartCoroutine ("StartAttack");
		}
	}

	public void GetDamage(int damage)
	{
		if(playerDetect == false)
			SetAI ();

		getDamage = true;
		aiHealth -= damage;


		// Repeated hits during a hurt sequence still lower health but do not restart it; getDamage
		// is cleared when the running StartDamage ends.
		if (aiHealth > 0 && startDamage == false) 
		{
			StartCoroutine ("StartDamage");
		}

		if (aiHealth <= 0 ) 
		{
			StartCoroutine ("StartDestroy");
		}
	}

	IEnumerator StartAttack()
	{
		startAttack = true;
		attacking = true;
		animState = 3;
		anim.SetInteger ("a", animState);
		aiSounds.AttackSound ();

		yield return new WaitForSeconds (attack1Time);
		// Range is rechecked after the wind-up with 0.2 units of slack, so a player who stepped
		// back in time takes no damage. Only a landed hit adds the attack2Time pause before the
		// next attack.
		if (distance <= attackRange + 0.2f && getDamage == false) 
		{
			FindObjectOfType<PlayerHealth> ().ApplyDamage (aiDamage);
			yield return new WaitForSeconds (attack2Time);
		}
		attacking = false;
		startAttack = false;
	}

	IEnumerator StartDamage()
	{
		startDamage = true;
		// Speed in the rig's working memory is halved for damageTime, for example from 2.5 to
		// 1.25, then restored.
		ai.WorkingMemory.SetItem <float> ("mSpeed", aiSpeed / 2);
		getDamage = true;
		aiSounds.DamageSound ();

		animState = 4;
		anim.SetInteger ("a", animState);
		yield return new WaitForSeconds(damageTime);

		ai.WorkingMemory.SetItem <float> ("mSpeed", aiSpeed);
		getDamage = false;
		startDamage = false;
	}

	IEnumerator StartDestroy()
	{
		animState = 5;
		anim.SetInteger ("a", animState);
		aiSounds.DieSound ();
		// Physics and AI are removed at once and the collider is disabled, so the body stops
		// moving and raycasts no longer hit it. The Animator keeps running for the death state,
		// and the object itself is destroyed after 10 seconds.
		DestroyImmediate (gameObject.GetComponent<Rigidbody> ());
		DestroyImmediate (GetComponentInChildren<AIRig> ());
		gameObject.GetComponent<CapsuleCollider> ().enabled = false;
		gameObject.GetComponent<AudioSource> ().Stop ();
		Destroy (this);
		Destroy (gameObject, 10);
		yield return null;
	}
}
