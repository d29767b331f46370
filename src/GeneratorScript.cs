/*
 * Handles a generator's trigger through the GameMenu and Mobile/Diffuse shader looked up once in
 * Start. kanistra, set by the canister pickup, chooses between the use button and a canister hint
 * on entry and exit. The first aButton press inside the trigger plays the sound, swaps child
 * materials to the plain shader through LightOff, powers the linked switchObject and hides the
 * canister icon if itemImage was set.
 */
using UnityEngine;

public class GeneratorScript : MonoBehaviour
{    
	public GameObject switchObject;
    private Shader diffuseShader;
    public bool kanistra = true;
    public bool noSwitch;
    [HideInInspector]public bool itemImage;
    private bool used;
    private GameMenu gameMenu;

    void Start()
    {
        gameMenu = FindObjectOfType<GameMenu>();
        diffuseShader = Shader.Find("Mobile/Diffuse");
    }

	public void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (kanistra)
            {
                gameMenu.ShowUseButton();
            }
            else
            {
                gameMenu.ShowKanistraImage();
            }
			
		}
	}

    public void OnTriggerStay(Collider other)
    {       

        // used makes the use run only once. The component then removes itself after 0.2 s.
        if (other.gameObject.tag == "Player" && gameMenu.aButton && !used)
        {
            used = true;
            GetComponent<AudioSource>().Play();
            LightOff();
			if(switchObject)
			{
                // With noSwitch the linked object is a door and is unlocked directly; otherwise
                // its SwitchScript gets generator set, so its trigger offers the use button
                // instead of the energy hint.
                if (noSwitch)
                {
                    switchObject.GetComponent<DoorScript>().doorKey = true;
                }
                else
                {
                    switchObject.GetComponent<SwitchScript>().generator = true;
                }
				
			}
            if (itemImage)
            {
                gameMenu.HideItemKanistra();
            }
            gameMenu.HideUseButton();
            // The 0.2 s delay keeps the component alive briefly after the press.
            Destroy(this, 0.2f);			
        }
    } 

	public void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
            if (kanistra)
            {
                gameMenu.HideUseButton();
            }
            else
            {
                gameMenu.HideKanistraImage();
            }	
		}
	}		

	/// <summary>
	/// Reading Renderer.materials gives this renderer its own material instances, so the shader
	/// change does not reach other objects that share the same materials.
	/// </summary>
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
