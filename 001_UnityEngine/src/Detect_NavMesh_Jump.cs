using UnityEngine;
using UnityEngine.AI;


/// <summary>
/// Mirrors the link activated state into a field every frame so it can be read in the inspector or
/// by other scripts.
/// </summary>
public class Detect_NavMesh_Jump : MonoBehaviour
{
    public OffMeshLink OffMesh_Link;
    public bool ActiveLink;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActiveLink = OffMesh_Link.activated;
    }
}
