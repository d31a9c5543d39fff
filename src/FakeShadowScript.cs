/*
 * Hides a fake shadow renderer while its object is tilted about z or raised above y = 0, and shows
 * it again once level and below that height.
 */
using UnityEngine;

public class FakeShadowScript : MonoBehaviour
{
    private const float MaxRotationLow = 10.0f;
    private const float MaxRotationHigh = 350.0f;
    private const float MaxY = 0.0f;

    private Transform _trns;
    private Renderer _rend;

    private bool _disabled;


    private void Awake()
    {
        _trns = transform;
        _rend = GetComponent<Renderer>();
    }

    private void Update()
    {
        // eulerAngles.z lies in 0–360, so a 10-degree tilt either way reads 10 or 350; e.g. 20
        // hides the shadow and 355 counts as level.
        Vector3 rotation = _trns.eulerAngles;

        if ((Mathf.Abs(rotation.z) > MaxRotationLow && Mathf.Abs(rotation.z) < MaxRotationHigh) || _trns.position.y > MaxY)
        {
            // _disabled keeps the renderer from being toggled every frame; at exactly 10 or 350
            // degrees, or y exactly 0, neither branch changes it.
            if (!_disabled)
            {
                _disabled = true;
                _rend.enabled = false;
                return;
            }
        }

        if(Mathf.Abs(rotation.z) < MaxRotationLow || Mathf.Abs(rotation.z) > MaxRotationHigh)
        {
            if (_trns.position.y < MaxY && _disabled)
            {
                _disabled = false;
                _rend.enabled = true;
            }
        }
    }
}
