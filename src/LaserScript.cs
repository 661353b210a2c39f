using UnityEngine;

public class LaserScript : MonoBehaviour
{
    [HideInInspector] public bool laserIsActive = true;
    public LayerMask laserBlockingObjects;
    /// <summary>
    /// The beam is drawn and tested along StartPoint to EndPoint, stopped by the first
    /// laserBlockingObjects hit.
    /// </summary>
    public Transform StartPoint, EndPoint;

    LineRenderer LaserLine;


    void Start()
    {
        LaserLine = GetComponent<LineRenderer>();
        // sets the width of the line renderer that shows the laser.
        LaserLine.SetWidth(0.3f, 0.3f);
        // makes the laser go on at the start of the game
        Activate();
    }

    void Update()
    {
        if (laserIsActive)
        {
            UpdateBeamPosition();
            KillAnyPlayerInBeam();
        }
        else // if the laser is not active it turns off the laser beam.
        {
            HideBeam();
        }
    }

    public void Activate()
    {
        laserIsActive = true;
    }

    public void Deactivate()
    {
        laserIsActive = false;
    }

    // this logs when the player touches the beam.
    private void KillAnyPlayerInBeam()
    {
        // Only a Player collider on the blocking layers is detected, and only if nothing blocks it
        // first.
        if (Physics.Linecast(StartPoint.position, EndPoint.position, out RaycastHit hit, laserBlockingObjects))
        {
            if (hit.transform.tag == "Player")
            {
                Debug.Log("Player is dead.");
            }
        }
    }

    // creates a line between two points that you can see in the game. the EndPoint does not go any further than something with the layermask.
    void UpdateBeamPosition()
    {
        // When nothing is hit the line runs all the way to EndPoint.
        LaserLine.SetPosition(0, StartPoint.position);
        if (Physics.Linecast(StartPoint.position, EndPoint.position, out RaycastHit hit, laserBlockingObjects))
        {
            LaserLine.SetPosition(1, hit.point);
        }
        else
        {
            LaserLine.SetPosition(1, EndPoint.position);
        }
    }

    // This resets the second point of the laser line so that first and second points are at the same place
    void HideBeam()
    {
        // Collapsing both points to the start hides the line without disabling the renderer.
        LaserLine.SetPosition(0, StartPoint.position);
        LaserLine.SetPosition(1, StartPoint.position);
    }
}
