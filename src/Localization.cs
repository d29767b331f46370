using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	public static int cgl = -1;

	string s;

	public void OnEnable() {
		if (cgl == -1) {
			cgl = PlayerPrefs.GetInt ("cgl", 0);
		}

		s = gameObject.name;
		if (cgl == 0) gameObject.GetComponent<Text> ().text = LocalizationDb.Eng (s);
		if (cgl == 1) gameObject.GetComponent<Text> ().text = LocalizationDb.Rus (s);
		if (cgl == 2) gameObject.GetComponent<Text> ().text = LocalizationDb.De (s);

		Destroy (this);
	}

}
