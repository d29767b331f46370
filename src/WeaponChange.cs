using UnityEngine;
using System.Collections.Generic;

public class WeaponChange : MonoBehaviour {
	
	[HideInInspector]
	public int currentWeapon = 0;

	public List<GameObject> weaponList;
	public List<GameObject> AllWeaponList;


	public void NewWeapon () {
		Camera.main.fieldOfView = 55;
		weaponList[currentWeapon].SetActive(false);
		// The new weapon is taken to be the last entry in weaponList.
		currentWeapon =weaponList.Count-1;
		weaponList[currentWeapon].SetActive(true);
		
		//Красота анимации при смене оружия
		FindObjectOfType<WeaponSmouthChange>().WSmouthChange();
	}
	
	public void SetWeapon (int i) {
		// Every weapon is switched off first. i must be a valid index.
		foreach(GameObject go in weaponList) {
			go.SetActive(false);
		}
		weaponList[i].SetActive(true);
		currentWeapon = i;
	}

	// Update is called once per frame
	void Update () {
		//Если нажата кнопка следующего оружия
		if (ETCInput.GetButtonDown("RightButton") && weaponList.Count > 1) {
			// Each switch resets the field of view to 55.
			Camera.main.fieldOfView = 55;
			weaponList[currentWeapon].SetActive(false);	//Отключаем текущее оружие
			currentWeapon++;	//Включаем следующее оружие
			
			// Wraps past the end. With 3 weapons, index 2 goes to 0.
			if(currentWeapon > weaponList.Count-1) {
				currentWeapon = 0;
			}
			
			weaponList[currentWeapon].SetActive(true);
			
			//Красота анимации при смене оружия
			FindObjectOfType<WeaponSmouthChange>().WSmouthChange();
		}
		
		//Если нажата кнопка предыдущего оружия
		if (ETCInput.GetButtonDown("LeftButton") && weaponList.Count > 1) {
			Camera.main.fieldOfView = 55;
			weaponList[currentWeapon].SetActive(false);	//Отключаем текущее оружие
			
			currentWeapon--;	//Включаем предыдущее оружие
			
			// Wraps below zero. With 3 weapons, index 0 goes to 2.
			if(currentWeapon < 0) {
				currentWeapon = weaponList.Count-1;
			}
			
			weaponList[currentWeapon].SetActive(true);
			
			//Красота анимации при смене оружия
			FindObjectOfType<WeaponSmouthChange>().WSmouthChange();
		}


	}
}
