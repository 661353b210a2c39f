/*
 * This checkpoint trigger sets a Player-tagged object's OnDeath respawn point to its own position,
 * plays a sound, then hides itself and removes itself after the clip.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class RespawnPoint : MonoBehaviour
{
    AudioSource respawnPointSound;
    /// <summary>
    /// The flag lets the checkpoint fire only once, even before the disabled collider takes effect.
    /// </summary>
    bool currentRespawnPoint;
    // Start is called before the first frame update
    void Start()
    {
        respawnPointSound = GetComponent<AudioSource>();
    }


    private void OnTriggerEnter(Collider player)
    {
        if (player.gameObject.CompareTag("Player") && !currentRespawnPoint)
        {
            currentRespawnPoint = true;
            // This overwrites the position OnDeath saved at Start, so later deaths return the
            // player here.
            player.gameObject.GetComponent<OnDeath>().RespawnPoint = transform.position;
            respawnPointSound.Play();
            Disable();
        }

    }

    void Disable()
    {
        // Disable renderer (mesh)
        var rend = GetComponent<MeshRenderer>();
        rend.enabled = false;

        // Disable collider
        var col = GetComponent<BoxCollider>();
        col.enabled = false;
        Destroy(gameObject, respawnPointSound.clip.length);
    }
}
