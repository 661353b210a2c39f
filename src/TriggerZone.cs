/*
 * Raises objectEnteredTrigger when an object on one of the chosen layers enters the trigger
 * collider.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Collider))]
public class TriggerZone : MonoBehaviour
{
    public LayerMask triggeringObjects;
    public UnityEvent objectEnteredTrigger;
    Collider collider;

    void Start()
    {
        collider = GetComponent<Collider>();
        if (!collider.isTrigger)
            Debug.LogError("Collider is no trigger.");
    }

    void OnTriggerEnter(Collider other)
    {
        // The shift binds tighter than the AND. For layer 8, 1 << 8 is 256, and the event fires
        // only if that bit is set in the mask.
        if ((triggeringObjects & 1 << other.gameObject.layer) != 0)
            objectEnteredTrigger.Invoke();
    }
}
