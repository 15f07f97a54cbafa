/*
 * Backs a debug panel. It shows the MenuScriptMain chapter and level IDs every frame and lists the
 * resolution table once at start. Its button handlers toggle player components, HUD blocks, film
 * grain, noclip and photo mode, or edit inventory values on the player controller reached through
 * Menu_Script. Most toggles flip a private bool and write it out instead of reading the component,
 * so they stay in step only if nothing else changes those components. Each time the panel is
 * enabled, timeScale is briefly forced to 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class ProfilerHelper : MonoBehaviour
{

    public PostProcessingProfile PostProcessGame;
    public Save_Controller SaveController;

    public MenuScriptMain Menu_Script;

    public UnityEngine.UI.Text GlavaID;      
    public UnityEngine.UI.Text LevelID; 
    public UnityEngine.UI.Text Resolutions;   

    /// <summary>
    /// Mirror flags for the toggles below, in their assumed starting states: true means the target
    /// starts enabled or active. Noclip, Photomode and DetectorUp start false, so their first press
    /// turns the feature on.
    /// </summary>
    bool Char = true;   
    bool Mous = true;   
    bool Inv = true;    
    bool GUI_Mail = true;
    bool GUI_Sub = true;
    bool GUI_Glob = true;
    bool GUI_Inv = true;    
    bool Noise = true;  
    bool Noclip = false; 
    bool Photomode = false; 
    /// <summary>
    /// Filled when noclip starts and read back when it ends.
    /// </summary>
    Transform CameraParent; 
    Vector3 CameraRot; 
    Vector3 CameraPose;     
    public GameObject FPSCounter;
    bool DetectorUp;
    /// <summary>
    /// Holds the timeScale that TimeSet saves before forcing 1, and restores after the wait.
    /// </summary>
    public float TimeCash;
    void Update ()
    {
        // Refreshed every frame, so the labels follow IDs changed elsewhere, for example by
        // OpenAllLevels.
        GlavaID.text = "" + Menu_Script.Glava_ID;
        LevelID.text = "" + Menu_Script.Level_ID;
    }

    public void DeleteSettings()
    {
        SaveController.Delete_Settings();
    }

    public void RestartMenu()
    {
            Menu_Script.gameObject.name = "MenuForDestroy";                 
            // Needs at least one entry in LevelsName, or the index throws.
            UnityEngine.SceneManagement.SceneManager.LoadScene(Menu_Script.LevelsName[0]);            
    }
   
    public void OpenAllLevels()
    {
        // Writes chapter 13 and level 7 before LoadGameBlockOn runs, so that call sees those IDs.
        Menu_Script.Glava_ID = 13;
        Menu_Script.Level_ID = 7;
        Menu_Script.LoadGameBlockOn();
    }

    void Start()
    {
        ResolutionsCheck();
    }

    public void ResolutionsCheck()
    {
       

        Resolutions.text = "";
        // Expects Res_Y_List and Herz to be at least as long as Res_X_List. Each index adds one
        // CRLF-terminated line shaped like "1920 x 1080 hz 60".
        for (int a = 0; a < Menu_Script.Res_X_List.Length; a++)
        {
            Resolutions.text = Resolutions.text + Menu_Script.Res_X_List[a] + " x " + Menu_Script.Res_Y_List[a] + " hz "+ Menu_Script.Herz[a] +"\r\n";
        }

    }

    public void VolumeLight()
    {
        // Flips the component's own enabled state, so this toggle needs no mirror flag.
        Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = !Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled;
    }

        public void CharacterCont()
        {
            Char = !Char;
            Menu_Script.Player_Controller.enabled = Char;
        }

        public void MouseLook()
        {
            Mous = !Mous;
            Menu_Script.Player_Controller.MouseLook.enabled = Mous;
        }

        public void NoiseOff()
        {
            Noise = !Noise;
            // The two branches together just copy Noise into grain.enabled.
            if (Noise == true)
            {
                PostProcessGame.grain.enabled = true;
            }

            if (Noise == false)
            {
                PostProcessGame.grain.enabled = false;
            }
        }

        public void InventarDeactive()
        {
            Inv = !Inv;
            Menu_Script.Player_Controller.InventarController.enabled = Inv;
        }

        public void OpenClearScene()
        {
            // Resets timeScale to 1 so the test scene starts unpaused, then destroys AllSystem.
            // LoadScene does not switch scenes until a later frame, so the lines after it still
            // run.
            UnityEngine.SceneManagement.SceneManager.LoadScene("Clear_Scene_Test");
            Time.timeScale = 1f;
            Destroy(Menu_Script.AllSystem);
        }

        public void GUI_Mail_func()
        {
            GUI_Mail = !GUI_Mail;
            // Each HUD toggle drives a fixed slot of GUI_Blocks: 0 here, 1 and 3 below.
            Menu_Script.Player_Controller.GUI_Blocks[0].SetActive(GUI_Mail);
        }

        public void GUI_Sub_func()
        {
            GUI_Sub = !GUI_Sub;
            Menu_Script.Player_Controller.GUI_Blocks[1].SetActive(GUI_Sub);
        }

        public void GUI_Glob_func()
        {
            GUI_Glob = !GUI_Glob;
        }

        public void GUI_Inv_func()
        {
            GUI_Inv = !GUI_Inv;
            Menu_Script.Player_Controller.GUI_Blocks[3].SetActive(GUI_Inv);
        }

        public void Noclip_Camera()
        {
            Noclip = !Noclip;
            // Entering noclip saves the camera's local rotation, local position and parent, then
            // detaches the camera and disables the character controller, so moving the player no
            // longer carries the camera.
            if (Noclip == true)
            {
                Menu_Script.Player_Controller.NoclipCamera.enabled = true;
                Menu_Script.Player_Controller.AnimatorCamera.enabled = false;
                CameraRot = Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.localEulerAngles;
                CameraPose = Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.localPosition;
                CameraParent = Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.parent;

                Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.parent = null;
                Menu_Script.Player_Controller.controller.enabled = false;               
               
                Menu_Script.Noclip = true;
            }

            // Leaving noclip reattaches the camera before restoring its local values. Setting the
            // parent keeps the world pose, so the saved local angles and position must come
            // afterwards to put the camera back where it was.
            if(Noclip == false)
            {
                Menu_Script.Player_Controller.NoclipCamera.enabled = false;
                Menu_Script.Player_Controller.AnimatorCamera.enabled = true;
                Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.parent = CameraParent;
                Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.localEulerAngles = CameraRot;
                Menu_Script.Player_Controller.AnimatorCamera.gameObject.transform.localPosition = CameraPose;
                Menu_Script.Player_Controller.controller.enabled = true;
                
                Menu_Script.Noclip = false;
            }
        }

        public void PhotomodeOff_ForNoclip_Func()
        {
            Menu_Script.Photomode_GO.SetActive(false);
        }

        public void Photomode_Func()
        {
            Photomode = !Photomode;
            // The flag only chooses between Photomode_ON and Photomode_OFF.
            // PhotomodeOff_ForNoclip_Func hides Photomode_GO without touching the flag, so after
            // it the next press here still calls Photomode_OFF.
            if (Photomode == true)
            {
                Menu_Script.Photomode_ON(1);                
            }

            if (Photomode == false)
            {
                Menu_Script.Photomode_OFF(1);
            }
        }

        /// <summary>
        /// Noclip speed presets: these four handlers write 0.1, 0.3, 1 and 2 into Speed_Custom.
        /// </summary>
        public void Noclip_Speed_015()
        {
            Menu_Script.Player_Controller.NoclipCamera.Speed_Custom = 0.1f;
        }

        public void Noclip_Speed_03()
        {
            Menu_Script.Player_Controller.NoclipCamera.Speed_Custom = 0.3f;
        }

        public void Noclip_Speed_1()
        {
            Menu_Script.Player_Controller.NoclipCamera.Speed_Custom = 1f;
        }

        public void Noclip_Speed_2()
        {
            Menu_Script.Player_Controller.NoclipCamera.Speed_Custom = 2f;
        }

        public void Good_Mode_On()
        {
            // Sets Heal to 10000 and raises god mode on both the damage controller and the player
            // controller. No handler in this class clears those flags.
            Menu_Script.Player_Controller.InventarController.Heal = 10000;
            Menu_Script.Player_Controller.DamageController.God_Mode = true;            
                Menu_Script.Player_Controller.GodMode = true;      
        }

        public void Dron_Update()
        {
            Menu_Script.Player_Controller.InventarController.DronUpgrade = 1;
        }

        public void ColorCorOn()
        {
            Menu_Script.ColorCor_Enable_Save();
        }

        public void ColorCorOff()
        {
            Menu_Script.ColorCor_Off();
        }

        public void Uzi_On()
        {
            // Marks ItemsAll slot 16 as owned and sets the ammo to 2000, replacing the old count
            // instead of adding to it.
            Menu_Script.Player_Controller.InventarController.ItemsAll[16] = true;
            Menu_Script.Player_Controller.InventarController.UziBullets = 2000;
        }


        public void WalkSpeed_05()
        {
            Menu_Script.Player_Controller.Walk_Speed_Base = 0.5f;
        }
        public void Gun_On()
        {
            // Uses the same slot 5 as Add_Gun, but fills GunBullets instead of GunBulletsAll.
            Menu_Script.Player_Controller.InventarController.ItemsAll[5] = true;
            Menu_Script.Player_Controller.InventarController.GunBullets = 1000;
        }

        public void PartnerOff()
        {
            Menu_Script.Player_Controller.CutSceneController.PartnerOff();
        }

        public void Add_Det()
        {
            // The Add_ handlers each raise one counter by 1 per press.
            Menu_Script.Player_Controller.InventarController.Details_Base = Menu_Script.Player_Controller.InventarController.Details_Base + 1;
        }

        public void Add_Med()
        {
            Menu_Script.Player_Controller.InventarController.MedicPack = Menu_Script.Player_Controller.InventarController.MedicPack + 1;
        }

        public void Add_Himoz()
        {
            Menu_Script.Player_Controller.InventarController.Himoz_Craft = Menu_Script.Player_Controller.InventarController.Himoz_Craft + 1;
        }

        public void FPSOnOff()
        {
            // Reads the object's own activeSelf, so no mirror flag is kept.
            FPSCounter.SetActive(!FPSCounter.activeSelf);
        }

        public void Heal_1_2()
        {
            // Halves the current Heal, so 100 becomes 50 and then 25. Repeated presses shrink it
            // toward zero without reaching it.
            Menu_Script.Player_Controller.InventarController.Heal = Menu_Script.Player_Controller.InventarController.Heal * 0.5f;
        }

        public void Zashigalka_On()
        {
            Menu_Script.Player_Controller.InventarController.ItemsAll[18] = true;
        }

        public void Cepochka_On()
        {
            Menu_Script.Player_Controller.InventarController.Items_Quest[4] = true;
        }

        public void AddBattery()
        {
            Menu_Script.Player_Controller.InventarController.Battery = Menu_Script.Player_Controller.InventarController.Battery + 1;
        }

        public void Add_Gun()
        {
            Menu_Script.Player_Controller.InventarController.ItemsAll[5] = true;
            // Assigns 10, overwriting any spare ammo, while Add_Gun_Patron adds 5.
            Menu_Script.Player_Controller.InventarController.GunBulletsAll = 10;
        }

        public void Add_Food()
        {
            Menu_Script.Player_Controller.InventarController.ItemsAll[14] = true;
            // Marks ItemsAll slot 14 and adds one to Eat.
            Menu_Script.Player_Controller.InventarController.Eat = Menu_Script.Player_Controller.InventarController.Eat + 1;
        }

        public void Add_Gun_Patron()
        {
            Menu_Script.Player_Controller.InventarController.ItemsAll[8] = true;
            Menu_Script.Player_Controller.InventarController.GunBulletsAll = Menu_Script.Player_Controller.InventarController.GunBulletsAll + 5;
        }

        public void GunUp()
        {
            Menu_Script.Player_Controller.InventarController.ItemsAll[12] = true;
        }

    public void OnEnable()
    {
        // Runs on every activation of the panel, not only the first.
        StartCoroutine(TimeSet());
    }

    System.Collections.IEnumerator TimeSet()
    {
        // WaitForSeconds counts scaled time, so with the game paused at timeScale 0 the wait would
        // never end. Forcing 1 lets the 0.3 s pass before the saved scale is put back. If the
        // panel is disabled during the wait, the coroutine stops and timeScale stays at 1.
        TimeCash = Time.timeScale;
        Time.timeScale = 1f;
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = TimeCash;
    }

    public void Coins_On()
    {
        // Marks ItemsAll slot 19 and adds one coin per press.
        Menu_Script.Player_Controller.InventarController.ItemsAll[19] = true;
            Menu_Script.Player_Controller.InventarController.Coins = Menu_Script.Player_Controller.InventarController.Coins + 1;
    }

        public void DetectorUp_Func()
        {
            DetectorUp = !DetectorUp;
            // Writes 1 or 0 to DetectorUpgrade as the flag alternates, starting with 1 on the
            // first press.
            if (DetectorUp == true)
            {
                Menu_Script.Player_Controller.InventarController.DetectorUpgrade = 1;
            }

            if (DetectorUp == false)
            {
                Menu_Script.Player_Controller.InventarController.DetectorUpgrade = 0;
            }
        }
}
}
