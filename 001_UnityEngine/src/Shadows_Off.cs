/*
 * At Start, sets shadow casting on or off, per Shadows_ON, for the MeshRenderer of each Transform
 * in GO, turns terrain shadows off and hides Game_Object; two editor context-menu actions fill GO
 * and turn off light probes.
 */
using UnityEngine;

public class Shadows_Off : MonoBehaviour
{
    public bool Shadows_ON;
    public Transform[] GO;
    public MeshRenderer[] _MeshRenderer;
    public Terrain _Terrain;
    public GameObject Game_Object;

    void Start()
    {
        foreach (var child in GO) { if(child.GetComponent<MeshRenderer>()) { if(Shadows_ON) { child.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On; } if (!Shadows_ON) { child.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;} } }
        // Terrain shadows are switched off whatever Shadows_ON holds.
        if(_Terrain) { _Terrain.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }

        if(Game_Object) { Game_Object.SetActive(false); }
    }

    [ContextMenu("_LoadChild")]
    private void LoadChild()
    {
        // GetComponentsInChildren also returns this object's own Transform, so it lands in GO too.
        GO = GetComponentsInChildren<Transform>();
    }

    [ContextMenu("_ProbeOff")]
    void ProbeOff() { foreach(var child in _MeshRenderer) {
            child.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
        } }
}
