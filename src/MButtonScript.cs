/*
 * On-screen button that holds one virtual button true while pressed and false after release.
 */
using UnityEngine;

public class MButtonScript : MonoBehaviour
{
    [SerializeField]
    private MIButton _buttonName;

    public void OnDown()
    {
        InputManager.SetButton(_buttonName, true);
    }

    public void OnUp()
    {
        InputManager.SetButton(_buttonName, false);
    }
}
