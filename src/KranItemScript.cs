/*
 * Handles a pickup for the kran item, paired with a KranScript through the kran field. Start
 * clears that script's kran flag, and the first aButton press inside the trigger sets it again
 * together with itemImage, shows the item icon, hides the take button and destroys this object
 * after 0.2 s.
 */
using UnityEngine;

public class KranItemScript : MonoBehaviour
{
    public GameObject kran;
    private bool used;
    private GameMenu gameMenu;

    public void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
        // With the flag cleared, the linked KranScript shows its hint image instead of the use
        // button until this item is picked up.
        if (kran)
        {
            kran.GetComponent<KranScript>().kran = false;
        }
    }

    public void OnTriggerEnter(Collider other)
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
            // used makes the pickup run only once. The sound is optional here, so it is checked
            // first.
            used = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
            if (kran)
            {
                kran.GetComponent<KranScript>().kran = true;
                kran.GetComponent<KranScript>().itemImage = true;
            }
            gameMenu.ShowItemKran();
            gameMenu.HideTakeButton();
            Destroy(gameObject, 0.2f);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameMenu.HideTakeButton();
        }
    }
}
