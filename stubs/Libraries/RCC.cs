// Stand-in for the RCC (Realistic Car Controller) package: the player's car controller, its camera and mobile buttons hub.
// Like the package in the game's project, it is compiled with the game's scripts, whose InputManager it reads.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	private const float Acceleration = 40f;
	private const float Braking = 120f;
	private const float SteerSpeed = 120f;

	public float maxspeed = 120f;
	public float speed;
	public bool useAccelerometerForSteer;
	public bool mobileController = true;
	public bool canControl = true;

	private Rigidbody _rigid;

	private void Awake()
	{
		_rigid = GetComponent<Rigidbody>();
	}

	private void FixedUpdate()
	{
		float throttle = canControl ? InputManager.GetAxis(Axis.Vertical) : 0f;
		float steer = !canControl ? 0f : useAccelerometerForSteer ? Mathf.Clamp(Input.acceleration.x, -1f, 1f) : InputManager.GetAxis(Axis.Horizontal);
		bool brake = canControl && InputManager.GetButton(MIButton.Handbrake);
		Vector3 velocity = _rigid.velocity;
		speed = new Vector3(velocity.x, 0f, velocity.z).magnitude * 3.6f;
		speed = Mathf.MoveTowards(speed, brake ? 0f : maxspeed * throttle, (brake ? Braking : Acceleration) * Time.fixedDeltaTime);
		float turn = speed > 1f ? steer * SteerSpeed * Time.fixedDeltaTime : 0f;
		transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + turn, 0f);
		_rigid.velocity = transform.forward * (speed / 3.6f) + Vector3.up * velocity.y;
	}
}

public class RCCCarCamera : MonoBehaviour
{
	private const float Distance = 6f;
	private const float Height = 2.5f;

	public Transform playerCar;

	private void Update()
	{
		if (!playerCar)
			return;
		transform.position = playerCar.position - playerCar.forward * Distance + Vector3.up * Height;
		transform.LookAt(playerCar);
	}
}

public class RCCMobileButtons : MonoBehaviour
{
	public GameObject gasButton;
	public GameObject brakeButton;
}
