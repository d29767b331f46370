/*
 * Drives a melee weapon (Knife or Axe) for the player. OnEnable picks the HUD icon and reach from
 * the object's name and finds the FPSController. Update copies that controller's standing flag
 * into the Animator and starts a swing when the attack button is pressed. Each swing is a
 * coroutine that plays the animation and sound, waits, then raycasts from the main camera to
 * damage an "Enemy" or "Bochka" object.
 */
using UnityEngine;
using System.Collections;

public class BitaController : MonoBehaviour {

	public float fireSpeed = 0.16f;
	public int damage = 50;

	public LayerMask enemyLayer;
	public GameObject animObject;
	
	Animator anim;
	public AudioClip soundFire;
	public AudioClip soundHit;

	RaycastHit hit;
	bool swingSide;
	public GameObject particleHit;

	public float attackDelay = 0.2f;
	/// <summary>
	/// OnEnable overwrites this for "Knife" (1.5) and "Axe" (2); any other name keeps the last
	/// value.
	/// </summary>
	float attackRange = 1.5f;
	/// <summary>
	/// Set for the whole coroutine, so presses during a swing are ignored.
	/// </summary>
	bool startAttack;

	FPSController fpsController;

	void OnEnable () {
		FindObjectOfType<GameMenu>().HideWeaponControllerButtons();
		if(name == "Knife"){
			FindObjectOfType<GameMenu>().ShowKnifeImage();
			attackRange = 1.5f;
		}
		if(name == "Axe"){
			FindObjectOfType<GameMenu>().ShowAxeImage();
			attackRange = 2f;
		}
		Camera.main.nearClipPlane = 0.01f;
		fpsController = FindObjectOfType<FPSController>();
		anim = animObject.GetComponent<Animator>();
	}

	void Update() {
		// s is true when FPSController saw no movement input in its last FixedUpdate, so the idle
		// animation plays only while standing.
		if (fpsController.s) {
			anim.SetBool("idle", true);
		} else {
			anim.SetBool("idle", false);
		}
		if(ETCInput.GetButtonDown("AttackButton") && !startAttack) {
			Attack();
		}
	}

	IEnumerator StartAttack () { 
		startAttack  = true;
		// swingSide is flipped after each swing, so consecutive swings alternate sides.
		anim.SetBool("swingSide", swingSide);
		anim.SetTrigger("shoot");
		
		GetComponent<AudioSource>().clip = soundFire;
		GetComponent<AudioSource>().Play();

		// The hit is checked attackDelay seconds after the trigger and sound, not at the moment of
		// the press.
		yield return new WaitForSeconds(attackDelay);
		MakeHit();
		yield return new WaitForSeconds(fireSpeed-attackDelay);
		swingSide = !swingSide;
		startAttack = false;
	}
	
	void Attack() {
		if(!startAttack)
			StartCoroutine ("StartAttack");
	}
	

	void MakeHit () {
		Vector3 fwd = Camera.main.transform.TransformDirection (Vector3.forward);
		// Only the first collider along the camera's forward ray within attackRange counts;
		// anything with another tag is ignored.
		if (Physics.Raycast (Camera.main.transform.position, fwd, out hit, attackRange)) {
			
			if ( hit.collider.gameObject.tag == "Enemy") {
				GetComponent<AudioSource>().clip = soundHit;
				GetComponent<AudioSource>().Play();
				hit.collider.gameObject.GetComponent<AIController>().GetDamage(damage);
				
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				// The 0.001 offset along the normal places the effect just off the surface; the
				// copy is destroyed after 0.3 seconds.
				GameObject obj = (GameObject)Instantiate(particleHit, hit.point + hit.normal * .001f, hitRotation);
				Destroy(obj, .3f);
				return;
			}

			if (hit.collider.gameObject.tag == "Bochka") {
				hit.collider.gameObject.GetComponent<BochkaScript>().GetDamage();
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				// The barrel's own effect object is moved and shown rather than instantiated, so
				// only one exists per barrel.
				GameObject smallFire = hit.collider.gameObject.GetComponent<BochkaScript>().small_fire_smoke;
				if (smallFire) {
					smallFire.transform.position = hit.point + hit.normal * .001f;
					smallFire.transform.rotation = hitRotation;
					smallFire.SetActive(true);
				}
				return;
			}
		}
	}

	void OnDisable() {
		// The GameMenu lookup is checked because none may be found when this is disabled.
		if(name == "Knife" && FindObjectOfType<GameMenu>())
			FindObjectOfType<GameMenu>().HideKnifeImage();
		if(name == "Axe" && FindObjectOfType<GameMenu>())
			FindObjectOfType<GameMenu>().HideAxeImage();
	}
}
