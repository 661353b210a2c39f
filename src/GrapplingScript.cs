/*
 * Pressing the left mouse button casts a ray from the main camera through the cursor against the
 * grappable layers. On a hit, grappleEnd is pinned to the hit point and the spring joint's maximum
 * distance is set to the current gap. While grappling, the object turns toward the target on the
 * horizontal plane, and a line-of-sight check against defaultLayer can end the grapple.
 * StopGrapple returns grappleEnd to defaultGrappleParent and releases the joints. It runs on mouse
 * release or when the line of sight is blocked. The hit from StartGrapple is kept in mouseHit for
 * Update to reuse every frame.
 */
using UnityEngine;

public class GrapplingScript : MonoBehaviour
{
    private SpringJoint springJoint;
    private FixedJoint fixedJoint;
    
    private RaycastHit mouseHit;

    private bool isGrapping;

    public LayerMask grappable;
    public LayerMask defaultLayer;

    public Transform grappleEnd;
    public AudioSource grapplingSound;
    public Transform defaultGrappleParent;

    private void Awake()
    {
        springJoint = GetComponent<SpringJoint>();
        fixedJoint = grappleEnd.GetComponent<FixedJoint>();
    }

    private void Update()
    {
        // The isGrapping checks stop a second press from re-aiming an active grapple and stop a
        // release from running StopGrapple twice.
        if (Input.GetMouseButtonDown(0) && !isGrapping)
        {
            StartGrapple();
        }
        else if (Input.GetMouseButtonUp(0) && isGrapping)
        {
            StopGrapple();
        }

        if (isGrapping)
        {
            // The target's height is replaced with this object's own, so LookAt only turns it
            // around the vertical axis.
            Vector3 flattenedMouseHitPos = mouseHit.transform.position;
            flattenedMouseHitPos.y = transform.position.y;
            transform.LookAt(flattenedMouseHitPos);

            Vector3 mouseHitPos = mouseHit.point;
            Vector3 toTarget = mouseHitPos - transform.position;
            toTarget.Normalize();

            // Any defaultLayer hit between the object and the grapple point ends the grapple, so
            // the layer must not include the grapple target itself.
            if (Physics.Raycast(transform.position, toTarget, Vector3.Distance(transform.position, mouseHitPos), defaultLayer))
            {
                StopGrapple();
            }
        }
    }

    private void StartGrapple()
    {
        // The ray has no length limit, so only the layer mask decides what can be grappled.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out mouseHit, Mathf.Infinity, grappable))
        {
            isGrapping = true;

            Transform grapplingTarget = mouseHit.transform;

            grappleEnd.position = mouseHit.point;
            // Parenting to the hit object keeps the anchor on it if that object moves.
            grappleEnd.parent = grapplingTarget;
            // For example, with this object at (0,0,0) and the hit at (3,4,0), the distance is 5,
            // and that value becomes the spring's maxDistance.
            float grapplingDistance = Vector3.Distance(transform.position, grappleEnd.position);
            AdjustJointToGrapplingDistance(grapplingDistance);

            // If the target has a rigidbody, the connected body is made dynamic and fixed to it,
            // so the anchor follows the target. Otherwise the connected body is made kinematic so
            // it holds still.
            if(grapplingTarget.GetComponentInParent<Rigidbody>())
            { 
                springJoint.connectedBody.isKinematic = false;
                fixedJoint.connectedBody = grapplingTarget.GetComponentInParent<Rigidbody>();
            }
            else
            {
                springJoint.connectedBody.isKinematic = true;
                fixedJoint.connectedBody = null;
            }

        }
    }

    private void StopGrapple()
    {
        isGrapping = false;

        // The anchor is snapped back to its rest pose before it is re-parented.
        grappleEnd.position = defaultGrappleParent.position;
        grappleEnd.rotation = defaultGrappleParent.rotation;
        grappleEnd.parent = defaultGrappleParent;
        springJoint.connectedBody.isKinematic = true;
        fixedJoint.connectedBody = null;
    }

    private void AdjustJointToGrapplingDistance(float grapplingDistance)
    {
        springJoint.maxDistance = grapplingDistance;
    }
}
