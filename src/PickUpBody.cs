using UnityEngine;
using Cinemachine;

/// <summary>
/// Swaps the player for the capsule body, keeping position and velocity, and moves the camera to
/// follow it.
/// </summary>
public class PickUpBody : MonoBehaviour
{
    AudioSource pickupSound;
    public Animator animator;

    public GameObject CapsulePlayerPrefab;
    public GameObject SphereColliderPrefab;

    public CinemachineVirtualCamera cinemachine;

    private void Start()
    {
        pickupSound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider player)
    {
        //Setting player movement/velocity and transform too the new body
        Vector3 pickupPos = player.transform.position;

        if (player.gameObject.CompareTag("Player"))
        {
            Vector3 pickupVel = player.GetComponent<Rigidbody>().velocity;
            if (pickupSound.isPlaying == false)
                pickupSound.Play();


            //De-activating current body
            player.gameObject.SetActive(false);

            //Activating new body
            GameObject newPlayer = CapsulePlayerPrefab;

            // The capsule is a scene object that starts inactive, so its position is set before it
            // is enabled and its velocity after, as an inactive body keeps none.
            newPlayer.transform.position = pickupPos;
            newPlayer.SetActive(true);
            newPlayer.GetComponent<Rigidbody>().velocity = pickupVel;

            //Adjusting the follow camera
            cinemachine.Follow = newPlayer.transform;

            SwitchState();
            Disable();
        }

    }

    void SwitchState()
    {
        animator.SetBool("HeadCamera", false);
    }

    void Disable()
    {
        // Disable renderer (mesh)
        foreach (MeshRenderer rend in GetComponentsInChildren<MeshRenderer>())
        {
            rend.enabled = false;
        }

        // Disable collider
        GetComponent<BoxCollider>().enabled = false;

        // Waits for the pickup sound to finish before the object is destroyed.
        Destroy(gameObject, pickupSound.clip.length);
    }
}
