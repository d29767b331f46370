/*
 * A Player-tagged collider entering this trigger takes 150 damage via the scene's PlayerHealth and
 * hides GameMenu's continue button.
 */
using UnityEngine;

public class CubeGameOver : MonoBehaviour
{
	public void OnTriggerEnter( Collider other )
	{
		// check player entered
		if( other.gameObject.tag == "Player" )
		{
			// apply damage
			FindObjectOfType<PlayerHealth>().ApplyDamage(150f);
			FindObjectOfType<GameMenu>().HideContinueButton();
		}
		
	}

	public void TurnOffParticleObject()
	{	
		Destroy(gameObject);
	}
}
