using UnityEngine;
using UnityEngine.UI;

public class LocalizationComix : MonoBehaviour {

	public int aColor;
	public int a;

	private Text t;
	private RectTransform rt;

	private void OnEnable() {
		LocalizationComixDB.InitComix ();

		t = gameObject.GetComponent<Text> ();
		t.text = LocalizationComixDB.comix[a];
		if (GameObject.Find ("c")) {
			GameObject go = GameObject.Find ("c");
			go.name = gameObject.name + "c";
			if (aColor == 1) go.GetComponent<Image> ().color = Color.yellow;
			if (aColor == 2) go.GetComponent<Image> ().color = Color.white;
			rt = go.GetComponent<RectTransform> ();
			rt.position = t.GetComponent<RectTransform> ().position;
			rt.sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform> ().sizeDelta.x + 5, t.preferredHeight);
		}
	}


}
