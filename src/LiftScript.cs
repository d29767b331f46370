/*
 * Runs a lift ride once when the player enters: it moves the object named FPSPlayer to v3's
 * position and rotation, waits 1.5 s, opens doors d1 and d2 through their DoorAnimation, plays the
 * sound and destroys the lift object. Meanwhile OnGUI draws fadeTexture over the whole screen.
 */
using UnityEngine;
using System.Collections;

public class LiftScript : MonoBehaviour
{
	public GameObject d1;
	public GameObject d2;
	public Transform v3;
	public Texture fadeTexture;

	private bool startLift;
	private float t = 2f;

	private void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && !startLift)
		{
			StartCoroutine("StartLift");
		}
	}

	IEnumerator StartLift()
	{
		startLift = true;
		GameObject.Find("FPSPlayer").transform.position = v3.position;
		GameObject.Find("FPSPlayer").transform.rotation = v3.rotation;
		yield return new WaitForSeconds(1.5f);
		d1.GetComponent<DoorAnimation>().doorAnim = true;
		d2.GetComponent<DoorAnimation>().doorAnim = true;
		GetComponent<AudioSource>().Play();
		Destroy(gameObject);
	}

	private void OnGUI ()
	{
		if (startLift)
		{			
			// t starts at 2, and each OnGUI call subtracts half the frame's deltaTime before it is
			// used as the texture's alpha.
			t -= Time.deltaTime / 2;
			GUI.color = new Color(1,1,1,t);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeTexture);
		}
	}
}
