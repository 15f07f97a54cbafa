/*
 * Holds actions for other components or events to call: releasing rigidbodies into physics one by
 * one, switching objects and particle systems, recolouring a particle system and flashing a
 * material's _LightStop value for three seconds. Start enables trails when Trail_On is set and
 * resets _LightStop to 0.
 */
using System.Collections;
using UnityEngine;

public class Signal_Script : MonoBehaviour
{
    private readonly WaitForSeconds wfs_005 = new WaitForSeconds(0.05f);

    public Rigidbody[] Rigid;
    public TrailRenderer[] Trail;
    public bool Trail_On;

    public ParticleSystem Particle_Comp;
    public Color Particle_Color;
    public GameObject[] GO_On;
    public ParticleSystem[] ParticleGO;
    public Material Mat;
    public GameObject[] GO_Action;

    void Start()
    {
        if (Trail_On) { foreach (var child in Trail) { child.enabled = true; } }
        if (Mat) { Mat.SetFloat("_LightStop", 0); }
    }
    /// <summary>
    /// Bodies are released 0.05 s apart, so with eight entries the last falls 0.35 s after the
    /// call; null entries are skipped but still cost a wait.
    /// </summary>
    private IEnumerator EnablePhysicsCoroutine() { foreach (var child in Rigid) { if (child != null) { child.isKinematic = false; child.useGravity = true; } yield return wfs_005; } }
    public void Activate_Rigidbody()
    {
        StartCoroutine(EnablePhysicsCoroutine());
    }
    public void ParticleColorSet()
    {
        var main = Particle_Comp.main;
        main.startColor = Particle_Color;
    }
    public void Active_Go()
    {
        foreach (var child in GO_On) { child.SetActive(true); }
    }
    public void ParticleStop()
    {
        foreach (var child in ParticleGO) { child.Stop(); }
        Debug.Log("Particle _ GO _ Stop");
    }
    public void ParticlePlay()
    {
        Particle_Comp.Play();
    }

    public void ParticleStop_2()
    {
        foreach (var child in ParticleGO) { child.Stop(); }
        // Replaces WheelSpeed with a fresh array of four zero vectors on the first GO_Action
        // entry's Spline_Movie.
        GO_Action[0].GetComponent<Spline_Movie>().WheelSpeed = new Vector3[4];
    }
    public void CarStop_Light()
    {
        Mat.SetFloat("_LightStop", 1);
        GO_On[2].SetActive(true);
        // Each call starts its own timer, so after a second call within three seconds the first
        // call's coroutine resets the light early.
        StartCoroutine(CarStop_Light_Corut());
    }
    IEnumerator CarStop_Light_Corut()
    {
        yield return new WaitForSeconds(3f);
        Mat.SetFloat("_LightStop", 0);
        GO_On[2].SetActive(false);
    }

    public void TrailClear()
    {
        foreach (var child in Trail) { child.Clear();  }
    }
}
