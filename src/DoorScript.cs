/*
 * Handles a door's trigger through the GameMenu found in Start. Entering shows the use button when
 * doorKey is set, otherwise a key or energy hint chosen by keyImage, and leaving hides the element
 * that matches the flags at that moment. Key, switch and generator scripts set doorKey and
 * itemImage to unlock the door. Pressing aButton inside an unlocked trigger calls OpenDoor, which
 * plays the sound, starts every child DoorAnimation, reports level completion for a final door and
 * removes this component.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour
{
	public bool doorKey;
	public bool finalDoor;
	[HideInInspector]public bool itemImage;
    public bool keyImage = true;
    private bool used;
    private GameMenu gameMenu;

    void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
    }
	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (doorKey)
            {
                gameMenu.ShowUseButton();
            }
            else
            {
                if (keyImage)
                {
                    gameMenu.ShowKeyImage();
                }
                else
                {
                    gameMenu.ShowEnergyImage();
                }
            }			
		}
	}

    public void OnTriggerStay(Collider other)
    { 
		// OnTriggerStay repeats every physics step while the button is held. used makes the door open
		// only once, and only an unlocked door opens.
		if (other.gameObject.tag == "Player" && doorKey && gameMenu.aButton && !used )
		{
            used = true;
			OpenDoor ();
            if (itemImage)
            {
                gameMenu.HideItemKey();
            }
            gameMenu.HideUseButton();
		}    	        
    }          

	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (doorKey)
            {
                gameMenu.HideUseButton();
            }
            else
            {
                if (keyImage)
                {
                    gameMenu.HideKeyImage();
                }
                else
                {
                    gameMenu.HideEnergyImage();
                }
            }		
		}
	}
		
	/// <summary>
	/// Can also be called directly; it does not check doorKey.
	/// </summary>
	public void OpenDoor ()
	{
		GetComponent<AudioSource>().Play ();
		DoorAnimation[] d  = GetComponentsInChildren<DoorAnimation>();
		foreach (DoorAnimation da in d)
		{
		da.doorAnim = true;
		}
		if (finalDoor)
		{
			// Only the first LevelPortal found is told the level is done.
			FindObjectOfType<LevelPortal>().LevelDone();
		}
		// Removing the component ends all trigger handling for this door, while the child
		// DoorAnimation components keep running on their own.
		Destroy (this);
	}
}
