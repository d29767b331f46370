/*
 * Handles a wall switch that unlocks a linked door once powered. generator, set by
 * GeneratorScript, chooses between the use button and an energy hint on entry and exit. The first
 * aButton press inside plays the sound, animates the ruchka handle through its DoorAnimation,
 * swaps child materials to Mobile/Diffuse, sets the door's doorKey and removes this component.
 */
using UnityEngine;

public class SwitchScript : MonoBehaviour
{
	public GameObject door;
    public Transform ruchka;
    private Shader diffuseShader;
    public bool generator = true;
    private bool used;
    private GameMenu gameMenu;

    public void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
        diffuseShader = Shader.Find("Mobile/Diffuse");
    }

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (generator)
            {
                gameMenu.ShowUseButton();
            }
            else
            {
                gameMenu.ShowEnergyImage();
            }
			
		}
	}

    public void OnTriggerStay(Collider other)
    {

        // used makes the use run only once, even though OnTriggerStay repeats while the button is
        // held.
        if (other.gameObject.tag == "Player" && gameMenu.aButton && !used )
        {
            used = true;
            GetComponent<AudioSource>().Play();
            // The handle is not activated here, so it must already be active for its DoorAnimation
            // to run.
            ruchka.gameObject.GetComponent<DoorAnimation>().doorAnim = true;
            LightOff();
            // This only unlocks the door; the player still presses aButton at the door's own
            // DoorScript trigger to open it.
            door.GetComponent<DoorScript>().doorKey = true; 
            gameMenu.HideUseButton();
            Destroy(this);
			
        }
    } 

	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (generator)
            {
                gameMenu.HideUseButton();
            }
            else
            {
                gameMenu.HideEnergyImage();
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
