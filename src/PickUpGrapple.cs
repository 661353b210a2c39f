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
        if (pickupSound.isPlaying == false)
            pickupSound.Play();

        // Runs for any collider, without checking the tag, and throws if it has no
        // GrapplingScript.
        player.gameObject.GetComponent<GrapplingScript>().enabled = true;

        Disable();
    }

    void Disable()
    {
        var mesh = GetComponent<MeshRenderer>();
        mesh.enabled = false;
        var col = GetComponent<BoxCollider>();
        col.enabled = false;
        // Hidden and made non-triggering right away, but kept alive until its sound has finished.
        Destroy(gameObject, pickupSound.clip.length);
    }
}
