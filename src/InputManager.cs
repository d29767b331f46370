/*
 * Reads the movement and look axes every frame into public fields for other components to read,
 * using Input in the Windows editor and ETCInput on other platforms.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	public float h;
	public float v;
	public float mouseX;
	public float mouseY;

	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			h = Input.GetAxis("Horizontal");
			v = Input.GetAxis("Vertical");
			mouseX = Input.GetAxis("Mouse X");
			mouseY = Input.GetAxis("Mouse Y");
		} else {
			h = ETCInput.GetAxis("Horizontal");
			v = ETCInput.GetAxis("Vertical");
			mouseX = ETCInput.GetAxis("Mouse X");
			mouseY = ETCInput.GetAxis("Mouse Y");
		}
	}

}
