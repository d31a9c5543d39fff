/*
 * Each frame this casts sideways rays to the track borders (layer 10 only) and turns to run
 * parallel to the left border. It then converts the two border distances and the track width into
 * a steering value.
 */
using UnityEngine;

public class TrackMonitorScript : MonoBehaviour
{
    private Transform _trns;
    private Vector3 _trackDirection;
    private float _steerInput;
    private int _borderLayerMask = 1 << 10;


    private void Awake ()
    {
        _trns = transform;
    }
    
    private void Update ()
    {
        RaycastHit leftHit;
        Physics.Raycast(_trns.position, _trns.right * -1, out leftHit, Mathf.Infinity, _borderLayerMask);

        RaycastHit rightHit;
        Physics.Raycast(_trns.position, _trns.right, out rightHit, Mathf.Infinity, _borderLayerMask);

        // The left hit normal faces back toward this object; rotating it -90 degrees about up
        // gives the direction along the border.
        _trackDirection = Quaternion.AngleAxis(-90, Vector3.up) * leftHit.normal;
        _trns.rotation = Quaternion.LookRotation(_trackDirection);

        var distanceToLeft = Vector3.Distance(_trns.position, leftHit.point);
        var distanceToRight = Vector3.Distance(_trns.position, rightHit.point);

        var trackDistanceLeft = distanceToLeft - GameManager.Instance.TrackWidth / 2;
        var trackDistanceRight = distanceToRight - GameManager.Instance.TrackWidth / 2;

        // Reduces to (right distance - left distance) / width. With width 10, 3 to the left and 7
        // to the right, this gives 0.4; the value is 0 when centred.
        _steerInput = (trackDistanceRight - trackDistanceLeft) / GameManager.Instance.TrackWidth;
    }

	
    public float GetSteerInput()
    {
        return _steerInput;
    }

    public Vector3 GetTrackDirection()
    {
        return _trackDirection;
    }
}
