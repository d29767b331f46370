/*
 * Spins the object by rotationSpeed degrees per second each frame, in edit mode as well. Awake
 * removes its collider and, on static objects, this component.
 */
using UnityEngine;

[ExecuteInEditMode]
public class fanRotate : MonoBehaviour {
	
public Vector3 rotationSpeed = new Vector3(0, 0, 0);
	void Awake()
	{   
		Destroy(GetComponent<Collider>());
		if(gameObject.isStatic)
			DestroyImmediate(this);
	}    
	

	void Update () {
	
		transform.Rotate(rotationSpeed * Time.deltaTime);
		
	}
	
}
