/*
 * Every 0.13 s places this object on the line from the player camera to sunObject, distanceFactor
 * of the way along.
 */
using UnityEngine;

public class SunFlare_Pose : MonoBehaviour
{
    public PlayerController Player_Controller;
    public SceneLoaded Scene_Loaded;
    public Transform PlayerTR;

    public Transform sunObject;
    [Range(0.01f, 1f)]
    public float distanceFactor = 0.33333334f;
    public float _timer = 0.13f;

    private void Awake()
    {
        // Unparenting at Awake makes the position written below a plain world position.
        gameObject.transform.parent = null;
    }

    public void Find_GO()
    {
        if (Scene_Loaded == null && GameObject.Find("Scene_Loaded")) { Scene_Loaded = GameObject.Find("Scene_Loaded").GetComponent<SceneLoaded>(); }

        if (Scene_Loaded)
        {
            if (Scene_Loaded.Menu_Script)
            {
                if (Scene_Loaded.Menu_Script.Player_Controller)
                {
                    Player_Controller = Scene_Loaded.Menu_Script.Player_Controller;
                    PlayerTR = Player_Controller.PlayerCamera_TR;
                }
            }
        }
    }

    void Update()
    {
        _timer -= Time.deltaTime;
        if(_timer <= 0)
        {
            // Until a PlayerController is found the timer is not reset, so the lookup is retried
            // every frame.
            if (Player_Controller == null) { Find_GO(); }

            if (Player_Controller)
            {
                if (PlayerTR)
                {
                    Vector3 dir = sunObject.position - PlayerTR.position;
                    // Player at the origin and sun at (0, 300, 0) with factor 0.333 put the sprite
                    // near (0, 100, 0).
                    Vector3 spritePos = PlayerTR.position + dir * distanceFactor;
                    transform.position = spritePos;
                }

                _timer = 0.13f;
            }
        }
    }
}
