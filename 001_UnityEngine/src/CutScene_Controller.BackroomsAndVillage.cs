/*
 * Scripted cut-scene sequences for a backrooms episode and a village area, each run as a coroutine
 * that chains timed waits with voice lines, subtitles, camera fades on the cut-scene animator and
 * Timeline directors. Scene objects are reached by fixed index into the shared Elements_Act,
 * director, Music and Sound arrays, and the player is reached through Scene_Loaded.Menu_Script, so
 * each index here must match the array set up for this controller. Village_1 puts the village into
 * the state for a checkpoint ID from 1 to 6 under a black screen, and the helper methods below it
 * apply sky, fog, door and battle setup. Several coroutines end by saving through a
 * Save_Trigger_Comp slot or by starting a further coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;




public partial class CutScene_Controller : MonoBehaviour
{
    
       /// <summary>
       /// Runs the backrooms entry: prepares the scene, enables element 34, waits 2 s, then parks
       /// the player in pose 7 before fading in from black. PlayerPose(7) is applied three times, 1
       /// s and 0.5 s apart, and the third call comes after SitState is cleared.
       /// </summary>
       IEnumerator ToSphere_BackRooms()
    {
        DorvenoBackroomsPrepare();
           Elements_Act[34].SetActive(true);
        yield return new WaitForSeconds (2);

           
        // The VHS effect is applied only when the menu setting VHS_Config is 1. FlashBack_VHS_On
        // is set before VHS_Set is called, and Backroom_End_Fin reverses the pair by clearing the
        // flag before the same call.
        if(Scene_Loaded.Menu_Script.VHS_Config == 1) 
        {
                FlashBack_VHS_On = true;
                Scene_Loaded.Menu_Script.VHS_Set();
     
        }
        
          Player_Camera_TargetOff();
          Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FastSound_Off();
          PlayerPose(7);

            // Phonar_Base stays true for the whole backrooms stretch until Backroom_End_Fin_Corut
            // sets it back to false and calls PhonarOff.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = true;
            
              yield return new WaitForSeconds (1);
              PlayerPose(7);
          yield return new WaitForSeconds (0.5f);
          Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SitState = false;
          PlayerPose(7);
          yield return new WaitForSeconds (0.5f);


              // A Speed_Black of 0.2 gives the slowest fade in this file. Backroom_End_Fin_Corut
              // fades in at 0.7, and AfterBackroom_Fin_Corut fades to black at 5.
              Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("CameraFromBlack");
           Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 0.2f); 

        
          // The dialogue runs as its own coroutine, so this one finishes straight after starting
          // it.
          StartCoroutine(Sphere_BackRooms_talk());
    }

IEnumerator Sphere_BackRooms_talk()
    {
       
        yield return new WaitForSeconds (1);

        yield return new WaitForSeconds (1);

              yield return new WaitForSeconds (3);

              // Layer 1 weight goes to 0 here. Both fade-to-black paths set it back to 1 before
              // they fire Camera_ToBlack.
              Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 0);
        Dorveno_Sound_Play_Baze(6, 1);

             yield return new WaitForSeconds (7);
        Dorveno_Sound_Play_Baze(7, 1);
     
              // The menu FOV is written both as the reference value and through FOV_FastSet, which
              // applies it at once.
              Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_Ref = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FromMenu;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FastSet(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FromMenu); 
    

    }


    /// <summary>
    /// Darkens the backrooms after a door closes: optional VHS effect, swaps element 35 for 36,
    /// hides 39–43 and makes the fog black. Only the fog colour changes, so fog density and the
    /// skybox keep their current values.
    /// </summary>
    public void Backroom_FogDark_DoorClose()
    {

         if(Scene_Loaded.Menu_Script.VHS_Config == 1) 
         {
               FlashBack_VHS_On = true;
               
                Scene_Loaded.Menu_Script.VHS_Set();
     
         }

        
            
            Elements_Act[35].SetActive(false);
            Elements_Act[36].SetActive(true);
            Elements_Act[39].SetActive(false);


            RenderSettings.fogColor = Color.black;

             Elements_Act[40].SetActive(false);
             Elements_Act[41].SetActive(false);
             Elements_Act[42].SetActive(false);
          
            Elements_Act[43].SetActive(false);

    
    }
               /// <summary>
               /// Opens the passage by hiding 37 and 38 and showing 39, 48, 49 and 50. Element 39
               /// is the same one that Backroom_FogDark_DoorClose hides.
               /// </summary>
               public void Backroom_OpenProhod()
    {
            Elements_Act[37].SetActive(false);
            Elements_Act[38].SetActive(false);
            Elements_Act[39].SetActive(true);
            
           Elements_Act[49].SetActive(true);
           Elements_Act[50].SetActive(true);
            Elements_Act[48].SetActive(true);

    }

     /// <summary>
     /// Plays director 7 and starts suspense music 8 three seconds later. Director 7 keeps running
     /// until Backroom_End_Fin_Corut stops it after the screen has gone black.
     /// </summary>
     public void Backroom_End()
    {
        director[7].Play();


        StartCoroutine(Backroom_End_MusicSaspens());
    

    }

    IEnumerator Backroom_End_MusicSaspens()
    {
        yield return new WaitForSeconds (3);
       Music[8].Play();
    
    }

             public void Backroom_End_Fin()
    {
               // The animator is enabled first so that the trigger, layer weight and Speed_Black
               // set next take effect. A speed of 1 makes this fade to black faster than the 0.2
               // fade-in.
               Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
               Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");

                  Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1);
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 1f); 
            
            FlashBack_VHS_On = false;

            
            Scene_Loaded.Menu_Script.VHS_Set();
            StartCoroutine(Backroom_End_Fin_Corut());
   

    }


     IEnumerator Backroom_End_Fin_Corut()
    {
        yield return new WaitForSeconds (1);

        director[4].Stop();
        director[5].Stop();
        director[6].Stop();
        yield return new WaitForSeconds (0.1f);
          Elements_Act[34].SetActive(false);
          Elements_Act[46].SetActive(true);


               Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
            Scene_Loaded.Menu_Script.Player_Controller.InventarController.PhonarOff();
            PlayerPose(9);

            // Both lerp speeds are set to 2 while the pose and camera targets point at elements 44
            // and 45, so the player and camera move toward those transforms.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 2f;
          Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PoseLerpSpeed = 2f;
           Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[44].transform;
          Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[45].transform;

          director[7].Stop();

           Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("CameraFromBlack");
           Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 0.7f); 


            yield return new WaitForSeconds (0.1f);
                 director[8].Play();
                
            yield return new WaitForSeconds (0.1f);
          
    Dorveno_Sound_Play_Baze(12, 1);

        yield return new WaitForSeconds (5);
    Dorveno_Sound_Play_Baze(13, 0.9f);

               yield return new WaitForSeconds (3);
                Subtitles_Uni(0 ,1);
                
                    yield return new WaitForSeconds (4);
          Dorveno_Sound_Play_Baze(14, 0.9f);
                
    }

    public void AfterBackroom_Talk_2()
    {
        StartCoroutine(AfterBackroom_Talk_2_Corut());
    }

    IEnumerator AfterBackroom_Talk_2_Corut()
    {
       yield return new WaitForSeconds (1);
       Dorveno_Sound_Play_Baze(15, 0.9f);

          yield return new WaitForSeconds (7);
       Dorveno_Sound_Play_Baze(16, 0.9f);


       yield return new WaitForSeconds (6);
       Dorveno_Sound_Play_Baze(17, 0.9f);

       yield return new WaitForSeconds (6);
       Dorveno_Sound_Play_Baze(18, 0.9f);

        yield return new WaitForSeconds (8);
    }

    /// <summary>
    /// Shows subtitle 1 one second after the call and subtitle 2 seven seconds after that.
    /// </summary>
    public void AfterBackroom_Talk_3()
    {
        StartCoroutine(AfterBackroom_Talk_3_Corut());
    }

    IEnumerator AfterBackroom_Talk_3_Corut()
    {
        yield return new WaitForSeconds (1);
                Subtitles_Uni(1 ,1);

                yield return new WaitForSeconds (7);
                Subtitles_Uni(2 ,1);
    }
    

              public void AfterBackroom_Fin()
    {
        

        StartCoroutine(AfterBackroom_Fin_Corut());
    }

    /// <summary>
    /// Fades to black at speed 5 and starts the global black screen 0.5 s later. After a further 2
    /// s it saves through Save_Trigger_Comp slot 7.
    /// </summary>
    IEnumerator AfterBackroom_Fin_Corut()
    {
                Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
               Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1);
        Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetFloat("Speed_Black", 5f); 

                yield return new WaitForSeconds (0.5f);
             Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15f); 
                      yield return new WaitForSeconds (2);
                    
                    Save_Trigger_Comp[7].SaveGame();
    }


      /// <summary>
      /// Puts element 34 at element 32's world position and lifts element 33 to local Y 30, keeping
      /// its X and Z. VillageHouse_Holodno does the mirror image, so exactly one of the two sits at
      /// the anchor after either call.
      /// </summary>
      public void VillageHouse_Teplo()
    {
        
        Elements_Act[34].transform.position = Elements_Act[32].transform.position;
        Elements_Act[33].transform.localPosition = new Vector3(Elements_Act[33].transform.localPosition.x, 30, Elements_Act[33].transform.localPosition.z);
    }

     public void VillageHouse_Holodno()
    {
        
        Elements_Act[33].transform.position = Elements_Act[32].transform.position;
        Elements_Act[34].transform.localPosition = new Vector3(Elements_Act[34].transform.localPosition.x, 30, Elements_Act[34].transform.localPosition.z);
    }

    /// <summary>
    /// Hides elements 50 and 52 and shows 51. Village_1_Corut calls this for IDs 4–6.
    /// </summary>
    public void GrobResult()
    {
        Elements_Act[50].SetActive(false);
        Elements_Act[51].SetActive(true);
        Elements_Act[52].SetActive(false);
    }

    /// <summary>
    /// Scales every key value of the source's custom rolloff curve by 0.6, for example 1.0 to 0.6
    /// and 0.5 to 0.3. Keyframe is a struct, so each changed copy is written back with MoveKey, and
    /// the finished curve is applied again with SetCustomCurve. A curve with no keys goes back
    /// unchanged.
    /// </summary>
    public void FrostSmall_Curve (AudioSource _AudioComp)
    {
        AnimationCurve CurveComp = new AnimationCurve();
        CurveComp = _AudioComp.GetCustomCurve(AudioSourceCurveType.CustomRolloff);
        for (int i = 0; i < CurveComp.length; i++)
        {
            Keyframe key = CurveComp[i];
            key.value *= 0.6f;
            CurveComp.MoveKey(i, key);
        }
    _AudioComp.SetCustomCurve(AudioSourceCurveType.CustomRolloff, CurveComp);
    }

    /// <summary>
    /// Weakens the cold: the three frost levels are multiplied by 0.4 and the rolloff curves of
    /// sounds 6–10 by 0.6. Each call compounds, so two calls leave a frost level of 1.0 at 0.16. It
    /// then sends Cerkov_Gate_Func_Load by name to element 55's components and clears the snow
    /// connector.
    /// </summary>
    public void FrostSmall()
    {
        FrostSystem.StreetFrost *= 0.4f;
        FrostSystem.Mid_Frost *= 0.4f;
        FrostSystem.High_Frost *= 0.4f;

        FrostSmall_Curve(Sound[6]);
        FrostSmall_Curve(Sound[7]);
        FrostSmall_Curve(Sound[8]);
        FrostSmall_Curve(Sound[9]);
        FrostSmall_Curve(Sound[10]);

        Elements_Act[55].SendMessage("Cerkov_Gate_Func_Load");
        Scene_Loaded.Menu_Script.Player_Controller.SnowConnector_Component = null;
   
    }

    /// <summary>
    /// The global black screen starts before the coroutine runs, so the restore steps below happen
    /// out of sight.
    /// </summary>
    public void Village_1(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30f);
        StartCoroutine(Village_1_Corut(_ID));
    }

    /// <summary>
    /// The per-ID branches set pose, quest flags and sky as follows. IDs 1 and 2 get an overcast
    /// sky and cough enabled. ID 3 sets main task 26 and extra task 9. IDs 4–6 get the moon sky and
    /// the grave result, and IDs 5 and 6 also get frost reduction and an open attic. Any other ID
    /// skips these branches but still runs the shared steps below.
    /// </summary>
    IEnumerator Village_1_Corut(int _ID)
    {
            yield return new WaitForSeconds (0.1f);
        
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);
        
        // Elements 20 and 21 start at zero rotation. For IDs 4–6 they are set to Z -142 and -163
        // at the very end.
        Elements_Act[20].transform.localEulerAngles = new Vector3(0, 0, 0);
        Elements_Act[21].transform.localEulerAngles = new Vector3(0, 0, 0);

        // Element 45 is hidden here, and VillageMoon (IDs 4–6) shows it again.
        Elements_Act[45].SetActive(false);
        

        Scene_Loaded.Menu_Script.Player_Controller.Layer_IgnoreLight_400();
        
        if(_ID == 1) {PlayerPose(1); Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[24] = 1;Scene_Loaded.Menu_Script.Player_Controller.CanKashel = true; VillagePasmurno();}
        if(_ID == 2) {PlayerPose(2); Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[24] = 1; Scene_Loaded.Menu_Script.Player_Controller.CanKashel = true; VillagePasmurno();}
        if(_ID == 3) {PlayerPose(3); Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[26] =1; 
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[9] = 1;
       VillagePasmurno(); Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;}
        if(_ID == 4) {Elements_Act[18].SetActive(false); PlayerPose(4);   VillageMoon();    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.UnderObstacle_Big = 1;   Elements_Act[41].SetActive(true);  GrobResult();}
        if(_ID == 5) {Elements_Act[18].SetActive(false); PlayerPose(5); Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[27] = 1;    VillageMoon();  Elements_Act[41].SetActive(true);   VillageCherdak_Open(); Music[5].Play();Elements_Act[44].SetActive(false); Elements_Act[48].SetActive(true);  GrobResult();  FrostSmall();}
        if(_ID == 6) {Elements_Act[18].SetActive(false); PlayerPose(6); Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[27] = 1; VillageMoon();  Elements_Act[41].SetActive(true);   VillageCherdak_Open(); Elements_Act[44].SetActive(false); Elements_Act[48].SetActive(true);  GrobResult();  FrostSmall();}

                

        // The check uses Unity's implicit bool conversion on Menu_Script, which is false when the
        // reference is null or the object has been destroyed.
        if( Scene_Loaded.Menu_Script)
        {

                   Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
                  Take_Dron_Condens_Key();

                   Fleshka_Gife();


        // The two thresholds differ: with ID 3 the pixelation glitch is enabled but DamagedWalk is
        // not. An ID of 0 or below would get both.
        if(_ID<=3)
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;

        if(_ID<=2)
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraAnimator.SetFloat("DamagedWalk", 1);  
        }

       
        // The village robot is spawned for every ID.
        SpawnController.Spawn_Robot_Village();


        if(_ID == 1)
        {
     
            director[0].Play();
            Player_Camera_TargetOn();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseTarget = Elements_Act[0].transform;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraTarget = Elements_Act[1].transform;
            PlayerPrefs.SetInt("RestartMode", 0);
            DinamicFog_OnVillage();
            yield return new WaitForSeconds (3);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(0, 10, 10);
            yield return new WaitForSeconds (2);
            Partner_Sound_Play(0);
            yield return new WaitForSeconds (4);
            Player_Camera_TargetOff();
            yield return new WaitForSeconds (3);
            Partner_Sound_Play(1);
              Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Zashigalka_Level = 0;
              
        }
        
         // RestartMode is reset to 0 and the character controller is enabled for every ID.
         PlayerPrefs.SetInt("RestartMode", 0);
             Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        // For IDs 1 and 2, quest item 3 is cleared and the lighter level is reset after 0.3 s, so
        // ID 1 calls DinamicFog_OnVillage a second time.
        if(_ID == 1 || _ID == 2 )
        {

                    yield return new WaitForSeconds (0.3f);
                    Scene_Loaded.Menu_Script.Player_Controller.InventarController.Items_Quest[3] = false;
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Zashigalka_Level = 0;
                            DinamicFog_OnVillage();
        }

          // For ID 3 the fog is applied first, then the gravity puzzle is completed 0.3 s later.
          if(_ID == 3 )
        {
            DinamicFog_OnVillage();
                    yield return new WaitForSeconds (0.3f);
                    Elements_Act[7].GetComponent<Gravi_Puzzle>().FastDone();
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Zashigalka_Level = 0;
        }

        // IDs 4–6 share the opened gate, the warm house, the disabled colliders on 15 and 19, and
        // the puzzle completion after 0.4 s.
        if( _ID == 4 || _ID == 5 || _ID == 6)
        {

            VillageGateOpen();
            Elements_Act[14].SetActive(true);
           VillageHouse_Teplo();
             Elements_Act[15].GetComponent<BoxCollider>().enabled = false;
              Elements_Act[19].GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds (0.4f);
                    Elements_Act[7].GetComponent<Gravi_Puzzle>().FastDone();

         // Only ID 4 starts the fight with BuratinoBattle(1). IDs 5 and 6 call BuratinoBattle(0),
         // which applies only the shared door and element changes.
         if(_ID == 4 ) {
             BuratinoBattle(1);
              DinamicFog_OnVillage();
             }

           if(_ID == 5 || _ID == 6)
             BuratinoBattle(0);

             // BuratinoBattle(0) has just shown element 23, and VillageCherdak_Open hides it
             // again, so this call must stay after it for the attic to end up open.
             if(_ID == 5 || _ID == 6) {
                 VillageCherdak_Open();  
                  }

             // ID 6 additionally swaps the colliders 30 and 31 for 29 and shows element 35.
             if(_ID == 6) 
             {
               Elements_Act[30].GetComponent<BoxCollider>().enabled = false;
                Elements_Act[31].GetComponent<BoxCollider>().enabled = false;
                Elements_Act[29].GetComponent<BoxCollider>().enabled = true;
                Elements_Act[35].SetActive(true);

             }
                        Elements_Act[20].transform.localEulerAngles = new Vector3(0, 0, -142);
                    Elements_Act[21].transform.localEulerAngles = new Vector3(0, 0, -163);
        }
    }

    /// <summary>
    /// The overcast preset uses index 1 of the SkyBox and Fog_Level arrays, while VillageMoon uses
    /// index 0.
    /// </summary>
    public void VillagePasmurno()
    {
         RenderSettings.skybox = SkyBox[1];
        RenderSettings.fogDensity = Fog_Level[1];
    }

    /// <summary>
    /// Besides the night sky and fog, it zeroes the global _WindLevel and swaps elements 44–47.
    /// WindOff_Corut writes zero again after 5 s, which overrides any wind level set in between.
    /// </summary>
    public void VillageMoon()
    {
        RenderSettings.skybox = SkyBox[0];
        RenderSettings.fogDensity = Fog_Level[0];
        
        Shader.SetGlobalFloat("_WindLevel", 0f);
        Elements_Act[45].SetActive(true);
        Elements_Act[47].SetActive(false);
        Elements_Act[46].SetActive(true);
        Elements_Act[44].SetActive(false);
        StartCoroutine(WindOff_Corut());
    }

    IEnumerator WindOff_Corut()
    {
        yield return new WaitForSeconds(5);
        Shader.SetGlobalFloat("_WindLevel", 0f);
    }


    /// <summary>
    /// The light component is enabled before LightSimple_On is called. BuratinoBattle_Light_Def
    /// switches to the default light 0.8 s after its call.
    /// </summary>
    public void BuratinoBattle_Light_Simple()
    {
        
      Elements_Act[57].GetComponent<Village_Light_Change>().enabled = true;
       Elements_Act[57].GetComponent<Village_Light_Change>().LightSimple_On();

    }


    public void BuratinoBattle_Light_Def()
    {
      StartCoroutine(BuratinoBattle_Light_Def_Corut());

    }

   IEnumerator BuratinoBattle_Light_Def_Corut()
    {
            yield return new WaitForSeconds (0.8f);
    Elements_Act[57].GetComponent<Village_Light_Change>().LightDef_On();

    }


    /// <summary>
    /// With ID 1 the fight starts: bot 2 and its radiation are shown, battle music fades in,
    /// Battle_Score becomes 1, the moon sky is set and the drone signal is cut. Every ID then
    /// closes the main door and shows elements 23, 26, 28 and 41 while hiding 27.
    /// </summary>
    public void BuratinoBattle(int _ID)
    {

        if(_ID == 1)
        {
        SpawnController.Bot_List[2].SetActive(true);
        SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Radiation.SetActive(true);
        Battle_Music.gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
        Battle_Music.Play();
        Battle_Score = 1;
        
        StartCoroutine(BuratinoLook());
         BuratinoBattle_Light_Simple();
        VillageMoon();
         Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
        }
         Elements_Act[23].SetActive(true);
            MainDoorVillageClose();

            Elements_Act[26].SetActive(true);

            Elements_Act[28].SetActive(true);
            Elements_Act[27].SetActive(false);

            Elements_Act[41].SetActive(true);

            
    }


    /// <summary>
    /// Enables both look-raycast flags on bot 2 for 0.8 s, then binds the inventory enemy gauge to
    /// that bot's controller.
    /// </summary>
    IEnumerator BuratinoLook()
    {
         SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().LookRaycast_Cash = true;
        SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().LookRaycast = true;
        yield return new WaitForSeconds(0.8f);
        SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().LookRaycast_Cash = false;
        SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().LookRaycast = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.SetEnemyShkala(SpawnController.Bot_List[2].GetComponent<Buratino_Controller>());
    }

     /// <summary>
     /// Locks the main door on element 24 with CloseID 5 and door subtitle 5. It pushes the door
     /// with a relative torque of 1 around local Z and shows element 25.
     /// </summary>
     public void MainDoorVillageClose()
    {
      Elements_Act[24].GetComponent<Base_Door_Script>().CloseID = 5;
        Elements_Act[24].GetComponent<Base_Door_Script>().Subtitles = 2;
        Elements_Act[24].GetComponent<Base_Door_Script>().Subtitles_ID = 5;
       Elements_Act[24].GetComponent<Base_Door_Script>().Constant_Force.relativeTorque = new Vector3(0f, 0f, 1f);
       Elements_Act[25].SetActive(true);
    }

      public void PlasticOkna()
    {
        
        StartCoroutine(PlasticOkna_Corut());
    }

        IEnumerator PlasticOkna_Corut()
    {
        Partner_Sound_Play(2);
        yield return new WaitForSeconds (3);
        DorvenoText(0);
        yield return new WaitForSeconds (3);
        Partner_Sound_Play(3);
        yield return new WaitForSeconds (4);
        Partner_Sound_Play(4);
        yield return new WaitForSeconds (6);
        Partner_Sound_Play(5);

    }


    
    /// <summary>
    /// Forces the hiding-place door on element 4 shut and zeroes its rotation. ID 1 opens animators
    /// 5 and 6 at once. ID 0 first waits 1 s and saves through slot 1, then opens them. Any other
    /// ID only closes the door.
    /// </summary>
    public void CloseDoorTaynik(int _ID)
    {
        Elements_Act[4].GetComponent<Base_Door_Script>().CloseID = 1;
        Elements_Act[4].GetComponent<Base_Door_Script>().Open = 0;
        Elements_Act[4].GetComponent<Base_Door_Script>().Constant_Force.relativeTorque = new Vector3(0f, 0f, 1f);
        Elements_Act[4].GetComponent<Base_Door_Script>().Subtitles_Zaklinilo = 1;
        Elements_Act[4].transform.localEulerAngles = new Vector3(0,0,0);

        if(_ID == 1) {Elements_Act[5].GetComponent<Animator>().SetBool("Open", true);Elements_Act[6].GetComponent<Animator>().SetBool("Open", true);}
        if(_ID == 0) {StartCoroutine(SaveAfterGravy());}
    }
    IEnumerator SaveAfterGravy()
    {
        yield return new WaitForSeconds (1);
        Save_Trigger_Comp[1].SaveGame();
        Elements_Act[5].GetComponent<Animator>().SetBool("Open", true);
        Elements_Act[6].GetComponent<Animator>().SetBool("Open", true);
    }
    public void ExplodeGrob()
    {
        Elements_Act[8].GetComponent<Grob_explode>().Explode();
    }

    public void GrobSceneEnd()
    {
        Elements_Act[42].SetActive(true);
        Sound[1].Play();
        Elements_Act[51].SetActive(true);
        StartCoroutine(GrobSceneEnd_Comment());  
        
    }

    IEnumerator GrobSceneEnd_Comment()
    { 
         yield return new WaitForSeconds (1.5f);
        Player_Camera_TargetOff();
        director[2].Stop();

        Elements_Act[53].SetActive(false);
         Elements_Act[9].SetActive(false);
         Elements_Act[10].SetActive(true);
         Elements_Act[11].SetActive(false);
         Elements_Act[12].SetActive(false);
         Elements_Act[49].SetActive(false);
          Elements_Act[13].SetActive(false);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.CanInventar = true;

        Elements_Act[54].SetActive(false);
         yield return new WaitForSeconds (2);
         Partner_Sound_Play(14);
              yield return new WaitForSeconds (4);
         Partner_Sound_Play(16);
    }

    /// <summary>
    /// Element 2 is activated before its Cloth is enabled, and element 13's Cloth is enabled as
    /// well.
    /// </summary>
    public void GrobCloth()
    {
       Elements_Act[2].SetActive(true);
        Elements_Act[2].GetComponent<Cloth>().enabled = true;
        Elements_Act[13].GetComponent<Cloth>().enabled = true;
    }

    /// <summary>
    /// Clears main task 26 and extra task 9, which Village_1 sets for ID 3, before the stove scene
    /// starts.
    /// </summary>
    public void ScenePechka()
    {
         Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[26] = 0;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[9] = 0;
        StartCoroutine(ScenePechka_Corut());
    }

    /// <summary>
    /// Closes the main door and warms the house after 1 s, then closes the animator on element 15
    /// after 4 s more. 3 s later it blinks the black screen, starts director 1 as cut scene 103 and
    /// saves through slot 2 at about 10.5 s.
    /// </summary>
    IEnumerator ScenePechka_Corut()
    {

        Music[3].Play();
        MainDoorVillageClose();
        yield return new WaitForSeconds (1);
         Elements_Act[14].SetActive(true);
         Sound[0].Play();
        VillageHouse_Teplo();
        yield return new WaitForSeconds (4);
        Elements_Act[15].GetComponent<Animator>().SetTrigger("Close");
        Sound[2].Play();
           yield return new WaitForSeconds (3);


        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Dron_Autooff();
        yield return new WaitForSeconds (0.5f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(15f);

        
         Player_Camera_TargetOff();
          director[1].Play(); 
            PlayerPose(1); 
            Cut_ID = 1;
           CutScene_ID = 103; 
          CutSceneReady_All();
             yield return new WaitForSeconds (2);
          Save_Trigger_Comp[2].SaveGame();
         
    }


    /// <summary>
    /// Sets CloseID to 0 and opens the attic door on element 22 through its animator. It also hides
    /// element 23 and disables element 22's collider.
    /// </summary>
    public void VillageCherdak_Open()
    {
        Elements_Act[22].GetComponent<Base_Door_Script>().CloseID = 0;
        Elements_Act[22].GetComponent<Base_Door_Script>().AnimComp.SetBool("Open", true);
        Elements_Act[23].SetActive(false);
        Elements_Act[22].GetComponent<BoxCollider>().enabled = false;
    
    }

    /// <summary>
    /// Ends the village fight: dynamic fog and fog blur are turned off, the attic door's CloseID is
    /// set to 0, main task 27 is set and the gate opens. The comment coroutine plays music 4,
    /// Dorveno thought 11 at 6 s and sound 5 at 8 s.
    /// </summary>
    public void VillageBattleDone()
    {

           Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DinamicFog.enabled = false;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Fast_Fog_Blur_Off();
          Elements_Act[22].GetComponent<Base_Door_Script>().CloseID = 0;
        Elements_Act[23].SetActive(false);
     Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[27] = 1;

        VillageGateOpen();

        

        Elements_Act[40].SetActive(false);
        StartCoroutine(VillageBattleDone_Comment());

    }

    /// <summary>
    /// Hides element 38 and shows 39, the same pair that Backroom_OpenProhod toggles, and hides
    /// element 40.
    /// </summary>
    public void VillageGateOpen()
    {
         Elements_Act[38].SetActive(false);
         Elements_Act[39].SetActive(true);
        Elements_Act[40].SetActive(false);
    }

    IEnumerator VillageBattleDone_Comment()
    {
        Music[4].Play();
        yield return new WaitForSeconds (2);
        yield return new WaitForSeconds (4);
        Dorveno_Mind(11,0);
        yield return new WaitForSeconds (2);
        Sound[5].Play();

    }

    /// <summary>
    /// The player controller and key manager are assigned to element 0's ToolAction before
    /// Boat_Main_On_Fast is called on it.
    /// </summary>
    public void SitToBoatFast()
    {
        PlayerPose_Boat(Elements_Act[0].gameObject.transform.position);
        Elements_Act[0].GetComponent<ToolAction>().Player_Controller = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
       Elements_Act[0].GetComponent<ToolAction>().KeyManager = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.KeyManager;
        Elements_Act[0].GetComponent<ToolAction>().Boat_Main_On_Fast();
    }


    /// <summary>
    /// Starts the global black screen at speed 25, then runs BigRiver_Corut with both arguments
    /// passed through.
    /// </summary>
    public void BigRiver(int _ID, int _RestMode)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25f);
        StartCoroutine(BigRiver_Corut(_ID, _RestMode));
    }

}
