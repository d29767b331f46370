/*
 * Handles a kran fixture's trigger through the GameMenu and Mobile/Diffuse shader looked up in
 * Start. kran, cleared by KranItemScript until its item is taken, chooses between the use button
 * and a hint image on entry and exit. The first aButton press inside activates the ruchka handle
 * and starts its DoorAnimation, plays the optional sound, swaps child materials to the plain
 * shader and calls TurnOffParticleObject on the CubeGameOver of go. It then removes itself.
 */
using UnityEngine;

public class KranScript : MonoBehaviour
{
    public GameObject go;
    public Transform ruchka;
	private Shader diffuseShader;
    public bool kran = true;
    [HideInInspector]public bool itemImage;
    private bool used;
    private GameMenu gameMenu;

    public void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
        diffuseShader = Shader.Find("Mobile/Diffuse");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (kran)
            {
                gameMenu.ShowUseButton();
            }
            else
            {
                gameMenu.ShowKranImage();
            }

        }
    }

    public void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Player" && gameMenu.aButton && !used)
        {
            used = true;
			// The handle is activated first because the Update of its DoorAnimation runs only on
			// an active object.
			ruchka.gameObject.SetActive(true);
			if(GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
            ruchka.gameObject.GetComponent<DoorAnimation>().doorAnim = true;
            LightOff();
            if (itemImage)
            {
                gameMenu.HideItemKran();
            }
            go.GetComponent<CubeGameOver>().TurnOffParticleObject();
            gameMenu.HideUseButton();
            // Once this component is gone, OnTriggerExit no longer runs for it, which is why the
            // use button is hidden just before.
            Destroy(this);

        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (kran)
            {
                gameMenu.HideUseButton();
            }
            else
            {
                gameMenu.HideKranImage();
            }
        }
    }

    public void LightOff()
    {
        foreach (Renderer child in GetComponentsInChildren<Renderer>())
        {
            foreach (Material mat in child.materials)
            {
                mat.shader = diffuseShader;
            }
        }
    }
}
