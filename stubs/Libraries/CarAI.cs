// Stand-in for the standard-assets car package (UnityStandardAssets.Vehicles.Car): the AI car's controller and driver.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		private const float Acceleration = 40f;
		private const float Braking = 120f;
		private const float TurnSpeed = 120f;

		private Rigidbody _rigid;

		public float MaxSpeed { get; set; }

		private void Awake()
		{
			_rigid = GetComponent<Rigidbody>();
		}

		// Steering and acceleration from -1 to 1; speeds in km/h.
		public void Move(float steering, float accel)
		{
			Vector3 velocity = _rigid.velocity;
			float current = new Vector3(velocity.x, 0f, velocity.z).magnitude * 3.6f, target = MaxSpeed * accel;
			float speed = Mathf.MoveTowards(current, target, (target < current ? Braking : Acceleration) * Time.fixedDeltaTime);
			transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + steering * TurnSpeed * Time.fixedDeltaTime, 0f);
			_rigid.velocity = transform.forward * (speed / 3.6f) + Vector3.up * velocity.y;
		}
	}

	public class CarAIControl : MonoBehaviour
	{
		private const float SteerAngle = 30f;
		// The speed falls with the angle of the turn toward the target, to a stop at this angle.
		private const float CautiousAngle = 55f;

		private CarController _car;
		private Transform _target;

		private void Awake()
		{
			_car = GetComponent<CarController>();
		}

		public void SetTarget(Transform target) { _target = target; }

		private void FixedUpdate()
		{
			if (!_target)
			{
				_car.Move(0f, 0f);
				return;
			}
			Vector3 to = _target.position - transform.position;
			float angle = (Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - transform.eulerAngles.y + 540f) % 360f - 180f;
			_car.Move(Mathf.Clamp(angle / SteerAngle, -1f, 1f), 1f - Mathf.Clamp01(Mathf.Abs(angle) / CautiousAngle));
		}
	}
}
