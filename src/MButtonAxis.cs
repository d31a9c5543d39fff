/*
 * On-screen button that writes its preset value to one virtual axis while pressed.
 */
using UnityEngine;

public class MButtonAxis : MonoBehaviour
{
    [SerializeField]
    private Axis _axisName;
    [SerializeField]
    private float _pressedValue;

    public void OnDown()
    {
        InputManager.SetAxis(_axisName, _pressedValue);
    }

    public void OnUp()
    {
        // Release writes 0 whatever other buttons on the same axis are doing.
        InputManager.SetAxis(_axisName, 0.0f);
    }
}
