/*
 * Plays a random step clip through the required AudioSource whenever an animation event calls Step
 * from a clip weighted above 0.9, so faint blended clips stay silent.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class StepSoundManager : MonoBehaviour
{
    
    public AudioClip[] stepSounds;
    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Step(AnimationEvent animationEvent)
    {
        if (animationEvent.animatorClipInfo.weight > 0.9f)
        {
            // Integer Random.Range excludes its upper bound, so each index is valid; an empty
            // array throws here.
            AudioClip sound = stepSounds[Random.Range(0, stepSounds.Length)];

            audioSource.clip = sound;
            audioSource.PlayOneShot(sound);
        }
    }
}
