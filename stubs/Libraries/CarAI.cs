// Stand-in for the standard-assets car package (UnityStandardAssets.Vehicles.Car): the AI car's controller and driver.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarController : MonoBehaviour
	{
		public float MaxSpeed { get; set; }
	}

	public class CarAIControl : MonoBehaviour
	{
		private Transform _target;

		public void SetTarget(Transform target) { _target = target; }
	}
}
