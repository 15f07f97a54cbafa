/*
 * Debug hotkeys read in Update. Keys 6–9 flip the active state of four assigned objects, and 0
 * shows or hides terrain rendering. V switches the player's volumetric light effect on or off,
 * reached through Scene_Loaded.
 */
using UnityEngine;

public class RiverDebug : MonoBehaviour
{
    /// <summary>
    /// Each toggle state starts true, and one key press inverts it.
    /// </summary>
    public bool _DirectLight_Shadow = true;
    public bool _TerrainTree = true;
    public bool _TerrainDraw = true;
    public bool _Volume = true;
    public bool _Culling = true;
    public bool _BlurFlashlight = true;

    public Terrain _terrain;
    public GameObject _GO_1;
    public GameObject _GO_2;
    public GameObject _GO_3;
    public GameObject _GO_4;
    public Light _DirectLight;
    public SceneLoaded Scene_Loaded;
    public MeshRenderer[] Mesh_Rend;
    public Material[] Material_Def;
    public Material Material_Simple;
    public bool MaterialChange;


    void Start()
    {
        
    }

    void Update()
    {
        
        // Each press inverts activeSelf, so a second press restores the earlier state. The object
        // fields must be assigned or the toggle throws.
        if (Input.GetKeyDown(KeyCode.Alpha6))
        { _GO_1.SetActive(!_GO_1.activeSelf); }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        { _GO_2.SetActive(!_GO_2.activeSelf); }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        { _GO_3.SetActive(!_GO_3.activeSelf); }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        { _GO_4.SetActive(!_GO_4.activeSelf); }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            _DirectLight_Shadow = !_DirectLight_Shadow;
            if (_DirectLight_Shadow)
            { }
            if (!_DirectLight_Shadow)
            { }
        }
        if (Input.GetKeyDown(KeyCode.Alpha9))
        { }

        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            _TerrainDraw = !_TerrainDraw;
            // Disabling the Terrain component stops it drawing while its GameObject stays active.
            _terrain.enabled = _TerrainDraw;
        }

        if (Input.GetKeyDown(KeyCode.V))
        {
            _Volume = !_Volume;

            // Both branches first check Scene_Loaded and the player controller, so before a player
            // exists V changes only the flag.
            if (_Volume &&
                Scene_Loaded != null
                && Scene_Loaded.Menu_Script.Player_Controller != null)
            { Scene_Loaded.Menu_Script.Player_Controller.VolumeLightEffect.enabled = true; }
            if (!_Volume &&
                Scene_Loaded != null
                && Scene_Loaded.Menu_Script.Player_Controller != null)
                { Scene_Loaded.Menu_Script.Player_Controller.VolumeLightEffect.enabled = false; }
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            _Culling = !_Culling;
            if (_Culling && Scene_Loaded != null && Scene_Loaded.Menu_Script.Player_Controller != null)
            { }

            if (!_Culling && Scene_Loaded != null && Scene_Loaded.Menu_Script.Player_Controller != null)
            { }
        }

        if (Input.GetKeyDown(KeyCode.N))
        {
            _BlurFlashlight = !_BlurFlashlight;
            if (_BlurFlashlight)
            { }
            if (!_BlurFlashlight)
            { }
        }

        if (Input.GetKeyDown(KeyCode.M))
        {
            MaterialChange = !MaterialChange;
            if (MaterialChange) 
            { foreach (MeshRenderer meshRend in Mesh_Rend) 
                { }  }

            if (!MaterialChange) 
            { foreach (MeshRenderer meshRend in Mesh_Rend) 
                { } }
        }

    }
}
