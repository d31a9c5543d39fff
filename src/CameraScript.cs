/*
 * The menu camera: moves to the spoiler-view pose set in the scene and back to where it stood.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public static CameraScript Instance;

    public Transform SpoilerPosition;

    private Vector3 _startPosition;
    private Quaternion _startRotation;

    private void Awake()
    {
        Instance = this;
        _startPosition = transform.position;
        _startRotation = transform.rotation;
    }

    public void ToSpoilerPosition(bool toSpoiler)
    {
        transform.position = toSpoiler ? SpoilerPosition.position : _startPosition;
        transform.rotation = toSpoiler ? SpoilerPosition.rotation : _startRotation;
    }
}
