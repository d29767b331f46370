using UnityEngine;

public class FadeIn : MonoBehaviour {
	/// <summary>
	/// Drawn full screen with alpha t each GUI pass while startFade is set.
	/// </summary>
	public Texture fadeTexture; // fading color (black)
	public bool  startFade = false; // start fadeIn?
	public float t  = 2.0f; // fade time

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// start fading
		if(startFade ==true)
			t -= Time.deltaTime/2.0f;

		// once t<0 disable the fading script
		if(t < 0)
			{
			// Once disabled, Update stops lowering t and OnGUI stops drawing, which ends the fade.
			GetComponent<FadeIn>().enabled = false;
			}
	}

	private void OnGUI()
	{
		// start fading
		if(startFade == true)
		{
			GUI.color = new Color(1, 1, 1, t);
			GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height), fadeTexture);
		}
	}
}
