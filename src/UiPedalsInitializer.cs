/*
 * On every enable, points the RCCMobileButtons hub's gas and brake slots at this object's own
 * pedal buttons.
 */
using UnityEngine;

public class UiPedalsInitializer : MonoBehaviour
{
	public RCCMobileButtons ButtonsHub;
	public GameObject GasButton;
	public GameObject BrakeButton;

	private void OnEnable()
	{
		ButtonsHub.gasButton = GasButton;
		ButtonsHub.brakeButton = BrakeButton; 
	}
}
