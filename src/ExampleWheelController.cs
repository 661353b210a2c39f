/*
 * The arrow keys spin the rigidbody around its local X axis. Each frame its X angular velocity is
 * scaled and clamped into a float on the assigned renderer's material.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ExampleWheelController : MonoBehaviour
{
    private Rigidbody m_Rigidbody;
    public float acceleration;
    public Renderer motionVectorRenderer;
    
    private static class Uniforms
    {
        /// <summary>
        /// The property ID is looked up once, so the per-frame SetFloat avoids a string lookup.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start ()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // This raises Unity's default angular velocity cap so the wheel can reach up to 100 rad/s.
        m_Rigidbody.maxAngularVelocity = 100;
    }

    void Update ()
    {
        
        if (Input.GetKey (KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-acceleration, 0, 0), ForceMode.Acceleration);
        }else if (Input.GetKey (KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(acceleration, 0, 0), ForceMode.Acceleration);
        }

        // For example, an X angular velocity of -10 rad/s gives 0.1. A value of -50 gives 0.5,
        // which the clamp below cuts to 0.25.
        var motionVectorAmount = -m_Rigidbody.angularVelocity.x/100.0f;

        //NOTE: Ensure that the shader is present in any builds
        if (motionVectorRenderer)
        {
            // Reading .material gives this renderer its own material instance, so other renderers
            // sharing the asset are not changed.
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionVectorAmount, -0.25f, 0.25f));
        }

    }
}
