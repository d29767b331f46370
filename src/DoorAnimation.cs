/*
 * Once doorAnim is set, each frame rotates and moves this object by its per-second speeds until
 * yTime seconds have built up, with every child collider turned off during the motion. Afterwards
 * it turns them back on and removes only this component, leaving the object in its final pose.
 */
using UnityEngine;

public class DoorAnimation : MonoBehaviour
{
	public bool doorAnim;
	public float yTime = 1f;
	public float yRSpeed = 100f;
	public float xRSpeed;
	public float zRSpeed;
	public float xMSpeed;
    public float yMSpeed;
	public float zMSpeed = 2f;

	private float y;  
	private bool collidersOff;
   
	void Update ()
	{
		if(doorAnim)
		{
			if (y < yTime)
			{					
				y += Time.deltaTime;
				transform.Rotate(xRSpeed * Time.deltaTime, yRSpeed * Time.deltaTime, zRSpeed * Time.deltaTime);
				transform.Translate(xMSpeed * Time.deltaTime, yMSpeed * Time.deltaTime, zMSpeed * Time.deltaTime);

				if(!collidersOff)
				{
					Collider[] cols = GetComponentsInChildren<Collider>();
					foreach(Collider c in cols)
					{
						c.enabled = false;
					}
					collidersOff = true;
				}			
			}
			else
			{
				Collider[] cols = GetComponentsInChildren<Collider>();
				foreach(Collider c in cols)
				{
					c.enabled = true;
				}
				// Destroy takes effect at the end of the frame, so the re-enable loop runs once.
				Destroy(this);
			}
		}
	}
}
