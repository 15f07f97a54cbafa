/*
 * Periodically enables every river mesh collider while the player's inventory reports DronState
 * and disables them otherwise. The PlayerController is found lazily through the scene loader
 * chain.
 */
using UnityEngine;

public class RiverColliderForDrone : MonoBehaviour
{
    public SceneLoaded Scene_Loaded;
    public PlayerController Player_Controller;
    
    public MeshCollider[] RiverMeshCollider;
    public void CollidersOn() {
        foreach (var collid in RiverMeshCollider)
        {
          collid.enabled = true;   
        }
    }
    public void CollidersOff() {
        foreach (var collid in RiverMeshCollider)
        {
          collid.enabled = false;   
        }
    }
    
    public float _TimerUpdate = 0.8f;
    void Update()
    {
        _TimerUpdate -= Time.deltaTime;
        // The first check runs after 0.8 s, then every 1.34 s, so collider state can lag by that
        // long.
        if(_TimerUpdate <= 0) {
            
            if(!Player_Controller) {
                // Each link is tested, so a missing menu or loader skips this tick and retries
                // later.
                if(Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Loader_Script && Scene_Loaded.Menu_Script.Loader_Script.Player_Controller) {
                    Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
                }
            }
            if(Player_Controller) {
                
                if(Player_Controller.InventarController.DronState) {
                    CollidersOn();
                } else {
                    CollidersOff();
                }
            }
            
            _TimerUpdate = 1.34f;
        }
    }
}
