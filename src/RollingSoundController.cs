using UnityEngine;

/// <summary>
/// Attach this script on a rolling object to control the volume of its rolling sound.
/// </summary>
[RequireComponent(typeof(GroundCheck), typeof(Rigidbody), typeof(AudioSource))]
public class RollingSoundController : MonoBehaviour
{
    /// <summary>
    /// Volume rises linearly with speed up to maximumVolumeVelocity, then holds at 1.
    /// </summary>
    GroundCheck groundCheck;
    Rigidbody rigidbody;
    AudioSource audioSource;

    /// <summary>
    /// What speed the sphere needs to have to increat the sound to its max.
    /// </summary>
    public float maximumVolumeVelocity = 1f;

    void Start()
    {
        groundCheck = GetComponent<GroundCheck>();
        rigidbody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // changes the volume relative to the velocity of the sphere.
        audioSource.volume = rigidbody.velocity.magnitude / maximumVolumeVelocity;

        // Caps volume at 1; a zero maximumVolumeVelocity gives infinity or NaN above, then 1 once
        // moving.
        if(maximumVolumeVelocity <= rigidbody.velocity.magnitude)
        {
            audioSource.volume = 1;
        }

        // Continues or pauses the sound relative to the ground check. pausing makes the sound more controllable than continuously changing the volume.
        if (groundCheck.IsGrounded())
        {
            // UnPause does not start a clip that was never played, so the source must already be
            // playing.
            audioSource.UnPause();
        }
        else
        {
            audioSource.Pause();
        }
    }
}
