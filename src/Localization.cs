/*
 * Fills this object's Text once, looking up the GameObject's name in the table for the language in
 * the "cgl" pref. It then removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	public static int cgl = -1;

	string key;

	public void OnEnable() {
		// The pref is read only once per run and cached in the static field. Values other than 0–2
		// leave the text unchanged.
		if (cgl == -1) {
			cgl = PlayerPrefs.GetInt ("cgl", 0);
		}

		key = gameObject.name;
		if (cgl == 0) gameObject.GetComponent<Text> ().text = LocalizationDb.Eng (key);
		if (cgl == 1) gameObject.GetComponent<Text> ().text = LocalizationDb.Rus (key);
		if (cgl == 2) gameObject.GetComponent<Text> ().text = LocalizationDb.De (key);

		Destroy (this);
	}

}
