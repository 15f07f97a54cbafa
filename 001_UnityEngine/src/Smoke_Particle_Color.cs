/*
 * Publishes Color_SmokeLight as a global shader color on enable, and re-sends it during gizmo
 * drawing whenever the 0.1-second countdown runs out.
 */
using UnityEngine;

public class Smoke_Particle_Color : MonoBehaviour
{

    public Color Color_SmokeLight;
    public float update;

    void Start()
    {
        
    }

    void OnEnable()
    {
        Shader.SetGlobalColor("_Color_SmokeLight", Color_SmokeLight);
    }

    void OnDrawGizmos()
    {
        update -= Time.deltaTime;
        if(update <= 0)
        {
            Shader.SetGlobalColor("_Color_SmokeLight", Color_SmokeLight);

            update = 0.1f;
        }
       
    }
}
