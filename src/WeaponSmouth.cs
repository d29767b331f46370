/*
 * Sways the weapon against look input. Update reads the Mouse X and Mouse Y axes, from Input in
 * the Windows editor and from ETCInput elsewhere. FixedUpdate turns them into an offset from the
 * local position saved in Start and eases the object toward it.
 */
using UnityEngine;

public class WeaponSmouth : MonoBehaviour
{
    private float smooth = 1f;
    private float amount = 0.01f;
    private float MaxAmount = 0.05f;

    private Vector3 def;
    private float factorX;
    private float factorY;
    private float mouseX;
    private float mouseY;

    void Start()
    {
        def = transform.localPosition;
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
        }
        else {
            mouseX = ETCInput.GetAxis("Mouse X");
            mouseY = ETCInput.GetAxis("Mouse Y");
        }

    }
    void FixedUpdate()
    {
        // Each axis is scaled by 0.01 and clamped to ±0.05, so an axis value of 3 gives -0.03 and
        // 8 gives -0.08, clamped to -0.05.
        factorX = -mouseX * amount;
        factorY = -mouseY * amount;      

        if (factorX > MaxAmount)
        {
            factorX = MaxAmount;
        }
        if (factorX < -MaxAmount)
        {
            factorX = -MaxAmount;
        }

        if (factorY > MaxAmount)
        {
            factorY = MaxAmount;
        }
        if (factorY < -MaxAmount)
        {
            factorY = -MaxAmount;
        }

        Vector3 final = new Vector3(def.x + factorX, def.y + factorY, def.z);

        // In FixedUpdate, deltaTime is the fixed step, so with smooth 1 and a 0.02 s step each
        // call covers 2% of the remaining distance.
        transform.localPosition = Vector3.Lerp(transform.localPosition, final, Time.deltaTime * smooth);
    }
}
