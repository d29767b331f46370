/*
 * Handles a canister pickup: entering the trigger shows the take button and leaving hides it. The
 * first aButton press inside plays the sound, marks the linked generator as fueled and flags it to
 * hide the canister icon when used, and destroys this object after 0.2 s.
 */
using UnityEngine;

public class KanistraScript : MonoBehaviour
{
    public GameObject generator;
    private bool used;
    private GameMenu gameMenu;

    public void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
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
            used = true;
            GetComponent<AudioSource>().Play();
            if (generator)
            {
                generator.GetComponent<GeneratorScript>().kanistra = true;
                // The canister icon is shown only when a generator is linked.
                gameMenu.ShowItemKanistra();
                generator.GetComponent<GeneratorScript>().itemImage = true;
            }
            gameMenu.HideTakeButton();
            Destroy(gameObject , 0.2f);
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
