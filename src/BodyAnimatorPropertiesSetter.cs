using UnityEngine;

public class BodyAnimatorPropertiesSetter : MonoBehaviour
{
    /// <summary>
    /// Must be assigned; Update reads it every frame.
    /// </summary>
    public GroundCheck groundCheck;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // walk/run animation is not shown while rider is on the air
        if (groundCheck.IsGrounded() && playerIsMoving())
        {
            animator.SetBool("IsWalking", true);
        }
        else
        {
            animator.SetBool("IsWalking", false);
        }
    }

    private bool playerIsMoving()
    {
        // GetAxisRaw skips input smoothing, so walking stops the frame the keys are released.
        return Input.GetAxisRaw("Horizontal") != 0 || Input.GetAxisRaw("Vertical") != 0;
    }
}
