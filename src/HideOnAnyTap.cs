/*
 * Deactivates its own object on the first frame with any touch; it stays hidden until something
 * reactivates it.
 */
using UnityEngine;

public class HideOnAnyTap : MonoBehaviour
{
    private void Update()
    {
        if (Input.touchCount > 0)
        {
            gameObject.SetActive(false);
        }
    }
}
