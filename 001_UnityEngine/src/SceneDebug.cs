/*
 * Holds Inspector references to forest, light, post-processing, terrain and shadow objects, plus a
 * shadow quality value and label. Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneDebug : MonoBehaviour
{
    public GameObject Forest;
    public GameObject LightGO;
    public MonoBehaviour PostProcess;
    public GameObject TerrainCamera;
    public GameObject TerrainGO;
    public Terrain TerrainComp;
    public GameObject Location;
    public Light LightShadow;
    bool LightShadowState = true;
    public NGSS_Directional NGSSDirectional;
    public int ShadowQuality;
    public UnityEngine.UI.Text ShadowQual;

    
    void Start()
    {

    }

    void Update()
    {

    }
}
