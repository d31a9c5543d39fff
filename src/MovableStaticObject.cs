/*
 * Keeps an object free of physics until its first collision, then adds a Rigidbody with the
 * serialized mass just once.
 */
using UnityEngine;

public class MovableStaticObject : MonoBehaviour
{
    [SerializeField]
    private int _mass;
    private bool _isMoved;

    private void OnCollisionEnter(Collision coll)
    {
        if (_isMoved)
            return;

        var rigidBody = gameObject.AddComponent<Rigidbody>();
        rigidBody.mass = _mass;
        _isMoved = true;
    }
}
