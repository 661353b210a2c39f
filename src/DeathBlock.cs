/*
 * When an object tagged Player enters this trigger, its OnDeath.Death puts it back at its respawn
 * point and this object's sound plays; the entering object must carry OnDeath.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class DeathBlock : MonoBehaviour
{
    AudioSource deathSound;
    private void Start()
    {
        deathSound = GetComponent<AudioSource>();
    }
    private void OnTriggerEnter(Collider player)
    {
        if (player.gameObject.CompareTag("Player"))
        {
            player.GetComponent<OnDeath>().Death();
            deathSound.Play();
        }
    }
}
