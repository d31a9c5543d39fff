using UnityEngine;

/// <summary>
/// Rotates this object every frame to face a target set with SetTarget, and does nothing while no
/// target is set.
/// </summary>
public class NavigationArrow : MonoBehaviour
{
    private Transform _trns;
    private Transform _target;

	private void Awake ()
	{
	    _trns = transform;
	}

    private void Update()
    {
        if(!_target)
            return;

        _trns.LookAt(_target);
        // Clears the x euler angle after LookAt, so the arrow turns toward the target but does not
        // tilt up or down.
        var rot = _trns.rotation.eulerAngles;
        rot.x = 0;
        _trns.rotation = Quaternion.Euler(rot);
    }

    public void SetTarget(Transform target)
    {
        _target = target;
    }
}
