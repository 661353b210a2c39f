/*
 * Moves the object back and forth between its starting pose and EndTransform's pose, pausing for
 * waitingTime at each end. Update either advances a transition or counts down the wait.
 */
using UnityEngine;

public class PeriodicMover : MonoBehaviour
{
    public Transform EndTransform;
    public float transitionTime, waitingTime;
    bool isTransitioningTowardsEndTransform, isTransitioning;
    float timeSinceTransitionStart, timeSinceWaitingStart;
    Vector3 initialPosition;
    Quaternion initialRotation;

    void Start()
    {
        initialPosition = transform.position;
        initialRotation = transform.rotation;
        // Starting at false means the flip in StartTransition makes the first trip go toward
        // EndTransform.
        isTransitioningTowardsEndTransform = false;
        StartTransition();
    }

    void Update()
    {
        if (isTransitioning)
        {
            timeSinceTransitionStart += Time.deltaTime;
            float t;
            if (isTransitioningTowardsEndTransform)
            {
                // For example, with transitionTime 2, after 0.5 s t is 0.25 on the way out. On the
                // way back the next line gives 0.75.
                t = timeSinceTransitionStart/transitionTime;
            }
            else
            {
                t = 1 - timeSinceTransitionStart / transitionTime;
            }

            // Clamping sets the exact end pose on the frame that overshoots. If transitionTime is
            // zero, t becomes infinite and is clamped straight to an end.
            if (t < 0)
            {
                t = 0;
                StartWaiting();
            }
            else if (t > 1)
            {
                t = 1;
                StartWaiting();
            }

            // EndTransform is read every frame, so the path follows it if it moves.
            transform.position = Vector3.Lerp(initialPosition, EndTransform.position, t);
            transform.rotation = Quaternion.Lerp(initialRotation, EndTransform.rotation, t);
        }
        else
        {
            timeSinceWaitingStart += Time.deltaTime;
            if (timeSinceWaitingStart >= waitingTime)
            {
                StartTransition();
            }
        }
    }

    void StartTransition()
    {
        isTransitioning = true;
        isTransitioningTowardsEndTransform = !isTransitioningTowardsEndTransform;
        timeSinceTransitionStart = 0f;
    }

    void StartWaiting()
    {
        isTransitioning = false;
        timeSinceWaitingStart = 0f;
    }
}
