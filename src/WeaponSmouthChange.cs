/*
 * Plays a weapon swap motion when WSmouthChange is called. MoveDown moves the object down at
 * tSpeed per second until its local y falls to -0.5, then MoveUp raises it until y reaches -0.1
 * and snaps it to the local origin.
 */
using UnityEngine;
using System.Collections;

public class WeaponSmouthChange : MonoBehaviour
{
    public float tSpeed = 5.0f;

    public void WSmouthChange()
    {
        StartCoroutine("MoveDown");
    }

    IEnumerator MoveDown()
    {
        while (transform.localPosition.y > -0.5f)
        {
            transform.Translate(0, -tSpeed * Time.deltaTime, 0);
            yield return null;
        }
        StartCoroutine("MoveUp");
    }
    IEnumerator MoveUp()
    {
        while (transform.localPosition.y < -0.1f)
        {
            transform.Translate(0, tSpeed * Time.deltaTime, 0);
            yield return null;
        }
        transform.localPosition = Vector3.zero;
    }
}
