using UnityEngine;

/// <summary>
/// Keeps the body left standing while the drone flies at the player's feet (TargetTR), as
/// Inventar_Controller places it when the drone starts.
/// </summary>
public class DorvenoDroneScript : MonoBehaviour
{
    public Transform TargetTR;

    void LateUpdate()
    {
        if (TargetTR)
        {
            transform.position = new Vector3(TargetTR.position.x, TargetTR.position.y - 0.18f, TargetTR.position.z);
        }
    }
}
