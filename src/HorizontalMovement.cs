/*
 * Raw horizontal and vertical input is read each frame. While speed along that world axis is below
 * maxSpeed, forceAmount is added straight to the rigidbody's velocity. The object also turns part
 * way toward that direction's heading: right is yaw 90, left -90, up 0 and down 180.
 */
using UnityEngine;

/// <summary>
///This adds force directly to velocity, acceleration to the top speed is instant.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class HorizontalMovement : MonoBehaviour
{
    Rigidbody rb;
    public float rotationSpeed = 360;
    public float forceAmount = 1;
    public float maxSpeed = 8;
    public bool shouldRotate = true;
    

    void OnEnable()
    {
        // OnEnable runs before the first Update, so rb is set before use. It is fetched again each
        // time the component is re-enabled.
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {


        // The cap uses the absolute speed on one axis. With maxSpeed 8 and forceAmount 1, a
        // velocity.x of 7.5 becomes 8.5 and then gets no further additions.
        if (Input.GetAxisRaw("Horizontal") > 0 && Mathf.Abs(rb.velocity.x) < maxSpeed)
        {
            rb.velocity = new Vector3(rb.velocity.x + forceAmount, rb.velocity.y, rb.velocity.z); // forceAmount instead of Time.deltaTime and Input.GetAxisRaw("Horizontal")
            if ((transform.rotation.eulerAngles.y <= 89f || transform.rotation.eulerAngles.y >= 91f) && shouldRotate)
            {
                Quaternion target = Quaternion.Euler(0, 90, 0);
                // Lerping with 0.1 each frame closes a tenth of the remaining angle. Starting from
                // 0 toward 90, that gives 9, then 17.1, and so on, so it eases in rather than
                // snapping.
                transform.rotation = Quaternion.Lerp(transform.rotation, target, 0.1f);
            }
        }

        if (Input.GetAxisRaw("Horizontal") < 0 && Mathf.Abs(rb.velocity.x) < maxSpeed)
        {
            rb.velocity = new Vector3(rb.velocity.x - forceAmount, rb.velocity.y, rb.velocity.z);
            if ((transform.rotation.eulerAngles.y >= -89f || transform.rotation.eulerAngles.y <= -91f) && shouldRotate)
            {
                Quaternion target = Quaternion.Euler(0, -90, 0);
                transform.rotation = Quaternion.Lerp(transform.rotation, target, 0.1f);
            }
        }

        // Horizontal and vertical input are handled separately, so a diagonal press changes both
        // the x and z velocity in the same frame.
        if (Input.GetAxisRaw("Vertical") > 0 && Mathf.Abs(rb.velocity.z) < maxSpeed)
        {
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, rb.velocity.z + forceAmount);
            if ((transform.rotation.eulerAngles.y >= -1f || transform.rotation.eulerAngles.y <= 1f) && shouldRotate)
            {
                Quaternion target = Quaternion.Euler(0f, 0, 0);
                transform.rotation = Quaternion.Lerp(transform.rotation, target, 0.1f);
            }
        }
        else if (Input.GetAxisRaw("Vertical") < 0 && Mathf.Abs(rb.velocity.z) < maxSpeed)
        {
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, rb.velocity.z - forceAmount);
            if ((transform.rotation.eulerAngles.y >= 179f || transform.rotation.eulerAngles.y <= 181f) && shouldRotate)
            {
                Quaternion target = Quaternion.Euler(0, 180f, 0);
                transform.rotation = Quaternion.Lerp(transform.rotation, target, 0.1f);
            }
        }

       

    }
}
