using UnityEngine;

public class GroundCheck : MonoBehaviour
{
    public LayerMask layer;
    public float sphereRadius = 1;
    public Vector3 offset;

    /// <summary>
    ///     Returns true if the layermask overlaps the sphere that is placed on the object this script is attached to.
    /// </summary>
    public bool IsGrounded()
    {
        // Sphere centre is the object's position plus offset, in world space, unaffected by
        // rotation.
        if (Physics.CheckSphere(transform.position + offset, sphereRadius, layer))
        {
            return true;
        }

        return false;
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position + offset, sphereRadius);
    }
}
