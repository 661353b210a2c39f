using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Jumps from the ground with a cooldown, and adds extra gravity when falling or when space is
/// released while rising.
/// </summary>
public class Jump : MonoBehaviour
{
    public UnityEvent onJumping;
    Rigidbody rb;
    GroundCheck groundCheck;

    public float jumpHeight = 5;
    public float fallMultiplier = 2.5f;
    public float lowJumpMultiplier = 2f;

    private bool canJump = true;
    public float jumpCooldownTime = 1;

    private void Start()
    {
        rb = GetComponent<Rigidbody>();
        groundCheck = GetComponent<GroundCheck>();
    }

    private void Update()
    {
        if (Input.GetKeyDown("space") && groundCheck.IsGrounded() && canJump)
        {
            StartCoroutine(GoJump());
        }

        // this code works together with the fallMultiplier field. setting it to a higher value increases the falling speed of the ball.
        if (rb.velocity.y < 0 && !groundCheck.IsGrounded())
        {
            // With fallMultiplier 2.5 a falling ball gets 1.5 times gravity on top of normal
            // gravity.
            rb.velocity += Vector3.up * Physics.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
        else if (rb.velocity.y > 0 && !Input.GetKey("space")) // checks if the player is moving up without holding the spacebar
        {
            // Releasing space early adds one more gravity while rising, which cuts the jump short.
            rb.velocity += Vector3.up * Physics.gravity.y * (lowJumpMultiplier - 1) * Time.deltaTime;
        }
    }

    IEnumerator GoJump()
    {
        // Checked again because the coroutine may start after the grounded state has changed.
        if (groundCheck.IsGrounded() && canJump)
        {
            canJump = false;
            rb.AddForce(Vector3.up * jumpHeight, ForceMode.VelocityChange);

            onJumping.Invoke();
        }

        // sets canJump back to true after a timer
        yield return new WaitForSeconds(jumpCooldownTime);
        // canJump also resets when no jump happened, which is harmless because it never went
        // false.
        canJump = true;
    }
}
