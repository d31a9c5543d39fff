/*
 * Lays down a racing line by walking this object along a track. Move runs 100 steps, and each step
 * casts rays sideways to layer 10 and down to layer 11. It turns the object to run along the right
 * border, steers back in when either border is closer than _minBorderDistance, and pitches to stay
 * 3 to 5 units above the road. Each step moves one unit, and every 35 units a WpPref copy is
 * placed under WaypointsRoot with the current pose. _currentDistance carries over between Move
 * calls, and Update repeats only the sideways steering every frame.
 */
using UnityEngine;

public class UfoScript : MonoBehaviour
{

	public Transform WaypointsRoot;
	public GameObject WpPref;
	private Transform _trns;
	private float _currentDistance;

	[SerializeField] private float _moveSpeed = 10f;
	[SerializeField] private float _minBorderDistance = 2f;
	private float _minRoadDistance = 3f;
	private float _maxRoadDistance = 5f;
	private int _borderLayerMask = 1 << 10; //related to bord layer;
	private int _roadLayerMask = 1 << 11; //related to road layer;
	private float _distanceToWp = 35f;

	private void Awake()
	{
		_trns = transform;
	}

	public void Move()
	{
		// One call covers 100 units: from a zero counter it places waypoints at 35 and 70 and
		// carries 30 into the next call.
		for (int i = 0; i < 100; i++)
			OneMove();
	}

	private void OneMove()
	{
		RaycastHit leftBorderRh;
		Physics.Raycast(transform.position, transform.right * -1, out leftBorderRh, 20f, _borderLayerMask);
		RaycastHit rightBorderRh;
		Physics.Raycast(transform.position, transform.right, out rightBorderRh, 20f, _borderLayerMask);
		RaycastHit roadRh;
		Physics.Raycast(transform.position, transform.up * -1, out roadRh, 20f, _roadLayerMask);
		
		// A ray that hits nothing leaves its hit at default values, so the distance is then
		// measured to the world origin.
		float leftBorderDistance = Vector3.Distance(transform.position, leftBorderRh.point);
		float rightBorderDistance = Vector3.Distance(transform.position, rightBorderRh.point);
		float roadDistance = Vector3.Distance(transform.position, roadRh.point);

		Vector3 newRot = Quaternion.AngleAxis(90f, Vector3.right) * roadRh.normal;
		// Turning the right border's normal 90 degrees about world up gives a heading that runs
		// along that border.
		Vector3 resultNormal = Quaternion.AngleAxis(90f, Vector3.up) * rightBorderRh.normal;

		if (rightBorderDistance < _minBorderDistance)
			resultNormal -= transform.right;
		else if (leftBorderDistance < _minBorderDistance)
			resultNormal += transform.right;

		if (roadDistance < _minRoadDistance)
			newRot += transform.up * 0.1f;
		else if (roadDistance > _maxRoadDistance)
			newRot -= transform.up * 0.1f;

		Quaternion newRotQuaternion = Quaternion.LookRotation(newRot);
		// The heading comes from resultNormal, and only the pitch angle comes from the road-based
		// direction.
		Quaternion rotQuaternion = Quaternion.LookRotation(resultNormal) * Quaternion.AngleAxis(newRotQuaternion.eulerAngles.x, Vector3.right);

		transform.rotation = rotQuaternion;

		Vector3 newPos = transform.position;
		newPos += transform.forward;
		transform.position = newPos;

		// forward is unit length, so this adds exactly 1 per step.
		_currentDistance += transform.forward.magnitude;

		if (_currentDistance >= _distanceToWp)
		{
			_currentDistance = 0;
			GameObject newWp = Instantiate(WpPref);
			newWp.transform.SetParent(WaypointsRoot);
			newWp.transform.position = newPos;
			newWp.transform.rotation = rotQuaternion;
		}
	}

	private void Update()
	{
		RaycastHit leftBorderRh;
		Physics.Raycast(_trns.position, _trns.right * -1, out leftBorderRh, 20f, _borderLayerMask);
		RaycastHit rightBorderRh;
		Physics.Raycast(_trns.position, _trns.right, out rightBorderRh, 20f, _borderLayerMask);

		float leftBorderDistance = Vector3.Distance(_trns.position, leftBorderRh.point);
		float rightBorderDistance = Vector3.Distance(_trns.position, rightBorderRh.point);

		Vector3 resultNormal = Quaternion.AngleAxis(90f, Vector3.up) * rightBorderRh.normal;

		if (rightBorderDistance < _minBorderDistance)
			resultNormal -= _trns.right;
		else if (leftBorderDistance < _minBorderDistance)
			resultNormal += _trns.right;

		Quaternion rotQuaternion = Quaternion.LookRotation(resultNormal);

		_trns.rotation = rotQuaternion;

		Vector3 newPos = _trns.position;
		newPos += _trns.forward;
		_trns.position = newPos;
	}
}
