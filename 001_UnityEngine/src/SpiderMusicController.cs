/*
 * Fades the music out after the player dies. Every 0.7 seconds it looks up the player's
 * Damage_Controller through Scene_Loaded, until one is found.
 */
using UnityEngine;

public class SpiderMusicController : MonoBehaviour {
    public float _timer = 0.7f;
    public SceneLoaded Scene_Loaded;
    public Damage_Controller DamageController;
    public AudioSource MusicGO;

    void Start () {
	
	}
	

	void Update ()
	{
        _timer -= Time.deltaTime;

        if(_timer <= 0)
        {
            if(!DamageController && Scene_Loaded.Menu_Script && Scene_Loaded.Menu_Script.Player_Controller)
            {
                DamageController = Scene_Loaded.Menu_Script.Player_Controller.DamageController;
            }

            _timer = 0.7f;
        }

        if (DamageController && DamageController.Dead && MusicGO.volume >= 0.05f)
        {
            // Fades at 0.4 per second and stops once the volume falls below 0.05.
            MusicGO.volume -= Time.deltaTime * 0.4f;
        }
    } 
}
