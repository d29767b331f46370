/*
 * Handles a key pickup: entering the trigger shows the take button and leaving hides it. The first
 * aButton press inside plays the key sound, unlocks the linked door, flags it to hide the key icon
 * when opened, shows that icon and destroys the key after 0.2 s.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour
{
	public GameObject door;
    private bool used;
    private GameMenu gameMenu;

    public void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
        // A key placed without an AudioSource gets one here, with the keysound clip loaded from
        // Resources, so the Play call on pickup has a source.
        if (!gameObject.GetComponent<AudioSource>())
        {
            gameObject.AddComponent<AudioSource>();
            gameObject.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("keysound");
        }
    }

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            gameMenu.ShowTakeButton();
		}
	}

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player" && gameMenu.aButton && !used)
        {
            // used makes the pickup run only once while the player stays in the trigger.
            used = true;
            GetComponent<AudioSource>().Play();
			if(door)
			{
				door.GetComponent<DoorScript>().doorKey = true;
				door.GetComponent<DoorScript>().itemImage = true;
			}
            // The key icon is shown even when no door is linked.
            gameMenu.ShowItemKey();
            gameMenu.HideTakeButton();
            Destroy(gameObject, 0.2f);
        }
    }

	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            gameMenu.HideTakeButton();	
		}
	}
}
