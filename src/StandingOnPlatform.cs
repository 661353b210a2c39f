/*
 * A Player-tagged object is parented to this platform while it stays in contact, so it moves with
 * the platform.
 */
using UnityEngine;

public class StandingOnPlatform : MonoBehaviour
{

    void OnCollisionStay(Collision player)
    {
        if (player.gameObject.CompareTag("Player"))
        {
            player.transform.parent = gameObject.transform;
        }
    }

    void OnCollisionExit(Collision player)
    {
        if (player.gameObject.CompareTag("Player"))
        {
            // Setting the parent to null moves the player to the scene root, whatever parent it
            // had before.
            player.transform.parent = null;
        }
    }
}
