/*
 * Turns the object every frame by the three per-axis speeds in degrees per second, scaled by frame
 * time.
 */
using UnityEngine;

public class ConstantRotation : MonoBehaviour
{
    public float XrotationSpeed;

    public float YrotationSpeed;

    public float ZrotationSpeed;

    void Update()
    {
        transform.Rotate(XrotationSpeed * Time.deltaTime, YrotationSpeed * Time.deltaTime,
            ZrotationSpeed * Time.deltaTime);
    }
}
