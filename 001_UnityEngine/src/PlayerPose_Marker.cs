/*
 * Draws a small red sphere 0.99 units below the object when it is selected in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PlayerPose_Marker : MonoBehaviour
{
    void OnDrawGizmosSelected ()
     {
		Vector3 Vect = transform.position + Vector3.down*0.99f;
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(Vect, 0.025f);
     }
}
