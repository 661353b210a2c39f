/*
 * Pushes the rigidbody with AddForce along world X and Z from raw input while speed on that axis
 * is below maxSpeed.
 */
using UnityEngine;

/// <summary>
/// This adds force directly to the rigidbody and not velocity.
/// </summary>
public class SphereMovement : MonoBehaviour
{
    Rigidbody rb;
    public float rotationSpeed = 360;
    public float forceAmount = 1;
    public float maxSpeed = 8;

    void OnEnable()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        if (Input.GetAxisRaw("Horizontal") > 0 && Mathf.Abs(rb.velocity.x) < maxSpeed)
        {
            // AddForce uses the default ForceMode.Force, so the result depends on mass and time. A
            // body twice as heavy speeds up half as fast.
            rb.AddForce(new Vector3(forceAmount, 0, 0));
        }

        if (Input.GetAxisRaw("Horizontal") < 0 && Mathf.Abs(rb.velocity.x) < maxSpeed)
        {
            rb.AddForce(new Vector3(-forceAmount, 0, 0));
        }

        // Each direction's cap only blocks pushing further while that axis's speed is below
        // maxSpeed. Pushing the other way is also blocked once the speed reaches it.
        if (Input.GetAxisRaw("Vertical") > 0 && Mathf.Abs(rb.velocity.z) < maxSpeed)
        {
            rb.AddForce(new Vector3(0f, 0, forceAmount));
        }
        else if (Input.GetAxisRaw("Vertical") < 0 && Mathf.Abs(rb.velocity.z) < maxSpeed)
        {
            rb.AddForce(new Vector3(0f, 0, -forceAmount));
        }
    }
}
