using UnityEngine;

[RequireComponent(typeof(LaserScript))]
public class PeriodicLaserEnabler : MonoBehaviour
{
    // gets the script that you can work with to enable and disable between laser
    LaserScript laser;
    /// <summary>
    /// Starting at minus timeOffset delays the first switch by timeOffset seconds.
    /// </summary>
    float timeSinceActivationStateChange;

    // it´s the time that a laser will start later.
    // for example if you have 2 lasers next to eachother the one with the time offset and the same activated and deactivated time will start when the second laser is done.
    public float timeOffset;

    public float activatedDuration, deactivatedDuration;


    void Start()
    {
        laser = GetComponent<LaserScript>();
        timeSinceActivationStateChange = -timeOffset;
    }

    void Update()
    {
        // set the time of that you have a laser working.
        timeSinceActivationStateChange += Time.deltaTime;


        // The elapsed duration is subtracted, not reset, so leftover time carries on: with 2 s on,
        // a 2.1 s frame leaves 0.1 s into the off phase.
        if (laser.laserIsActive && activatedDuration <= timeSinceActivationStateChange)
        {
            laser.Deactivate();
            timeSinceActivationStateChange -= activatedDuration;
        }
        else if (!laser.laserIsActive && deactivatedDuration <= timeSinceActivationStateChange)
        {
            laser.Activate();
            timeSinceActivationStateChange -= deactivatedDuration;
        }
    }
}
