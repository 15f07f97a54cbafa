/*
 * Restores and plays scripted story moments by toggling scene objects held in the shared
 * Elements_Act array, firing Animator triggers, playing entries of the Sound, Music and director
 * arrays, and changing the player controller reached through Scene_Loaded.Menu_Script. Many entry
 * points call BlackScreen_Global_Start first and start a coroutine that waits a moment, rearranges
 * the scene and then calls BlackScreen_Global_End, so the changes happen while the screen is
 * covered. Cascade_4_teacher picks one of five restore paths by ID and reuses small helpers such
 * as GunOff_TrupOn, Cascade_VerstakGunPatron and Cascade_RoomBlueBot_Done that Cascade_3 also
 * calls. The longer coroutines run on fixed timetables of WaitForSeconds steps, show subtitles,
 * configure enemies taken from SpawnController's lists, and finish with saves through
 * Save_Trigger_Comp. Every method depends on the fixed index layout of these arrays, so reordering
 * them in the inspector changes what each call touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public partial class CutScene_Controller : MonoBehaviour
{
  #region//-------------------------   Classrom
  //----------------------------   Collor Room

  //---------------------------------------------      Сцена 3 Каскад
  public void Cascade_RoomBlueBot_Done()
  {

   

    // Both restore coroutines end by calling this, so every restore path leaves elements 14, 15
    // and 16 in the same state.
    Elements_Act[14].SetActive(false);
    Elements_Act[15].SetActive(true);
    Elements_Act[16].GetComponent<Animator>().SetTrigger("Open");
    Sound[0].Play();

    // This turns the pixelation glitch off, but the ID 4 path of Cascade_4_teacher_Corut turns it
    // back on one second after this runs.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = false;
  }

  public void Cascade_BlueBotRoomDone_Spawn_Robots()
  {
    // Both restore coroutines call this. The spawn runs before element 13 is hidden and element 12
    // gets its FastWork trigger.
    SpawnController.Spawn_Cascade_Bots();

    Elements_Act[13].SetActive(false);
    Elements_Act[12].GetComponent<Animator>().SetTrigger("FastWork");
  }

  public void Cascade_3()
  {

    // The screen is covered before the coroutine starts. The coroutine's
    // BlackScreen_Global_End(1f) uncovers it after the 0.1 s wait.
    Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
    StartCoroutine(Cascade_3_Corut());
  }

  IEnumerator Cascade_3_Corut()
  {
    // The wait lets the black screen start before any object is toggled. Nothing below waits
    // again, so the rest of the setup runs in one frame.
    yield return new WaitForSeconds(0.1f);

    // Element 58 is hidden here. In Cascade_4_teacher_Corut, GunOff_TrupOn shows it again for IDs
    // 1 to 4.
    Elements_Act[58].SetActive(false);

    // This sets main task slot 19 to 1. Blue_Room_Fin_Corut resets the same slot to 0.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 1;
    ScatteringFog_On_Cascade();

    Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);

    PlayerPose(3);

    if (Scene_Loaded.Menu_Script != null)
    {

      // Cascade_4_teacher_Corut repeats this block unchanged: it re-enables the character
      // controller and then runs the two handover helpers.
      Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
      Take_Dron_Condens_Key();

      Fleshka_Gife();

    }

    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
    Cascade_BlueBotRoomDone_Spawn_Robots();

   

    // These three hides are the same teardown that closes Cascade_4_teacher_Corut.
    Elements_Act[3].SetActive(false);
    Elements_Act[11].SetActive(false);

    Elements_Act[0].SetActive(false);


    Cascade_RoomBlueBot_Done();
  }

  /// <summary>
  /// The value of _ID picks the restore path: IDs 0 to 4 each run their own branch, and pose 4 +
  /// _ID is applied. Any other value skips every branch and runs only the shared steps.
  /// </summary>
  public void Cascade_4_teacher(int _ID)
  {
    Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
    StartCoroutine(Cascade_4_teacher_Corut(_ID));
  }

  IEnumerator Cascade_4_teacher_Corut(int _ID)
  {
    // As in Cascade_3_Corut, this short wait puts the setup after the start of the black screen.
    yield return new WaitForSeconds(0.1f);

    Elements_Act[58].SetActive(false);

    // IDs 0 and 1 set task 19 and the fog exactly as Cascade_3 does. IDs 2 to 4 call
    // Cascade_Ograda instead.
    if (_ID == 0)
    {
      PlayerPose(4);

      Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 1;
      ScatteringFog_On_Cascade();
      
    }

    if (_ID == 1)
    {
      PlayerPose(5);
      Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 1;
      ScatteringFog_On_Cascade();
    
      // IDs 1 to 4 all enable gun-ammo crafting on element 54's Verstak and run GunOff_TrupOn. The
      // order of those two calls differs between branches, but neither one reads what the other
      // sets.
      Cascade_VerstakGunPatron();
      GunOff_TrupOn();
    }

    if (_ID == 2)
    {
      PlayerPose(6);
      // The branches for IDs 2 and 3 differ only in the pose (6 or 7). Both start Music[12].
      Music[12].Play();

      Cascade_Ograda();
      GunOff_TrupOn();
      Cascade_VerstakGunPatron();
    }

    if (_ID == 3)
    {
      PlayerPose(7);
      Music[12].Play();

      Cascade_Ograda();
      GunOff_TrupOn();
      Cascade_VerstakGunPatron();
    }

    if (_ID == 4)
    {
      PlayerPose(8);
      Cascade_Ograda();
      Cascade_VerstakGunPatron();
      GunOff_TrupOn();

      // Element 57 is shown only on this path here. Cascade_HideSphere shows it as well.
      Elements_Act[57].SetActive(true);
     
      
    }



    if (Scene_Loaded.Menu_Script !=null )
    {

      Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
      Take_Dron_Condens_Key();

      Fleshka_Gife();

    }

    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.BrokenGlass_on_Max(0.55f);
    Cascade_BlueBotRoomDone_Spawn_Robots();

    // For IDs 2 and 3, BotsCascade_Dead reactivates the three enemies that
    // Teacher_BossBattle_Corut uses and calls Dead_FormLoad on each of them half a second later.
    if (_ID == 2 || _ID == 3)
    {
      StartCoroutine(BotsCascade_Dead());
    }



    Elements_Act[3].SetActive(false);
    Elements_Act[11].SetActive(false);

    Elements_Act[0].SetActive(false);


    Cascade_RoomBlueBot_Done();
    Elements_Act[45].SetActive(false);
    Elements_Act[8].GetComponent<Animator>().enabled = true;
    Elements_Act[8].GetComponent<Animator>().SetTrigger("DoneFast");

    Elements_Act[18].SetActive(false);
    Elements_Act[19].SetActive(false);

    // RestartMode has an effect only together with ID 1. The next statement clears it whatever the
    // ID, so one stored flag triggers the fast battle start at most once.
    if (_ID == 1 && PlayerPrefs.GetInt("RestartMode") == 1)
    {
      StartCoroutine(CascadeBattleStart_Fast());
      Elements_Act[30].GetComponent<BoxCollider>().enabled = false;

      Elements_Act[30].SetActive(false);

      // This overrides pose 5, which was set earlier in this same coroutine for ID 1.
      PlayerPose(12);

    }

    PlayerPrefs.SetInt("RestartMode", 0);

    // The second phase runs one second later, still behind the black screen. It sets the doors and
    // the puzzle area for each ID.
    yield return new WaitForSeconds(1f);

    if (_ID == 0)
    {
      Elements_Act[21].SetActive(true);
    

      Biblio_Door_2_Close();
    }

    if (_ID == 1)
    {
      Elements_Act[29].SetActive(false);

      Biblio_Door_2_Close();
    }

    if (_ID == 2)
    {
      Elements_Act[29].SetActive(false);

      Biblioteka_AfterBattle_Set();
      Biblio_Door_2_Close();
    }

    // IDs 3 and 4 also complete the puzzle through element 26's TakeItem and close door set 1
    // instead of set 2.
    if (_ID == 3 || _ID == 4)
    {
      Elements_Act[29].SetActive(false);

      Biblioteka_AfterBattle_Set();
      // Biblioteka_AfterBattle_Set has just enabled this collider. Disabling it afterwards makes
      // the collider end up off, so these two lines must stay in this order.
      Elements_Act[26].GetComponent<BoxCollider>().enabled = false;
      Elements_Act[26].GetComponent<TakeItem>().BibliotekaPuzzle_Win();
      Elements_Act[27].GetComponent<Animator>().enabled = true;

      Biblio_Door_1_Close();

      if(_ID == 3) {
        Elements_Act[28].GetComponent<BoxCollider>().enabled = true;
        Sound[10].Play();
      }
      if (_ID == 4)
      {
        // This re-enables the glitch that Cascade_RoomBlueBot_Done disabled in the first phase.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;

        Robot_Head_on();
        Elements_Act[48].SetActive(false);
        Music[1].Play();
        Elements_Act[49].SetActive(true);
        Elements_Act[36].SetActive(false);
        Sound[10].Play();
      }
    }

    yield return new WaitForSeconds(0.5f);
    // This uncovers the screen after 0.1 + 1 + 0.5 = 1.6 s of waits from the start of the
    // coroutine.
    Scene_Loaded.Menu_Script.BlackScreen_Global_End(1f);

    yield return new WaitForSeconds(0.5f);
    Elements_Act[7].SetActive(false);
    Elements_Act[20].SetActive(true);
    Elements_Act[9].SetActive(false);
  }

  /// <summary>
  /// This marks cutscene 75 (Cut_ID 1) and plays director[3]. Cascade_TeacherScene_End stops the
  /// same director and sets Cut_ID back to 0.
  /// </summary>
  public void Cascade_TeacherScene()
  {
   
    Biblio_Door_2_Close();
    director[3].Play();

    Cut_ID = 1;
    CutScene_ID = 75;
    CutSceneReady_All();

    Elements_Act[21].SetActive(false);
  }

  public void Cascade_TeacherScene_End()
  {
    director[3].Stop();

    Cut_ID = 0;

    SkipButtonOff();
   
    CutScene_End_Standart();
    PlayerPose(10);

    // Movement, camera and pose control are handed back together. All three of them are needed
    // before the player can act again.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerPoseControl = true;

    // Three shadow settings on element 64's Light are changed here: shadowBias, shadowStrength,
    // and shadowResolution, which is set to follow the quality settings.
    Elements_Act[64].GetComponent<Light>().shadowBias = 0.134f;
    Elements_Act[64].GetComponent<Light>().shadowStrength = 0.9995f;
    Elements_Act[64].GetComponent<Light>().shadowResolution = UnityEngine.Rendering.LightShadowResolution.FromQualitySettings;
   
   
    // This grants inventory item 5 and re-enables the inventory before the coroutine frees the
    // player.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;

    Cascade_VerstakGunPatron();
    Elements_Act[23].SetActive(false);
    StartCoroutine(Cascade_TeacherScene_End_Corut());
  }

  /// <summary>
  /// Element 60 is swapped for element 58. The restore coroutines hide 58 first, and this call
  /// shows it again.
  /// </summary>
  public void GunOff_TrupOn()
  {
    Elements_Act[60].SetActive(false);
    Elements_Act[58].SetActive(true);
  }

  /// <summary>
  /// Timetable after the cutscene: the screen is uncovered at 1.3 s, spider 3 appears at 3.6 s and
  /// spider 4 at 3.9 s. Both turn to the player by 4.9 s. Spider 3 may fire its laser from 4.9 s
  /// and spider 4 from 8.9 s.
  /// </summary>
  IEnumerator Cascade_TeacherScene_End_Corut()
  {
    yield return new WaitForSeconds(0.3f);
    GunOff_TrupOn();
    Elements_Act[59].SetActive(true);

    yield return new WaitForSeconds(1f);

    Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.7f);

    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.LeftItemTake();


    Music[3].Play();
    yield return new WaitForSeconds(2f);

    yield return new WaitForSeconds(0.3f);
    // Each spider has CanLaser cleared and CanLost held off while it appears. The laser is enabled
    // only after LookDetect has run on it.
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().CanLaser = false;
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().CanLost = false;
    SpawnController.Bot_List_Simple[3].SetActive(true);
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().HardTarget_Mode = false;
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().Speed_Stop = 1f;

    
    yield return new WaitForSeconds(0.3f);
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().CanLaser = false;

    SpawnController.Bot_List_Simple[4].SetActive(true);
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().CanLost = false;
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().HardTarget_Mode = false;
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().Speed_Stop = 1f;

    yield return new WaitForSeconds(0.5f);

    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().Can_look_Player = true;
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().LookDetect();
    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().randomDist = 2;

    yield return new WaitForSeconds(0.5f);
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().Can_look_Player = true;
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().LookDetect();
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().randomDist = 2;

    SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().CanLaser = true;

    yield return new WaitForSeconds(4f);
    SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().CanLaser = true;
   

  }

  public void Biblio_Door_1_Close()
  {
    // The Animator on element 35 is disabled before both rotations of 31 and 32 are zeroed.
    // Biblio_Door_1_OpenAnim does nothing more than re-enable that Animator.
    Elements_Act[35].GetComponent<Animator>().enabled = false;
    Elements_Act[31].GetComponent<Transform>().localEulerAngles = new Vector3(0,0,0);
    Elements_Act[32].GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
  }
  public void Biblio_Door_1_OpenAnim()
  {
    Elements_Act[35].GetComponent<Animator>().enabled = true;
   


  }

  public void Biblio_Door_2_Close()
  {
    // Door set 2 has no Animator: closing it resets the local rotation of 33 and 34 to zero.
    Elements_Act[33].GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
    Elements_Act[34].GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 0);
  }

  public void Biblio_Door_2_Open()
  {
    // The two leaves open in mirror image, at -70 and +70 degrees around local Z.
    Elements_Act[33].GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, -70);
    Elements_Act[34].GetComponent<Transform>().localEulerAngles = new Vector3(0, 0, 70);
  }

  IEnumerator CascadeBattleStart_Fast()
  {
    // This is the fast restart path: the boss battle starts 0.1 s after the restore instead of
    // through its usual trigger. Element 30's collider is switched off again one second later.
    yield return new WaitForSeconds(0.1f);
    
    StartCoroutine(Teacher_BossBattle_Corut()); Cascade_Ograda();
    yield return new WaitForSeconds(1f);

    Elements_Act[30].GetComponent<BoxCollider>().enabled = false;
  }

  public void Teacher_BossBattle()
  {
    StartCoroutine(Teacher_BossBattle_Corut());
  }

  IEnumerator Teacher_BossBattle_Corut()
  {

    // This shuts off the drone signal and the scattering fog, and closes door set 1 before any
    // enemy appears.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.ScatteringFog_Off();

    Biblio_Door_1_Close();

    // Spiders 3 and 4 from the teacher scene are removed. Spiders 1 and 2 replace them 0.1 s
    // later.
    SpawnController.Bot_List_Simple[3].SetActive(false);
    SpawnController.Bot_List_Simple[4].SetActive(false);

    yield return new WaitForSeconds(0.1f);

    SpawnController.Bot_List_Simple[1].SetActive(true);
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().CanLost = false;
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().LookDetect();
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().TimerNavMesh_On(2.5f);
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().LaserAttack_Hard = false;
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().HelperMelody.mute = true;
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().HelperWheel_SoundLow();
    // Life is multiplied and not assigned, so 100 becomes 120. A second run of this coroutine on
    // the same object would give 144.
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().Life = SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().Life * 1.2f;

    SpawnController.Bot_List_Simple[2].SetActive(true);
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().CanLost = false;
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().LookDetect();
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().TimerNavMesh_On(2.5f);
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().LaserAttack_Hard = false;
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().HelperMelody.mute = true;
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().HelperWheel_SoundLow();
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().Life = SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().Life * 1.2f;

    SpawnController.Bot_List[2].SetActive(true);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().TimerNavMesh_On(1);
    // Bot_List[2] starts locked onto element 24's transform with Jump_to_Player off. Hard-target
    // mode then follows the timetable below.
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target = Elements_Act[24].transform;
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode_On();
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Jump_to_Player = false;
    Elements_Act[25].SetActive(true);

    yield return new WaitForSeconds(2f);



    Music[10].Play();
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().GlazaOnTeacher();
    yield return new WaitForSeconds(2f);

    Battle_Music.Play();
    // These lines run 4.1 s after the start, when the battle music begins: the score is set to 3,
    // the menu is flagged for a library restart, and the enemy health bar is bound to Bot_List[2].
    Battle_Score = 3;
    Scene_Loaded.Menu_Script.RestartMode_Biblio = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.SetEnemyShkala(SpawnController.Bot_List[2].GetComponent<Buratino_Controller>());
    
    yield return new WaitForSeconds(4f);

    // Hard-target timetable, counted from the start: off at 8.1 s, on at 38.1 s and again at 40.1
    // s and 41.1 s, off at 51.1 s, on at 86.1 s, off at 96.1 s.
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

    yield return new WaitForSeconds(30f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode_On();

    yield return new WaitForSeconds(2f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode_On();

    yield return new WaitForSeconds(1f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode_On();

    yield return new WaitForSeconds(10f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;

    yield return new WaitForSeconds(35f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode_On();

    yield return new WaitForSeconds(10f);
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Hard_Target_Mode = false;
  }
  #endregion

  IEnumerator Biblioteka_AfterBattle()
  {

    // This enables element 26's collider and hides element 30. Half a second later it plays door
    // set 1's animation, and after another 0.5 s it saves through trigger 4.
    Biblioteka_AfterBattle_Set();

    yield return new WaitForSeconds(0.5f);
    Biblio_Door_1_OpenAnim();

    yield return new WaitForSeconds(0.5f);
    Save_Trigger_Comp[4].SaveGame();
  }


  public void Biblioteka_AfterBattle_Set()
  {
    // Cascade_4_teacher_Corut also calls this for IDs 2 to 4.
    Elements_Act[26].GetComponent<BoxCollider>().enabled = true;

    Elements_Act[30].SetActive(false);
  }


  public void Biblioteka_Win()
  {
    StartCoroutine(Biblioteka_Win_Corut());
  }

  IEnumerator Biblioteka_Win_Corut()
  {
    // This switches off the puzzle on element 26 and plays Sound[7], then enables element 27's
    // Animator half a second later.
    yield return new WaitForSeconds(0.5f);
    Elements_Act[26].GetComponent<TakeItem>().Biblioteka_Puzzle_Off_FromCutScene();
    Sound[7].Play();

    yield return new WaitForSeconds(0.5f);
    Elements_Act[27].GetComponent<Animator>().enabled = true;
  }

  #region//----  Final
  //----------------------------   Final


  public void Look_To_Muhomor()
  {
    // The coroutine runs up to its first wait before elements 47 and 48 are hidden. HornStart_Play
    // therefore runs first.
    StartCoroutine(Look_To_Muhomor_Corut());

    Elements_Act[47].SetActive(false);
    Elements_Act[48].SetActive(false);
  }

  /// <summary>
  /// Timetable: the Animator on element 36 starts at 0.5 s, camera control returns at 3.5 s, and at
  /// 6.5 s the glitch, MuhomorVibros and the particles begin. The hard glitch follows at 11.5 s.
  /// Cascade_HideSphere undoes the particles and the hard glitch.
  /// </summary>
  IEnumerator Look_To_Muhomor_Corut()
  {
    MuhomorHornSound_Comp.HornStart_Play();

    yield return new WaitForSeconds(0.5f);
    Elements_Act[36].GetComponent<Animator>().enabled = true;

    yield return new WaitForSeconds(3f);
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraControl = true;

    yield return new WaitForSeconds(3f);
   Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.enabled = true;
    MuhomorVibros = true;
    Elements_Act[55].GetComponent<ParticleSystem>().Play();
    Dorveno_Mind(18, 0);

    yield return new WaitForSeconds(5f);
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch_Hard = true;
  }

  public void Cascade_VerstakGunPatron()
  {
    // Cascade_4_teacher_Corut and Cascade_TeacherScene_End both call this.
    Elements_Act[54].GetComponent<Verstak>().can_GunPatron_Craft = true;
  }

  public void Cascade_HideSphere()
  {
    // Glitch_Sound_Can and Phonar_Base are cleared here. The coroutine sets both back to true 64.5
    // s later.
    Elements_Act[55].GetComponent<ParticleSystem>().Stop();
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Glitch_Sound_Can = false;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = false;
    StartCoroutine(Cascade_HideSphere_Corut());

    Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
    // Layer 1 of the cutscene camera Animator gets full weight. The coroutine sets the weight back
    // to 0 at 63.5 s.
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1,1);

    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch_Hard = false;
    Elements_Act[49].SetActive(true);
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.HUDAlpha_Off();

    Elements_Act[57].SetActive(true); 
  }

  /// <summary>
  /// Subtitles 21 to 26 alternate with sounds 12 to 15 on fixed gaps. At 55.5 s element 36 is
  /// hidden and Music[1] starts.
  /// </summary>
  IEnumerator Cascade_HideSphere_Corut()
  {
    yield return new WaitForSeconds(10f);
    Elements_Act[56].SetActive(false);

    Subtitles_Uni(21, 2);
    yield return new WaitForSeconds(4f);
    Subtitles_Uni(22, 2);

    yield return new WaitForSeconds(6f);
    Subtitles_Uni(23, 2);

    yield return new WaitForSeconds(6f);
    Dorveno_Sound_Play_Baze(12, 1);

    yield return new WaitForSeconds(3.5f);
    Subtitles_Uni(24, 2);

    yield return new WaitForSeconds(6f);
    Dorveno_Sound_Play_Baze(13, 1);

    yield return new WaitForSeconds(3.5f);
    Subtitles_Uni(25, 2);

    yield return new WaitForSeconds(6f);
    Dorveno_Sound_Play_Baze(14, 1);

    yield return new WaitForSeconds(5.5f);
    Subtitles_Uni(26, 2);


    yield return new WaitForSeconds(5f);
    Dorveno_Sound_Play_Baze(15, 1);

    Elements_Act[36].SetActive(false);
    // SoundOff is cleared on Music[1]'s Sound_FadeLevel and the volume is reset to 1 before Play,
    // so the music starts at full level.
    Music[1].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = false;
    Music[1].volume = 1;
    Music[1].Play();

    yield return new WaitForSeconds(8f);
    // At 63.5 s this trigger moves the camera back from the sphere, the red glitch level is
    // zeroed, and director[5] is stopped.
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("CameraFromBlackSphere");

    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PixelationGlitch.RedLevel = 0;
    director[5].Stop();
    Elements_Act[37].GetComponent<Animator>().enabled = true;
    Sound[1].Play();
    Elements_Act[46].SetActive(true);
    Elements_Act[44].SetActive(false);



    yield return new WaitForSeconds(1f);
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1,0);
    Player_Camera_TargetOff();
    // Player control, the inventory and the HUD come back before the save through trigger 6, so
    // the saved state has the player free.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.PlayerBusy = false;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.HUDAlpha_On();


    Save_Trigger_Comp[6].SaveGame();

    Robot_Head_on();
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.Glitch_Sound_Can = true;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Phonar_Base = true;

    yield return new WaitForSeconds(1f);

    Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = false;
    // The reference FOV and the live FOV are both reset to the menu value after the cutscene
    // camera Animator has been disabled.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_Ref = Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FromMenu;
   
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FastSet(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.FOV_FromMenu);

  }
  #endregion

  IEnumerator BotsCascade_Dead()
  {
    // The enemies are activated first. Dead_FormLoad is called on them only 0.5 s later.
    yield return new WaitForSeconds(0.5f);

    SpawnController.Bot_List_Simple[1].SetActive(true);
    SpawnController.Bot_List_Simple[2].SetActive(true);
    SpawnController.Bot_List[2].SetActive(true);

    yield return new WaitForSeconds(0.5f);
    SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().Dead_FormLoad();
    SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().Dead_FormLoad();
    SpawnController.Bot_List[2].GetComponent<Buratino_Controller>().Dead_FormLoad();
  }

  public void Robot_Head_on()
  {
    // This swaps element 38 for 39, enables element 40's collider and triggers
    // Blue_robot_look_Head on element 12. The ID 4 restore and the end of Cascade_HideSphere_Corut
    // both call it.
    Elements_Act[38].SetActive(false);
    Elements_Act[39].SetActive(true);
    Elements_Act[40].GetComponent<BoxCollider>().enabled = true;
    Elements_Act[12].GetComponent<Animator>().SetTrigger("Blue_robot_look_Head");
  }

  public void Blue_Room_1()
  {
    StartCoroutine(Blue_Room_1_Corut());
  }

  /// <summary>
  /// Subtitles 28 to 39 play on fixed gaps, and element 12 turns toward the player three times.
  /// Element 41's collider is enabled at 54.7 s.
  /// </summary>
  IEnumerator Blue_Room_1_Corut()
  {
    Elements_Act[16].GetComponent<Animator>().SetTrigger("Close");
    yield return new WaitForSeconds(0.5f);
    Elements_Act[12].GetComponent<Animator>().SetTrigger("LookToUs");
    yield return new WaitForSeconds(2f);

    Subtitles_Uni(28, 1);
    yield return new WaitForSeconds(5f);

    Subtitles_Uni(29, 1);
    yield return new WaitForSeconds(5f);

    Subtitles_Uni(30, 1);
    yield return new WaitForSeconds(6f);

   
    Elements_Act[12].GetComponent<Animator>().SetTrigger("LookToUs");
    yield return new WaitForSeconds(0.6f);
    Subtitles_Uni(32, 0);
    yield return new WaitForSeconds(4f);

    Subtitles_Uni(33, 0);
    yield return new WaitForSeconds(4f);

    Subtitles_Uni(34, 0);
    yield return new WaitForSeconds(8f);

    Subtitles_Uni(35, 0);
    yield return new WaitForSeconds(8f);

    Subtitles_Uni(37, 1);
    yield return new WaitForSeconds(8f);


    Elements_Act[12].GetComponent<Animator>().SetTrigger("LookToUs");
    yield return new WaitForSeconds(0.6f);
    Subtitles_Uni(39, 0);

    yield return new WaitForSeconds(1f);
    Elements_Act[12].GetComponent<Animator>().SetTrigger("Look_ToUs_2");

    yield return new WaitForSeconds(2f);
    Elements_Act[41].GetComponent<BoxCollider>().enabled = true;
  }

  public void Blue_Room_Fin()
  {
    StartCoroutine(Blue_Room_Fin_Corut());
  }

  IEnumerator Blue_Room_Fin_Corut()
  {
    // This resets main tasks 19 and 21, side task 7, and quest items 9 and 3 before the scene
    // fades out.
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[19] = 0;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[21] = 0;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[7] = 0;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[9] = false;
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Items_Quest[3] = false;

    yield return new WaitForSeconds(1f);
    Elements_Act[42].SetActive(true);

    yield return new WaitForSeconds(2f);
    Elements_Act[12].GetComponent<Animator>().SetTrigger("Stand");
    Subtitles_Uni(40, 0);

    yield return new WaitForSeconds(1f);
    Elements_Act[43].SetActive(false);

    yield return new WaitForSeconds(12f);

    Scene_Loaded.Menu_Script.CameraCutScene_Animator.enabled = true;
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetTrigger("Camera_ToBlack");
    Scene_Loaded.Menu_Script.CameraCutScene_Animator.SetLayerWeight(1, 1);

    yield return new WaitForSeconds(2f);
    // The black screen starts 2 s after the camera-to-black trigger. The save through trigger 7
    // follows at 19.6 s from the start.
    Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);

    Elements_Act[65].GetComponent<Sound_FadeLevel>().enabled = true;

    yield return new WaitForSeconds(1.5f);

    yield return new WaitForSeconds(0.1f);
    Save_Trigger_Comp[7].SaveGame();
  }

  public void Road_8_1()
  {
    // Fog colour, density and skybox are taken from slot 2, 2 and 0 of their arrays. The far clip
    // plane and Camera_Dist_Ref are both set to 1200.
    RenderSettings.fogColor = FogColor[2];
    RenderSettings.fogDensity = Fog_Level[2];
    RenderSettings.skybox = SkyBox[0];

    Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.farClipPlane = 1200;
    Scene_Loaded.Menu_Script.Player_Controller.Camera_Dist_Ref = 1200;

    Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);

    StartCoroutine(Road_8_1_Corut());
  }


  public void MuravOff_Podval()
  {
    // Element 7 is also hidden at the end of Cascade_4_teacher_Corut.
    Elements_Act[6].SetActive(false);
    Elements_Act[7].SetActive(false);
  }


  IEnumerator Road_8_1_Corut()
  {
    yield return new WaitForSeconds(0.1f);
    Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);
    

    // The VHS effect turns on only when VHS_Config is 1.
    if (Scene_Loaded.Menu_Script.VHS_Config == 1)
    {
      FlashBack_VHS_On = true;
      Scene_Loaded.Menu_Script.VHS_Set();
    }

    MuravOff_Podval();

    // This marks cutscene 81 and plays director[0]. The Road 8 drones spawn 1 s later.
    Cut_ID = 1;
    CutScene_ID = 81;
    CutSceneReady_All();
    director[0].Play();


    PlayerPose(1);
    yield return new WaitForSeconds(1f);

    SpawnController.Spawn_Road8_Drones();

    yield return new WaitForSeconds(3f);
    Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(2, 8, 8);
    // At 4 s the chapter text is shown and main task 23 is set to 1.
    Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[23] = 1;

  }

  public void Road8_KomaryDistance()
  {
    // director[4] is only played here. Nothing in these methods stops it.
    director[4].Play();
  }

  public void Oh_BlyaText()
  {
    StartCoroutine(Oh_BlyaText_Corut());
  }
}
