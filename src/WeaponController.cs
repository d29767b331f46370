/*
 * Controls the active weapon's firing, reloading and ammo counter. OnEnable reads a PlayerPrefs
 * flag, finds the GameMenu's ammo text, shows the icon chosen by the GameObject name and applies
 * per-weapon settings, and OnDisable undoes the UI and clears the coroutine flags. Each frame
 * Update polls ETCInput: Fire starts StartShoot, which casts one ray through CreateBullet and
 * blocks further shots for fireSpeed. Reload moves rounds from the reserve into the clip and
 * starts StartReload. The startShoot and startReload flags keep shots and reloads from
 * overlapping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponController : MonoBehaviour
{
	/// <summary>
	/// Clip capacity; _bullets is the loaded count and bullets the reserve.
	/// </summary>
	public int bulletsClip = 30;
	public int bullets = 65;
	public int _bullets = 30;
    private bool reloadIdle;
    private GameObject ammoText;

    public bool automat;
    public float fireSpeed = 0.16f;
    private float reloadSpeed = 2.5f;
    public int damage = 20;
    /// <summary>
    /// Spread: each shot offsets x and y by a random value in [-tochnost, tochnost] against a
    /// forward value of 1, so 0.05 tilts a ray by up to about 2.9 degrees per axis.
    /// </summary>
    public float tochnost;
    private float xRange;
    private float yRange;

	private Animator animator;
    public GameObject animObject;
	public GameObject muzzleFlash;
	public GameObject metalHit;
	public GameObject particleHit;
	public AudioClip soundFire;
	public AudioClip soundReload;
	private RaycastHit hit;
	private bool attackButton;
	private bool startShoot;
	private bool startMuzzleFlash;
	private bool startReload;
    private bool uBullets;
    private FPSController fpsController;


    void OnEnable()
    {
        // With PlayerPrefs key bullets at 1 the reserve starts at 99, and uBullets makes every
        // Reload set it back to 99.
        if (PlayerPrefs.GetInt("bullets") == 1)
        {
            uBullets = true;
            bullets = 99;
        }
        ammoText = FindObjectOfType<GameMenu>().ammoText;
        FindObjectOfType<GameMenu>().ShowWeaponControllerButtons();
        if (gameObject.name == "Pistolet")
        {
            FindObjectOfType<GameMenu>().ShowPistoletImage();
            animObject.transform.localPosition = new Vector3(0.06f, -0.15f, 0.16f);
            animObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }

        if (gameObject.name == "Avtomat")
        {
            FindObjectOfType<GameMenu>().ShowAvtomatImage();
            // Avtomat reloads in 3 s instead of 2.5 s.
            reloadSpeed = 3f;
        }
        if (gameObject.name == "Karabin")
        {
            FindObjectOfType<GameMenu>().ShowKarabinImage();
        }

        fpsController = FindObjectOfType<FPSController>();

        if (ammoText)
        {
            ammoText.SetActive(true);
            AmmoReload();
        }
    }

	void Start ()
	{
		animator = animObject.GetComponent<Animator>();
		// Clamps the starting clip to capacity, for example _bullets 40 with bulletsClip 30
		// becomes 30.
		if(_bullets > bulletsClip)
		{
			_bullets = bulletsClip;
		}        
	}

    void Update()
    {
        if (fpsController.s)
        {
            animator.SetBool("idle", true);
        }
        else {animator.SetBool("idle", false);}

        // Automatic weapons fire while the button is held, paced by fireSpeed; others need a fresh
        // press for each shot.
        if (automat)
        {
        	attackButton = ETCInput.GetButton("AttackButton");
        }
        else
        {
        	attackButton = ETCInput.GetButtonDown("AttackButton");    
        }

        if (attackButton)
        {
        	Fire();
        }

        if (ETCInput.GetButtonDown("ReloadButton"))
        {
        	Reload();
        }
    }

    void Fire()
    {
        // A shot needs ammo somewhere and no shot or reload in progress; if the clip is empty but
        // the reserve is not, the press triggers Reload instead.
        if (bullets + _bullets > 0 && !startShoot && !startReload)
        {
        	if(_bullets > 0)
    		{
    			StartCoroutine("StartShoot");
    		}
    		else
    		{
    			Reload();
    		}	
        }
    }

    void CreateBullet()
	{
		_bullets--;

		//Определение угла кручения пулі
		xRange = Random.Range(-tochnost, tochnost);
		yRange = Random.Range(-tochnost, tochnost);

		// The offset vector is turned into world space from the main camera, and the ray reaches
		// up to 100 units.
		Vector3 direction = Camera.main.transform.TransformDirection(xRange, yRange, 1);
		if (Physics.Raycast(Camera.main.transform.position, direction, out hit, 100))
		{
			// Any other surface gets a metalHit effect kept for 5 s, lifted 0.001 along the normal
			// so it sits just off the surface.
			if(hit.collider.gameObject.tag != "Enemy" && hit.collider.gameObject.tag != "Bochka")
            {
                Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                GameObject obj = (GameObject)Instantiate(metalHit, hit.point + hit.normal * 0.001f, rotation);
                Destroy(obj, 5);
            }
            if(hit.collider.gameObject.tag == "Enemy")
            {
                hit.collider.gameObject.GetComponent<AIController>().GetDamage(damage);
                Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                GameObject obj = (GameObject)Instantiate(particleHit, hit.point + hit.normal * 0.001f, rotation);
                Destroy(obj, 0.3f);
            }
            if (hit.collider.gameObject.tag == "Bochka")
            {
                // A Bochka takes damage and reuses its own small_fire_smoke object, moved to the
                // hit point, instead of spawning a new effect.
                hit.collider.gameObject.GetComponent<BochkaScript>().GetDamage();

                Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
                GameObject smallFire = hit.collider.gameObject.GetComponent<BochkaScript>().small_fire_smoke;
                if (smallFire)
                {
                    smallFire.transform.position = hit.point + hit.normal*0.001f;
                    smallFire.transform.rotation = rotation;
                    smallFire.SetActive(true);
                }
            }

		}
		// The counter is refreshed whether or not the ray hit anything.
		AmmoReload();
	}

	/// <summary>
	/// Example with a 30-round clip: 12 loaded and 65 in reserve gives a reserve of 65 - 18 = 47
	/// and a full clip; 12 loaded and 10 in reserve gives 22 loaded and 0 in reserve. With an empty
	/// reserve or a full clip nothing changes. The counts change at once, and StartReload only adds
	/// the animation, sound, delay and counter refresh when nothing is running.
	/// </summary>
	void Reload()
	{
		if (bullets != 0)
		{
			if(_bullets != bulletsClip)
			{
				if(bullets + _bullets >= bulletsClip)
				{
					bullets -= bulletsClip - _bullets;
					_bullets = bulletsClip;
				}
				else
				{
					_bullets += bullets;
					bullets = 0;
				}
                if (uBullets)
                {
                    bullets = 99;
                }
				if (!startReload && !startShoot)
    			{
    				StartCoroutine("StartReload");	
    			}			
                        
			}
		}
	}

	/// <summary>
	/// startShoot stays set for fireSpeed seconds, which caps the fire rate: 0.16 s gives at most
	/// about 6 shots per second.
	/// </summary>
	IEnumerator StartShoot()
	{
		startShoot = true;
		animator.SetTrigger("shoot");
		CreateBullet();
		// The flash lasts 0.1 s; a shot during that time does not restart it.
		if (!startMuzzleFlash)
		{
			StartCoroutine("StartMuzzleFlash");	
		}
		GetComponent<AudioSource>().clip = soundFire;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(fireSpeed);
		startShoot = false;
	}

	/// <summary>
	/// Blocks firing for reloadSpeed seconds; the counter shows the new numbers only when the wait
	/// ends.
	/// </summary>
	IEnumerator StartReload()
	{
		startReload = true;
		animator.SetTrigger("reload");
		GetComponent<AudioSource>().clip = soundReload;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(reloadSpeed);
		AmmoReload();
		startReload = false;
	}

	IEnumerator StartMuzzleFlash()
	{
		startMuzzleFlash = true;
        muzzleFlash.GetComponent<Renderer>().enabled = true;
        // Each flash turns the flash object 150 degrees further about its local z axis.
        muzzleFlash.transform.Rotate(0, 0, 150);
		yield return new WaitForSeconds(0.1f);
        muzzleFlash.GetComponent<Renderer>().enabled = false;
		startMuzzleFlash = false;
	}

	public void AmmoReload()
	{
		if (ammoText)
        {
            FindObjectOfType<GameMenu>().SetAmmo(_bullets, bullets);
        }
	}

    void OnDisable()
    {
        if (gameObject.name == "Pistolet")
        {
            if (FindObjectOfType<GameMenu>())
                FindObjectOfType<GameMenu>().HidePistoletImage();
        }
        if (gameObject.name == "Avtomat")
        {
            if (FindObjectOfType<GameMenu>())
                FindObjectOfType<GameMenu>().HideAvtomatImage();
        }
        if (gameObject.name == "Karabin")
        {
            if (FindObjectOfType<GameMenu>())
                FindObjectOfType<GameMenu>().HideKarabinImage();
        }
        if (ammoText)
        {
            ammoText.SetActive(false);
        }
        // Deactivating the weapon stops its coroutines before they clear their flags.
        startShoot = false;
        startReload = false;
        // The flash renderer only needs hiding if its coroutine was cut off midway.
        if (startMuzzleFlash)
        {
            startMuzzleFlash = false;
            muzzleFlash.GetComponent<Renderer>().enabled = false;
        }
    }
}
