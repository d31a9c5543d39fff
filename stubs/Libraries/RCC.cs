// Stand-in for the RCC (Realistic Car Controller) package: the player's car controller, its camera and mobile buttons hub.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float maxspeed = 120f;
	public float speed;
	public bool useAccelerometerForSteer;
	public bool mobileController = true;
	public bool canControl = true;
}

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}

public class RCCMobileButtons : MonoBehaviour
{
	public GameObject gasButton;
	public GameObject brakeButton;
}
