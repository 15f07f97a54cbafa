/*
 * Copies the world positions of up to three transforms into GlassMat as _Hole1_Pose, _Hole2_Pose
 * and _Hole3_Pose, after every frame's updates and, through gizmo drawing, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CarWindowHole : MonoBehaviour {


    public Transform Hole_1;
    public Transform Hole_2;
    public Transform Hole_3;
    public Material GlassMat;

    // Use this for initialization
    void Start () {
       
      

    }
	
	void OnDrawGizmos () {

        UpdateHoles();
		
	}


    /// <summary>
    /// An unassigned hole is skipped, so the shader keeps its last value for it.
    /// </summary>
    public void UpdateHoles()
    {

        if (Hole_1)
        {
            GlassMat.SetVector("_Hole1_Pose", Hole_1.position);
        }

        if (Hole_2)
        {
            GlassMat.SetVector("_Hole2_Pose", Hole_2.position);
        }
        if (Hole_3)
        {
            GlassMat.SetVector("_Hole3_Pose", Hole_3.position);
        }

      
       
    }
    void LateUpdate()
    {

        UpdateHoles();
    }
}
