/*
 * Pushes the object along its local forward axis by 0.1 units every physics step, which is 5 units
 * per second at a 0.02 s step.
 */
using UnityEngine;

public class move : MonoBehaviour
{
    protected Animator animator;

    float speed;

    Transform _transform;

    // Use this for initialization
    void Start()
    {
        speed = 0.1f;
        _transform = transform;
    }

    void FixedUpdate()
    {
        _transform.Translate(Vector3.forward * speed);
    }
}
