/*
 * When a Player-tagged object enters, the sound plays unless it is already playing, and the
 * player's GrapplingScript is enabled. This pickup then hides itself and removes itself later.
 */
using UnityEngine;

public class PickUpGrapple : MonoBehaviour
{
    AudioSource pickupSound;

    // Start is called before the first frame update
    void Start()
    {
        pickupSound = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider player)
    {
        if (player.gameObject.CompareTag("Player"))
        {
            if (pickupSound.isPlaying == false)
                pickupSound.Play();

            player.gameObject.GetComponent<GrapplingScript>().enabled = true;

            Disable();
        }
    }

    void Disable()
    {
        var mesh = GetComponent<MeshRenderer>();
        mesh.enabled = false;
        var col = GetComponent<BoxCollider>();
        col.enabled = false;
        // The destroy is delayed by the clip length so the sound on this object can finish. Hiding
        // the mesh and turning off the collider stops further pickups meanwhile.
        Destroy(gameObject, pickupSound.clip.length);
    }
}
