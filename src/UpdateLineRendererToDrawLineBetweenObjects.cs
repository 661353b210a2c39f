using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class UpdateLineRendererToDrawLineBetweenObjects : MonoBehaviour
{
    public Transform start;
    public Transform end;

    private LineRenderer lr;

    // Start is called before the first frame update
    void Start()
    {
        lr = GetComponent<LineRenderer>();
    }

    // LateUpdate is called after all Update methods
    void LateUpdate()
    {
        // Set in LateUpdate so both ends have already moved this frame; needs two positions.
        lr.SetPosition(0, start.position);
        lr.SetPosition(1, end.position);
    }
}
