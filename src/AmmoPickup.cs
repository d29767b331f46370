/*
 * Adds one clip of ammunition to a chosen player weapon when the player touches the pickup.
 */
using UnityEngine;

public class AmmoPickup : MonoBehaviour
{
	public enum AmmoType
	{
		pistolet = 0,
		avtomat = 1,
		karabin = 2,
	}
	public AmmoType ammoType;
	bool take;
	GameObject weaponObject;

	void Start()
	{
		// Each ammo type maps to a fixed slot of WeaponChange.AllWeaponList: pistolet to 2,
		// avtomat to 3 and karabin to 4.
		if (ammoType == AmmoType.pistolet) 
		{
			weaponObject = 
				GameObject.FindGameObjectWithTag ("Player").GetComponent<WeaponChange> ().AllWeaponList [2];
		}
		if (ammoType == AmmoType.avtomat) 
		{
			weaponObject = 
				GameObject.FindGameObjectWithTag ("Player").GetComponent<WeaponChange> ().AllWeaponList [3];
		}
		if (ammoType == AmmoType.karabin) 
		{
			weaponObject = 
				GameObject.FindGameObjectWithTag ("Player").GetComponent<WeaponChange> ().AllWeaponList [4];
		}
	}
	void OnTriggerEnter (Collider other)
	{
		// take blocks a second pickup while the object lingers for 0.2 seconds after its sound
		// starts. AmmoReload goes to whichever WeaponController is found first.
		if (other.gameObject.tag == "Player" && take == false) 
		{
			weaponObject.GetComponent<WeaponController> ().bullets += weaponObject.GetComponent<WeaponController> ().bulletsClip;
			if (FindObjectOfType<WeaponController> ())
				FindObjectOfType<WeaponController> ().AmmoReload ();
			GetComponent<AudioSource> ().Play ();
			take = true;
			Destroy (gameObject, 0.2f);
		}
	}
}
