/*
 * Sets a comic caption from LocalizationComixDB and fits a backing image named "c" behind it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationComix : MonoBehaviour {

	public int aColor;
	public int a;

	private Text label;
	private RectTransform rt;

	private void OnEnable() {
		LocalizationComixDB.InitComix ();

		label = gameObject.GetComponent<Text> ();
		label.text = LocalizationComixDB.comix[a];
		// The found object is renamed so the next caption's Find("c") picks up a different object.
		// Its colour is yellow for aColor 1, white for 2, and unchanged otherwise. The height
		// follows the text's preferred height and the width adds 5 to the label's width.
		if (GameObject.Find ("c")) {
			GameObject go = GameObject.Find ("c");
			go.name = gameObject.name + "c";
			if (aColor == 1) go.GetComponent<Image> ().color = Color.yellow;
			if (aColor == 2) go.GetComponent<Image> ().color = Color.white;
			rt = go.GetComponent<RectTransform> ();
			rt.position = label.GetComponent<RectTransform> ().position;
			rt.sizeDelta = new Vector2 (gameObject.GetComponent<RectTransform> ().sizeDelta.x + 5, label.preferredHeight);
		}
	}


}
