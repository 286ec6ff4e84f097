using UnityEngine;

/// <summary>
/// I can place an object on the ground surface along a raycast from the
/// parent, within the length provided in the inspector, and scale it so
/// it keeps its apparent size
/// </summary>
public class DrawInfinite : MonoBehaviour
{

    /// <summary>
    /// Details the hit of the ray from the parent when
    /// setting the scale of the game object
    /// </summary>
    private RaycastHit rayHit;
    private Vector3 newPos;
    private float tanAlpha;

    /// <summary>
    /// Maximum distance of the ray used to check for ground
    /// </summary>
    public float rayLength = 10;

    private void Start()
    {
        // Scale per unit of distance from the parent, kept fixed so the marker keeps its apparent
        // size; scale 1 at distance 5 gives 0.2.
        tanAlpha = transform.localScale.x/Vector3.Distance(transform.parent.position, transform.position);
    }

    void FixedUpdate()
    {
        // With no hit within rayLength the marker keeps its last position and scale.
        if (Physics.Raycast(transform.parent.position, transform.position - transform.parent.position, out rayHit, rayLength))
        {
            transform.position = rayHit.point;
            float length = Vector3.Distance(transform.parent.position, transform.position) * tanAlpha;
            transform.localScale = new Vector3(length, length, length);
        }

    }
}
