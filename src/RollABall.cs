/*
 * Rolls a rigidbody ball according to device tilt and spins the ball to match the distance it
 * travels. Update turns accelerometer x and y into a horizontal force. LateUpdate rotates the ball
 * by its distance over the circumference, measured from the previous frame's position.
 */
using System;
using UnityEngine;
[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt;
    public float speed;
    float circ;
    Vector3 previousPosition;
    public RollABall()
    {
        tilt = Vector3.zero;
    }

    public virtual void Start()
    {
        // Uses the collider's x half-extent as the radius; LateUpdate divides by this value.
        circ = 2 * Mathf.PI * collider.bounds.extents.x;
        previousPosition = transform.position;
    }

    public virtual void Update()
    {
        tilt.x = -Input.acceleration.y;
        tilt.z = Input.acceleration.x;
        rigidbody.AddForce(tilt * speed * Time.deltaTime);
    }

    public virtual void LateUpdate()
    {
        Vector3 movement = transform.position - previousPosition;
        // Turns the movement 90 degrees about up to get the rotation axis, so a move along +x
        // spins the ball about -z.
        movement = new Vector3(movement.z, 0f, -movement.x);
        transform.Rotate(movement / circ * 360f, Space.World);
        previousPosition = transform.position;
    }

    public virtual void Main()
    {
    }
}
