/*
 * Moves a first-person player with a CharacterController. Update reads movement and look axes into
 * fields, using Input in the Windows editor and ETCInput elsewhere. FixedUpdate applies them: yaws
 * the body, pitches the camera within ±45 degrees, plays a footstep every half second while
 * moving, adds gravity while airborne, and moves at a fixed speed. It also sets s, which
 * BitaController reads to choose its idle animation.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class FPSController : MonoBehaviour {

	//Footstep timer
	float t = 0f;

	//ADD CharacterController to the hero
	CharacterController characterController;
	public float moveSpeed = 5;		//Speed movement
    public float rotateSpeed = 55;	//Speed rotation Hero & camera
	float cameraRotateX;
	Vector3 move = Vector3.zero;
	Vector3 gravity = Vector3.zero;
	float h;
	float v;
	float mouseX;
	float mouseY;
	public AudioClip footstepSound;
	[HideInInspector]
	public bool s;

	void Start() {
		characterController = gameObject.GetComponent<CharacterController>();
		GetComponent<AudioSource>().clip = footstepSound;
		if(Application.platform != RuntimePlatform.WindowsEditor) {
			// Outside the editor, the inspector value is replaced by the saved setting, defaulting
			// to 12.
			rotateSpeed = PlayerPrefs.GetFloat("RotateSpeed", 12);
		}

		//Get setting
		AudioListener.volume = PlayerPrefs.GetFloat("AudioVolume", 1f);
    }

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

	void FixedUpdate ()	{

		transform.Rotate(0, mouseX * Time.deltaTime * rotateSpeed, 0);
		cameraRotateX += -mouseY * rotateSpeed * Time.deltaTime;
		cameraRotateX = Mathf.Clamp(cameraRotateX, -45f, 45f);
		
		// The camera is reset to the body's facing each step, then pitched, so pitch never
		// accumulates on the transform itself.
		Camera.main.transform.forward = transform.forward;

		Camera.main.transform.Rotate(cameraRotateX, 0, 0);

		// Halving h changes only the direction because of the later Normalize: h=1, v=1 gives
		// (0.5,0,1), which becomes about (0.447,0,0.894).
		move = new Vector3(h/2, 0.0f, v);
		if (h !=0 || v !=0) {
			t += Time.deltaTime;
			if (t > .5f) {
				GetComponent<AudioSource>().Play();
				t = 0;
			}
			s = false;
		} else s = true;
		

		if (!characterController.isGrounded) {
			
			// Falling speed grows by a fifth of Physics.gravity per second and is reset once
			// grounded.
			gravity =  gravity + Physics.gravity * Time.deltaTime/5;
			move = move + gravity;
			
		}
		else gravity = Vector3.zero; 
		
		// After normalizing, any nonzero move, including pure gravity, travels at exactly
		// moveSpeed per second; a zero vector stays zero.
		move.Normalize ();
		move = transform.TransformDirection (move);
		characterController.Move(move * Time.deltaTime * moveSpeed);

	}
}
