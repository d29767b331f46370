/*
 * Carries the player's weapons and ammo from one level to the next through PlayerPrefs and loads
 * the following comic scene. Awake reads the game mode and may strip ammo pickups, OnEnable finds
 * the player, and Start restores saved weapons. LevelDone, reached through the trigger or
 * GameMenu, saves the state before changing scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelPortal : MonoBehaviour {
	private List<GameObject> wList;
	private List<GameObject> awList;
	/// <summary>
	/// Static, so other scripts can read the mode without holding a reference to the portal.
	/// </summary>
	public static int gameMode = 0;

	/// <summary>
	/// Found by name in OnEnable, which Unity runs before Start, so LoadPlayer can use it.
	/// </summary>
	private GameObject player;

	//player
	private int axe = -1, pistolet = -1, avtomat = -1, karabin = -1;


	/// <summary>
	/// When the "bullets" pref is 1, every object tagged "ammo" is removed as the scene starts.
	/// </summary>
	public void Awake() {
		gameMode = PlayerPrefs.GetInt ("mode", 0);
		if (PlayerPrefs.GetInt ("bullets", 0) == 1) {
			foreach (GameObject item in GameObject.FindGameObjectsWithTag ("ammo")) {
				Destroy (item);
			}
		}
	}

	private void OnEnable() {
		player = GameObject.Find ("FPSPlayer");
	}

	private void Start() {
		LoadPlayer ();
	}

	/// <summary>
	/// Saving has to come first, since LoadLevel ends this scene. Scene name example: build index 3
	/// gives "Comix_04". The two named scenes skip the zero, so index 9 gives "Comix_10".
	/// </summary>
	public void LevelDone() {
		SavePlayer ();
		FindObjectOfType<GameMenu>().ShowLoadingImage ();
		
		if (Application.loadedLevelName == "Scene_09" || Application.loadedLevelName == "Scene_010") {
			Application.LoadLevel ("Comix_" + (Application.loadedLevel + 1).ToString());
		} else {
			Application.LoadLevel ("Comix_0" + (Application.loadedLevel + 1).ToString());
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			LevelDone ();
		}
	}

	/// <summary>
	/// A stored value of -1 means the weapon is not owned. For a firearm, any other value is its
	/// total ammo, which is split into _bullets (the clip) and bullets (the reserve). Example: clip
	/// size 12 and stored 30 give 12 and 18; stored 5 gives 5 and 0. The axe is added only when its
	/// value is 1. The current weapon is restored only when the saved index is above 0.
	/// </summary>
	private void LoadPlayer() {
		axe 	 = PlayerPrefs.GetInt ("axe", -1);
		pistolet = PlayerPrefs.GetInt ("pistolet", -1);
		avtomat  = PlayerPrefs.GetInt ("avtomat", -1);
		karabin  = PlayerPrefs.GetInt ("karabin", -1);

		wList = player.GetComponent <WeaponChange> ().weaponList;
		awList = player.GetComponent <WeaponChange> ().AllWeaponList;

		if (axe == 1) {
			wList.Add (awList[1]);
		}
		if (pistolet >= 0) {
			wList.Add (awList[2]);
			int clipSize = awList[2].GetComponent<WeaponController> ().bulletsClip;
			if (pistolet <= clipSize) {
				awList [2].GetComponent<WeaponController> ()._bullets = pistolet;
				awList [2].GetComponent<WeaponController> ().bullets = 0;
			} else {
				awList [2].GetComponent<WeaponController> ()._bullets = clipSize;
				awList [2].GetComponent<WeaponController> ().bullets = pistolet - clipSize;
			}
		}
		if (avtomat >= 0) {
			wList.Add (awList[3]);
			int clipSize = awList[3].GetComponent<WeaponController> ().bulletsClip;
			if (avtomat <= clipSize) {
				awList [3].GetComponent<WeaponController> ()._bullets = avtomat;
				awList [3].GetComponent<WeaponController> ().bullets = 0;
			} else {
				awList [3].GetComponent<WeaponController> ()._bullets = clipSize;
				awList [3].GetComponent<WeaponController> ().bullets = avtomat - clipSize;
			}
		}
		if (karabin >= 0) {
			wList.Add (awList[4]);
			int clipSize = awList[4].GetComponent<WeaponController> ().bulletsClip;
			if (karabin <= clipSize) {
				awList [4].GetComponent<WeaponController> ()._bullets = karabin;
				awList [4].GetComponent<WeaponController> ().bullets = 0;
			} else {
				awList [4].GetComponent<WeaponController> ()._bullets = clipSize;
				awList [4].GetComponent<WeaponController> ().bullets = karabin - clipSize;
			}
		}
		if(PlayerPrefs.GetInt ("cWeapon", 0) > 0) {
			FindObjectOfType<WeaponChange> ().SetWeapon (PlayerPrefs.GetInt ("cWeapon", 0));
		}
	}

	/// <summary>
	/// Weapons are matched by GameObject name. Fields still hold the values LoadPlayer read, so a
	/// weapon that is not in the list keeps its previous saved value.
	/// </summary>
	private void SavePlayer() {
		wList = player.GetComponent <WeaponChange> ().weaponList;
		foreach(GameObject item in wList) {
			if (item.name == "Axe") {
				axe = 1;
			}
			if (item.name == "Pistolet") {
				pistolet = item.GetComponent<WeaponController> ().bullets + item.GetComponent<WeaponController> ()._bullets;
			}
			if (item.name == "Avtomat") {
				avtomat = item.GetComponent<WeaponController> ().bullets + item.GetComponent<WeaponController> ()._bullets;
			}
			if (item.name == "Karabin") {
				karabin = item.GetComponent<WeaponController> ().bullets + item.GetComponent<WeaponController> ()._bullets;
			}
		}
		// The level counter advances except on "Scene_010".
		if (Application.loadedLevelName != "Scene_010") {
			PlayerPrefs.SetInt ("level", Application.loadedLevel+1);
		}
		PlayerPrefs.SetInt ("cWeapon", FindObjectOfType<WeaponChange> ().currentWeapon);
		PlayerPrefs.SetInt ("axe", axe);
		PlayerPrefs.SetInt ("pistolet", pistolet);
		PlayerPrefs.SetInt ("avtomat", avtomat);
		PlayerPrefs.SetInt ("karabin", karabin);
	}
}
