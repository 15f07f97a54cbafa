/*
 * Spawns the player prefab at a cached position and links the new PlayerController to the menu,
 * key manager, cutscene and subtitle objects. It then applies the menu's audio and image settings.
 * A short coroutine afterwards places the player at the cached position and hides the load screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;


public class LoaderScript : MonoBehaviour
{
    public MenuScriptMain Menu_Script;
    public GameObject PlayerPrefab;
    public GameObject PlayerGO;
    public PlayerController Player_Controller;

    public CutScene_Controller CutSceneController;

	[Header("  ________________________________________________________")]
	public Vector3 PlayerPoseCash;
	
	[Header("  Steam Ach________________________________________________________")]
	public GameObject[] AchGO;

	// Use this for initialization

	void Start () 
	{
    

	}
	
	
	/// <summary>
	/// Turns on the achievement object at index ID in AchGO.
	/// </summary>
	public void Activate_Ach(int ID)
	{
			 AchGO[ID].SetActive(true);
		
	}
	
	
	public void LoadPlayerPrefab()
	{
        PlayerGO = Instantiate(PlayerPrefab, PlayerPoseCash, transform.rotation) as GameObject;

        PlayerGO.name = PlayerPrefab.name;

		Player_Controller = PlayerGO.GetComponent <PlayerController>();

		// With the mode on, the player's listener starts its low-pass effect. Otherwise the cutoff
		// is set to 22000 Hz, about the top of human hearing, so the sound is practically
		// unfiltered.
		if (Menu_Script.AudioLowPass_Mode == true)
		{
			Player_Controller.AudioListener_LowPassStart();
		}
		else
		{
			Player_Controller.Audio_Listener_LowPass.cutoffFrequency = 22000;
		}
		
		// The flag is set after it is checked, so every load after this one takes the low-pass
		// path.
		Menu_Script.AudioLowPass_Mode = true;
		
		Player_Controller.Loader_Script = gameObject.GetComponent <LoaderScript>() as LoaderScript;

		Player_Controller.CutSceneController = CutSceneController;
		
		  Player_Controller.KeyManager = Menu_Script.KeyManager as Key_Manager;
		
		Player_Controller.Menu_Script = Menu_Script as MenuScriptMain;

		Menu_Script.Player_Controller = Player_Controller;

		Player_Controller.SubtitlesInterface = Menu_Script.SubtitlesInterface;
		
		Menu_Script.CameraGame = Player_Controller.PlayerCamera; 
		
		// Slot 1 of the menu's listener array holds the player's listener.
		Menu_Script.Audio_Listener[1] = Player_Controller.Audio_Listener;
		
		Menu_Script.CameraCutScene_Animator = Menu_Script.CameraGame.gameObject.GetComponent <Animator>();

        Player_Controller.PostProcessControllerAnim.SendMessage("Skip_CutScene_Effects");
       
		
		// Turns off the cutscene camera's AudioListener, if that camera is set, so it does not
		// compete with the player's listener.
		if (Player_Controller.CutSceneController.CameraCutScene){Player_Controller.CutSceneController.CameraCutScene.gameObject.GetComponent <AudioListener>().enabled = false;}
		

		
		Menu_Script.VHS_Set();
		Menu_Script.SSAO_Tonk_Set();
		Menu_Script.MotionBlur_Set();
		
		
		StartCoroutine(Player_NewPose());	

	  
 
    }

    /// <summary>
    /// Waits 0.1 s, disables the CharacterController and then moves the player. An enabled
    /// CharacterController can override direct writes to transform.position. After another 0.1 s
    /// the load screen is hidden.
    /// </summary>
    IEnumerator Player_NewPose()
	{
		
	  yield return new WaitForSeconds(0.1f);
	  
	    Player_Controller.controller.enabled = false;
			  	
				PlayerGO.transform.position = PlayerPoseCash;
			  
	  yield return new WaitForSeconds(0.1f);

        Menu_Script.LoadScreen.SetActive(false);

    }

}
