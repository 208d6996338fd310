/*
 * Orbits this object around center about axis at rotationSpeed degrees per second. Each frame it
 * also moves toward the point at radius from center, at up to radiusSpeed units per second.
 */
using UnityEngine;

public class CamRotation : MonoBehaviour {

    public Transform center;
    public Vector3 desiredPosition;
    public Vector3 axis = Vector3.up;
    public float radius = 2;
    public float radiusSpeed = 0.5f;
    public float rotationSpeed = 80;

    // Use this for initialization
    void Start()
    {
        // Snaps onto the orbit at start; if the object sits exactly on center, the direction
        // normalizes to zero and it lands on center.
        transform.position = (transform.position - center.position).normalized * radius + center.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(center.position, axis, rotationSpeed * Time.deltaTime);
        desiredPosition = (transform.position - center.position).normalized * radius + center.position;
        transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
    }
}
