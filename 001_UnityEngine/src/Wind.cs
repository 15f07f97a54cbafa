using UnityEngine;

/// <summary>
/// Draws the wind direction when the object is selected in the editor.
/// </summary>
public class Wind : MonoBehaviour
{
    [MinValue(0)]
    public float m_Speed = 1.0f;

    void OnDrawGizmosSelected()
    {
        // Outline of an arrow pointing along the local z-axis.
        Vector3[] points = new Vector3[]
        {
            new Vector3(0, 0, 1.5f),
            new Vector3(1, 0, 0.5f),
            new Vector3(0.5f, 0, 0.5f),
            new Vector3(0.5f, 0, -1),
            new Vector3(-0.5f, 0, -1),
            new Vector3(-0.5f, 0, 0.5f),
            new Vector3(-1, 0, 0.5f),
            new Vector3(0, 0, 1.5f)
        };

        // Draw the wind direction with gizmos in the object's local space.
        Gizmos.matrix = transform.localToWorldMatrix;

        // Local space.
        for (int i = 0, j = 1; i < points.Length; i++, j = (j + 1) % points.Length)
        {
            // j wraps to 0 on the last pass, closing the outline; the first and last points match,
            // so that segment has zero length.
            Gizmos.DrawLine(points[i], points[j]);
        }

        // Rotate Gizmos space about z-axis to draw the arrow a second time.
        Gizmos.matrix *= Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 90), Vector3.one);

        // Local space after rotation.
        for (int i = 0, j = 1; i < points.Length; i++, j = (j + 1) % points.Length)
        {
            // The turn moves the outline from the XZ plane into the YZ plane, so the arrow reads
            // from above and from the side.
            Gizmos.DrawLine(points[i], points[j]);
        }
    }
}
