/*
 * Plays an enemy's sounds from its AudioSource: moveSound starts as the source's own clip at
 * Start, and the other clips play as one-shots over it.
 */
using UnityEngine;

public class AISounds : MonoBehaviour
{
	private AudioSource oSource;
	public AudioClip moveSound;
	public AudioClip damageSound;
	public AudioClip dieSound;
	public AudioClip attackSound;

	void Start()
	{
		oSource = gameObject.GetComponent <AudioSource> ();
		oSource.clip = moveSound;
		oSource.Play();
	}
	public void MoveSound() 
	{
		oSource.PlayOneShot(moveSound);
	}
	public void DamageSound()
	{
		oSource.PlayOneShot(damageSound);
	}
	public void DieSound()
	{
		oSource.PlayOneShot(dieSound);
	}
	public void AttackSound()
	{
		oSource.PlayOneShot(attackSound);
	}
}
