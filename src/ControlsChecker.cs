/*
 * Syncs a toggle group with ControlsManager: Start turns on the toggle for the stored control
 * type, and each change records the index and marks controls as set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsChecker : MonoBehaviour
{
    public Toggle[] Toggles;

    private void Start()
    {
        // ControlTypeValue must be a valid index into Toggles.
        Toggles[ControlsManager.ControlTypeValue].isOn = true;
    }

    public void OnValueChange(int index)
    {
        ControlsManager.IsControlsSet = true;

        ControlsManager.ControlTypeValue = index;
    }
}
