/*
 * Rebuilds the river and RAN basement sections of a level at a checkpoint chosen by an integer
 * `_ID`, and runs the timed dialogue, music and drone waves that play there. Each checkpoint
 * coroutine does the same three things: it shows and hides scene objects held by index in
 * `Elements_Act`, places the player with `PlayerPose`, and restores inventory flags and ammo, then
 * calls `BlackScreen_Global_End(1)` after short waits. The public RAN entry points call
 * `BlackScreen_Global_Start(25)` before starting their coroutine, so the screen stays dark while
 * the scene is rearranged. The drone wave methods work on fixed indices of
 * `SpawnController.Bot_List_Simple` and share the `Spider_Enemy` settings on them. Dialogue
 * coroutines are gated by `Subtitles_Poryadok` being 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CutScene_Controller : MonoBehaviour
{
    //  River RESTART

    #region Big River Restarter

    private IEnumerator BigRiver_Corut(int _ID, int _RestMode)
    {
        // Elements 5, 6 and 9 are hidden for every `_ID`. Only IDs 4 and 5 show 6 and 9 again, so
        // for other IDs they stay hidden.
        Elements_Act[5].SetActive(false);
        Elements_Act[6].SetActive(false);
        Elements_Act[9].SetActive(false);

        // Everything below runs after a 0.1 s pause, on a later frame than the deactivations
        // above.
        yield return new WaitForSeconds(0.1f);

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[37] = 1; 
        // The far clip plane and `Camera_Dist_Ref` get the same value, 1200, so the two stay in
        // agreement.
        Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.farClipPlane = 1200;
        Scene_Loaded.Menu_Script.Player_Controller.Camera_Dist_Ref = 1200;

        // The branches are separate ifs on one value, so at most one matches. An `_ID` outside 1–5
        // skips them all but still gets the common setup further down.
        if (_ID == 1)
        {
            PlayerPose(1);
            // `Dialog_About_World` runs as its own coroutine alongside this one. The guitar clip
            // is started only when it is not already playing, so an ongoing clip is not restarted
            // from the beginning.
            StartCoroutine(Dialog_About_World());
            if (!Scene_Loaded.Menu_Script.GitarToRiver.isPlaying)
            {
                Scene_Loaded.Menu_Script.GitarToRiver.Play();
            }
        }

        if (_ID == 2)
        {            
            PlayerPose(2);
            // `Tasks_Add_State[13]` is set to 1 here and reset to 0 when `_RestMode` is 1. It
            // therefore ends at 1 only for ID 2 with any other mode.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[13] = 1;
            Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();


            // For mode 1, element 14 loses its tag and has its `TakeItem` component and that
            // component's `LebedkaPuzzle_Comp` disabled. Element 15 is raised and element 16 is
            // rotated.
            if (_RestMode == 1)
            {
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[13] = 0;
                PlayerPose(10);
                Elements_Act[14].tag = "Untagged";
                Elements_Act[14].GetComponent<TakeItem>().enabled = false;
                Elements_Act[14].GetComponent<TakeItem>().LebedkaPuzzle_Comp.enabled = false;
                // Only Y changes; X and Z are copied back. Example: element 15 at y = 2 ends at y
                // = 5.
                Elements_Act[15].transform.position = new Vector3(Elements_Act[15].transform.position.x, Elements_Act[15].transform.position.y + 3, Elements_Act[15].transform.position.z);
                // Only the local Z angle is replaced, with 160 degrees, while the local X and Y
                // angles are kept.
                Elements_Act[16].transform.localEulerAngles = new Vector3(Elements_Act[16].transform.localEulerAngles.x, Elements_Act[16].transform.localEulerAngles.y, 160);
            }

        }

        if (_ID == 3)
        {
            // ID 3 copies the world position and Euler angles of `Scene_Loaded.PlayerPose[3]` onto
            // `Elements_Act[1]` before calling `PlayerPose(3)`.
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[13] = 0;
            Elements_Act[1].transform.position = Scene_Loaded.PlayerPose[3].position;
            Elements_Act[1].transform.eulerAngles = Scene_Loaded.PlayerPose[3].eulerAngles;
            Music[4].Play();
            // The clip is played first and then its `Sound_FadeLevel` is told to fade in.
            Music[4].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
            PlayerPose(3);
        }

        // IDs 4 and 5 are identical apart from the pose index. Each hides elements 7 and 8 and
        // shows 6 and 9, undoing part of the hiding done at the start.
        if (_ID == 4)
        {
            Elements_Act[1].transform.position = Scene_Loaded.PlayerPose[4].position;
            Elements_Act[1].transform.eulerAngles = Scene_Loaded.PlayerPose[4].eulerAngles;
            PlayerPose(4);


            //Enemy
            Elements_Act[7].SetActive(false);

            Elements_Act[6].SetActive(true);

            Elements_Act[8].SetActive(false);

            Elements_Act[9].SetActive(true);

        }

        if (_ID == 5)
        {
            Elements_Act[1].transform.position = Scene_Loaded.PlayerPose[5].position;
            Elements_Act[1].transform.eulerAngles = Scene_Loaded.PlayerPose[5].eulerAngles;
            PlayerPose(5);           


            //Enemy
            Elements_Act[7].SetActive(false);

            Elements_Act[6].SetActive(true);

            Elements_Act[8].SetActive(false);

            Elements_Act[9].SetActive(true);
        }

        // From here the setup is common to every `_ID`, including values outside 1–5.
        Elements_Act[0].GetComponent<ToolAction>().Boat_VaveAnim();
        SpawnController.Spawn_River_Bots();

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Take_Dron_Condens_Key();
        Fleshka_Gife();
        // Item flags 5 and 8 are set to true. The ammo count is assigned, not added to, so it is
        // 44 whatever it held before.
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll = 44;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;

        // Every handled ID except 2 calls `SitToBoatFast`. ID 2, and any unhandled ID, skips it.
        if (_ID == 1 || _ID == 3 || _ID == 4 || _ID == 5)
        {
            SitToBoatFast();
        }

        // The black screen ends about 0.4 s after the coroutine starts, which covers the 0.1 s and
        // 0.3 s waits.
        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);

        // This runs after `Spawn_River_Bots` above. It hides `Bot_List` entries 0–2 again only for
        // ID 2 with mode 1.
        if (_RestMode == 1 && _ID == 2)
        {
            SpawnController.Bot_List[0].SetActive(false);
            SpawnController.Bot_List[1].SetActive(false);
            SpawnController.Bot_List[2].SetActive(false);
        }

        // The `RestartMode` preference is set back to 0 only when the coroutine reaches its end.
        // If it is stopped earlier, the stored value is left unchanged.
        PlayerPrefs.SetInt("RestartMode", 0);

    }

    #endregion


    /// <summary>
    /// Like the other wrappers here, it runs the sequence as a coroutine on this `MonoBehaviour`,
    /// so the sequence stops if the GameObject is deactivated or destroyed.
    /// </summary>
    public void AboutShlem()
    {
        StartCoroutine(AboutShlem_Corut());
    }

    IEnumerator AboutShlem_Corut()
    {
        Partner_Sound_Play(45);
        // The boat's `Base_Speed` is multiplied by 0.9 twice, so it ends at 0.81 of its value, for
        // example 10 becomes 9 and then 8.1. Nothing here restores the speed, and each call
        // compounds the reduction further.
        Elements_Act[1].GetComponent<Boat_Script>().Base_Speed *= 0.9f;
        yield return new WaitForSeconds(9.0f);
        Elements_Act[1].GetComponent<Boat_Script>().Base_Speed *= 0.9f;
        Partner_Sound_Play(46);
        yield return new WaitForSeconds(9.5f);
        Partner_Sound_Play(47);
        yield return new WaitForSeconds(9.0f);
        Partner_Sound_Play(48);
        yield return new WaitForSeconds(9.0f);
        Partner_Sound_Play(49);

    }


    /// <summary>
    /// Every entry in `Bot_List_Simple` is deactivated, along with element 10. The objects are only
    /// hidden and stay in the list.
    /// </summary>
    public void ClearDrones()
    {
        foreach (GameObject item in SpawnController.Bot_List_Simple)
        {
            item.SetActive(false);
        }
        Elements_Act[10].SetActive(false);
    }

    IEnumerator Dialog_About_World()
    {   
        // `Subtitles_Poryadok` is checked three times: at the start, after 15 s and after another
        // 10 s. If it is non-zero at any check, the rest is skipped. Past the third check, the
        // remaining lines play without further checks.
        if(Subtitles_Poryadok == 0)
        {
            yield return new WaitForSeconds(15);
            if (Subtitles_Poryadok == 0)
            {
                Partner_Sound_Play(17);
                yield return new WaitForSeconds(10);
                if (Subtitles_Poryadok == 0)
                {
                    Partner_Sound_Play(18);
                    yield return new WaitForSeconds(8);
                    Partner_Sound_Play(19);
                    yield return new WaitForSeconds(9);
                    Partner_Sound_Play(20);
                    yield return new WaitForSeconds(7);
                    Partner_Sound_Play(21);
                    yield return new WaitForSeconds(8);
                    Partner_Sound_Play(23);
                    yield return new WaitForSeconds(8.6f);
                    Partner_Sound_Play(24);
                    yield return new WaitForSeconds(8.8f);
                    Partner_Sound_Play(25);
                }
            }
        }
    }

    public void Dialog_About_World2()
    {
        StartCoroutine(Dialog_About_World2Corut());
    }
    IEnumerator Dialog_About_World2Corut()
    {
        if (Subtitles_Poryadok == 0)
        {
            DorvenoText(8);
            yield return new WaitForSeconds(7f);            
            Partner_Sound_Play(27);
            yield return new WaitForSeconds(6.5f);
            Partner_Sound_Play(28);
        }


    }

    public void Spaw_Drones_River1()
    {
        StartCoroutine(Spaw_Drones_River1Corut());
    }

    IEnumerator Spaw_Drones_River1Corut()
    {
        Sound[0].Play();
        yield return new WaitForSeconds(1);        
        Partner_Sound_Play(42);
        yield return new WaitForSeconds(2);
        Music[2].Play();
        SpawnController.Bot_List_Simple[0].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        SpawnController.Bot_List_Simple[1].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        SpawnController.Bot_List_Simple[2].SetActive(true);

        // Bots 0 and 1 are set to shoot. Bots 0 and 2 are pointed at the player camera. Only bot 1
        // starts `HardKomarFly_Start(4)`.
        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().Komar_Shoot = true;

        SpawnController.Bot_List_Simple[0].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[1].GetComponent<Spider_Enemy>().HardKomarFly_Start(4);


        // `Music[2]` is told to fade out 25 s after the last bot appears, at about 28.6 s.
        yield return new WaitForSeconds(25);       
        Music[2].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
    }

    /// <summary>
    /// The second wave has no delays. Bots 3–5 appear at once, 4 and 5 shoot, 3 and 4 look at the
    /// player, and 4 starts flying. Only the music is timed, through a separate coroutine.
    /// </summary>
    public void Spaw_Drones_River2()
    {
        SpawnController.Bot_List_Simple[3].SetActive(true);
        SpawnController.Bot_List_Simple[4].SetActive(true);
        SpawnController.Bot_List_Simple[5].SetActive(true);
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[5].GetComponent<Spider_Enemy>().Komar_Shoot = true;

        SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().HardKomarFly_Start(4);

        StartCoroutine(Spaw_Drones_River2CorutMusic());
    }

    /// <summary>
    /// `Music[5]` fades out, `Music[6]` starts 2 s later, and 40 s after that `Music[6]` is lowered
    /// rather than stopped.
    /// </summary>
    IEnumerator Spaw_Drones_River2CorutMusic()
    {
        Music[5].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(2);
        Music[6].Play();
        yield return new WaitForSeconds(40);
        Music[6].gameObject.GetComponent<Sound_FadeLevel>().SoundLow = true;
    }

    /// <summary>
    /// The guitar's fade component is enabled before `SoundOff` is set on it, so the fade is
    /// processed. `Music[0]` then starts over the fading guitar.
    /// </summary>
    public void Spawn_Kid_River()
    {
        SpawnController.Bot_List[0].SetActive(true);
        SpawnController.Bot_List[1].SetActive(true);
        Scene_Loaded.Menu_Script.GitarToRiver.gameObject.GetComponent<Sound_FadeLevel>().enabled = true;
        Scene_Loaded.Menu_Script.GitarToRiver.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        Music[0].Play();
    }


    /// <summary>
    /// `SendMessage` calls `RigidBodie_LifeFunc` by name on element 11's components. With Unity's
    /// default options, it logs an error if no component has that method.
    /// </summary>
    public void MinaExplodeRiver()
    {
        Elements_Act[3].GetComponent<Animator>().enabled = true;
        Sound[1].Play();
        Elements_Act[11].SendMessage("RigidBodie_LifeFunc");
        Elements_Act[12].SetActive(true);
        StartCoroutine(Spaw_Drones_River3_Roy());
    }

    /// <summary>
    /// Third wave. It first fades out `Music[6]`, which the second wave started, then brings in
    /// bots 6–14 in stages.
    /// </summary>
    IEnumerator Spaw_Drones_River3_Roy()
    {        
        Music[6].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        yield return new WaitForSeconds(1);
        Elements_Act[18].SetActive(true);

        // `Battle_Score` is set to 9. This wave activates nine bots, indices 6 through 14.
        Battle_Score = 9;
        SpawnController.Bot_List_Simple[6].SetActive(true);
        SpawnController.Bot_List_Simple[7].SetActive(true);
        SpawnController.Bot_List_Simple[8].SetActive(true);

        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().Komar_Shoot = true;

        // `RiverDrones_Detect` and `RiverDrones_Speed` also touch bots 11–14, which are still
        // inactive here. `GetComponent` finds components on inactive objects, so the values are
        // already set when those bots appear.
        RiverDrones_Detect();
        // This coroutine calls `RiverDrones_Speed(2)` twice, so the base speed of bots 6–14 ends
        // at four times its value, for example 3 becomes 6 and then 12.
        RiverDrones_Speed(2);

        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().HardKomarFly_Start(5);
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().HardKomarFly_Start(4);

        yield return new WaitForSeconds(2);
       

        Partner_Sound_Play(43);

        SpawnController.Bot_List_Simple[9].SetActive(true);
        SpawnController.Bot_List_Simple[10].SetActive(true);


        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().HardKomarFly_Start(4);

        RiverDrones_Detect();
        yield return new WaitForSeconds(0.3f);

        SpawnController.Bot_List_Simple[11].SetActive(true);
        SpawnController.Bot_List_Simple[12].SetActive(true);

        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[12].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().HardKomarFly_Start(6);



        // `CanLost` is cleared only on bots 6–10. Bots 11–14 keep whatever value they had.
        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().CanLost = false;
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().CanLost = false;
        SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().CanLost = false;
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().CanLost = false;
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().CanLost = false;

        // The look-at call is repeated at 4.3, 5.3 and 6.3 s. `Music[7]` starts at 9.3 s.
        yield return new WaitForSeconds(1);
        RiverDrones_Detect();
        yield return new WaitForSeconds(1);
        RiverDrones_Detect();
        yield return new WaitForSeconds(1);
        RiverDrones_Detect();
        yield return new WaitForSeconds(3);

        Music[7].Play();
        yield return new WaitForSeconds(2);

        RiverDrones_Detect();

        // Bots 13 and 14 appear at 11.3 s. They are pointed at the player and sped up at 16.3 s,
        // and the last detect runs at 31.3 s.
        SpawnController.Bot_List_Simple[13].SetActive(true);
        SpawnController.Bot_List_Simple[14].SetActive(true);

        SpawnController.Bot_List_Simple[13].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        SpawnController.Bot_List_Simple[14].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        yield return new WaitForSeconds(5);
        RiverDrones_Detect();
        SpawnController.Bot_List_Simple[13].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[14].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);

        RiverDrones_Speed(2);
        yield return new WaitForSeconds(15);
        RiverDrones_Detect();

    }

    /// <summary>
    /// `FastLookUs` is called for bots 6–12 only, while `LookDistance` 300 is set for bots 6–14.
    /// That is why the wave code calls `FastLookUs` on 13 and 14 separately.
    /// </summary>
    public void RiverDrones_Detect()
    {
        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[12].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);

        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[12].GetComponent<Spider_Enemy>().LookDistance = 300;

        SpawnController.Bot_List_Simple[13].GetComponent<Spider_Enemy>().LookDistance = 300;
        SpawnController.Bot_List_Simple[14].GetComponent<Spider_Enemy>().LookDistance = 300;

    }

    /// <summary>
    /// The multiplier compounds with every call and is never reset here. A factor of 1 leaves
    /// speeds unchanged and 0 sets them to zero.
    /// </summary>
    public void RiverDrones_Speed(float _Speed)
    {
        SpawnController.Bot_List_Simple[6].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[7].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[8].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[9].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[10].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[11].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[12].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;

        SpawnController.Bot_List_Simple[13].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
        SpawnController.Bot_List_Simple[14].GetComponent<Spider_Enemy>().KomarSpeed_Base *= _Speed;
    }

    public void LookSpider_1()
    {
        StartCoroutine(LookSpider_1_Corut());
    }

    IEnumerator LookSpider_1_Corut()
    {
        director[6].Play();
        yield return new WaitForSeconds(1);
        if (!Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.Dead)
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.CameraLerpSpeed = 2;
            yield return new WaitForSeconds(3);
            Partner_Sound_Play(1);
            yield return new WaitForSeconds(4);
            Partner_Sound_Play(2);
            yield return new WaitForSeconds(1);
            Player_Camera_TargetOff();            

            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.CanInventar = true;
        }
    }


    #region RAN

    /// <summary>
    /// The screen is darkened before the coroutine starts. `RAN_1_Corut` ends the dark screen about
    /// 0.4 s later.
    /// </summary>
    public void RAN_1(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(RAN_1_Corut(_ID));
    }
    IEnumerator RAN_1_Corut(int _ID)
    {
        yield return new WaitForSeconds(0.1f);

        // These visibility changes apply to every `_ID` before the branch-specific setup.
        Elements_Act[32].SetActive(true);//LoadGate
        Elements_Act[68].SetActive(false);//END Level

        //Podval
        Elements_Act[15].SetActive(false);
        Elements_Act[16].SetActive(false);
        Elements_Act[19].SetActive(false);

        //FX
        Elements_Act[23].SetActive(false);
        Elements_Act[24].SetActive(false);        

        //Misk
        Elements_Act[50].SetActive(false);
        Elements_Act[52].SetActive(false);
        Elements_Act[53].SetActive(false);
        Elements_Act[54].SetActive(false);
        Elements_Act[26].GetComponent<Animator>().enabled = false;

        // ID 1 starts cutscene `director[0]`, sets the cut IDs to 1 and 111, and calls
        // `CutSceneReady_All`. `RenderSettings.fogDensity` is global to the active scene and only
        // matters for exponential fog modes.
        if (_ID == 1)
        {
            PlayerPose(1);
            director[0].Play();
            Cut_ID = 1;
            CutScene_ID = 111;
            CutSceneReady_All();
            RenderSettings.fogDensity = 0.003f;
            StartCoroutine(Dialog_RAN_1());
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController.GlavaPlay(3, 11, 11); 
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[28] = 1;
            // The fade component is enabled first so the `SoundOff` request that follows is acted
            // on.
            Scene_Loaded.Menu_Script.MusicTransferToRan.gameObject.GetComponent<Sound_FadeLevel>().enabled = true;            
            Scene_Loaded.Menu_Script.MusicTransferToRan.gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
            Elements_Act[31].SetActive(true);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;

        }

        // ID 2 skips the cutscene and plays `Music[3]`. Its dock load and controller enabling
        // happen in the switch below.
        if (_ID == 2)
        {
            PlayerPose(2);
            Elements_Act[31].SetActive(true);            
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.VolumeLightEffect.enabled = true;
            Music[3].Play();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;
        }

        Elements_Act[0].GetComponent<ToolAction>().Boat_VaveAnim();
        Take_Dron_Condens_Key();
        Fleshka_Gife();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.GunBulletsAll = 44;

        // The switch has a single case, so it only affects ID 2. For other IDs the controller's
        // enabled state is left as it was.
        switch (_ID)
        {
            case 2:                
                Save_Trigger_Comp[0].Prichal.Fast_Prichal_Load();
                Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
                break;
        }        

        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);
    }


    public void SpawnBotPodval()
    {
        SpawnController.Bot_List[0].SetActive(true);
    }

    /// <summary>
    /// Follows the same dark-screen-then-coroutine pattern as `RAN_1`. `RAN_Podval_Corut` ends the
    /// dark screen after its setup.
    /// </summary>
    public void RAN_Podval(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(RAN_Podval_Corut(_ID));
    }

    /// <summary>
    /// `PodvalFX_Off` and `PodvalFX_On` toggle the same pair, elements 57 and 58.
    /// </summary>
    public void PodvalFX_Off()
    {
        Elements_Act[57].SetActive(false);
        Elements_Act[58].SetActive(false);
    }

    public void PodvalFX_On()
    {
        Elements_Act[57].SetActive(true);
        Elements_Act[58].SetActive(true);
    }

    /// <summary>
    /// Three phases: hiding before the first wait, a pose branch followed by common setup, and,
    /// after the black screen starts to end, a second branch keyed on the same `_ID`.
    /// </summary>
    IEnumerator RAN_Podval_Corut(int _ID)
    {
        Elements_Act[36].SetActive(false);//LoadGate             

        Elements_Act[44].SetActive(false);//Boxes for FIght
        Elements_Act[45].SetActive(false);//Boxes for FIght
        Elements_Act[48].SetActive(false);//Boxes for FIght
        yield return new WaitForSeconds(0.1f);
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.DronSignal = false;

        if (_ID == 1)
        {
            PlayerPose(1);
            Music[0].Play();
            Sound[0].Play();

        }

        if (_ID == 2)
        {
            PlayerPose(2);
            PodvalFX_Off();
        }

        if (_ID == 3)
        {
            // ID 3 places the player with `Player_MultyPosePose` instead of `PlayerPose`. It also
            // moves element 1 onto element 0, and does so again in the second phase.
            Player_MultyPosePose(3);
            ClearVentFX();
            MuraveyCloseDoor();
            Elements_Act[1].transform.position = Elements_Act[0].transform.position;
            PodvalFX_Off();
            Elements_Act[60].SetActive(false);
        }


        if (_ID == 4)
        {
            PlayerPose(4);
            PodvalFX_Off();
            Elements_Act[60].SetActive(false);
            // `WaterPreload_Func` is invoked by name through `SendMessage`, as for IDs 5 and 6.
            Elements_Act[61].SendMessage("WaterPreload_Func");//WaterPreload
        }

        if (_ID == 5)
        {
            PlayerPose(5);
            PodvalFX_Off();
            Elements_Act[61].SendMessage("WaterPreload_Func");//WaterPreload

            Elements_Act[64].SetActive(true);
            StartCoroutine(RanPodvalWater_Correct());

        }

        if (_ID == 6)
        {
            PlayerPose(6);
            PodvalFX_Off();
            Elements_Act[61].SendMessage("WaterPreload_Func");//WaterPreload
            Elements_Act[64].SetActive(true);
            StartCoroutine(RanPodvalWater_Correct());
        }

        // ID 7 matches IDs 5 and 6 except that it plays `Music[14]`. It skips `PodvalFX_Off` and
        // the water preload.
        if (_ID == 7)
        {

            PlayerPose(7);
            Music[14].Play();
            Elements_Act[64].SetActive(true);
            StartCoroutine(RanPodvalWater_Correct());
        }

        // `sharedMaterial` is the material asset itself, so resetting `_Blood_Move` to 0 affects
        // every renderer that shares it.
        Elements_Act[17].GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Blood_Move", 0);
        SpawnController.Spawn_Podval_Bots(1);
        Elements_Act[14].SetActive(false);//Sliper - For Player
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        Take_Dron_Condens_Key();
        Fleshka_Gife();
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[8] = true;
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
        yield return new WaitForSeconds(0.3f);
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1);
        // Element 1 is hidden for every `_ID`. Only ID 3 reactivates it below, after placing it at
        // element 0.
        Elements_Act[1].SetActive(false);

        if (_ID == 2)
        {
            // IDs 2, 3 and 4 set item flag 5 back to false after the common part set it to true.
            // IDs 5–7 keep it true.
            Muravey_On(1);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = false;
            SliperChange_ToDead();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[11] = 1;
            Elements_Act[19].SetActive(true);//Active Gate Hide

        }

        // `Elements_Act[19]` is shown for ID 2 but hidden for IDs 3 and 4.
        if (_ID == 3)
        {
            Elements_Act[1].transform.position = Elements_Act[0].transform.position;
            Elements_Act[1].SetActive(true);
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = false;
            Elements_Act[27].SetActive(true);//KorpusBrona
            SliperChange_ToDead();
            Elements_Act[31].SetActive(false);//LoadGate
            ClearVentFX();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Add_State[11] = 1;
            Elements_Act[19].SetActive(false);//Active Gate Hide
        }

        if (_ID == 4)
        {
            Muravey_On(2);
            SliperChange_ToDead();
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.ItemsAll[5] = false;
            Elements_Act[31].SetActive(false);//LoadGate
            ClearVentFX();
            MedicDoorOpen();
            Elements_Act[32].SetActive(false);//LoadGate
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
            Elements_Act[1].GetComponent<Buratino_Controller>().Spontann_Run = true;
            Elements_Act[1].GetComponent<Buratino_Controller>().CanRunGlobal = true;
            Elements_Act[1].GetComponent<Buratino_Controller>().DangerMusicCan = true;
            Elements_Act[19].SetActive(false);//Active Gate Hide
        }

        // `MedicKoridor_Done` gets 0 for ID 5 and 1 for IDs 6 and 7. `Tasks_Main_State[29]` is set
        // for every ID from 2 to 7, but not for ID 1.
        if (_ID == 5 || _ID == 6 || _ID == 7)
        {           
            SliperChange_ToDead();
            Elements_Act[32].SetActive(false);//LoadGate
            Elements_Act[31].SetActive(false);//LoadGate
            ClearVentFX();
            if (_ID == 5)
            {
                MedicKoridor_Done(0);
            }

            if (_ID == 6)
            {
                MedicKoridor_Done(1);
            }
            if (_ID == 7)
            {
                MedicKoridor_Done(1);
            }
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
        }

        // IDs 6 and 7 re-show fight boxes 44 and 45, which were hidden at the start, but not 48.
        // They also disable element 46's `BoxCollider`.
        if (_ID == 6)
        {
            Elements_Act[44].SetActive(true);//Boxes for FIght
            Elements_Act[45].SetActive(true);//Boxes for FIght           
            Elements_Act[46].GetComponent<BoxCollider>().enabled = false;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
        }

        if (_ID == 7)
        {
            Elements_Act[44].SetActive(true);//Boxes for FIght
            Elements_Act[45].SetActive(true);//Boxes for FIght
            Elements_Act[46].GetComponent<BoxCollider>().enabled = false;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InventarController.Tasks_Main_State[29] = 1;
            SoundsLabOff();
        }


    }


    /// <summary>
    /// Shows element 16 and hides element 15. Both are hidden in `RAN_1_Corut`, and the Podval
    /// restore calls this for IDs 2–7.
    /// </summary>
    public void SliperChange_ToDead()
    {
        Elements_Act[16].SetActive(true);//SLiper - For Dead
        Elements_Act[15].SetActive(false);//Sliper - For Player             
    }

    /// <summary>
    /// Hides elements 53–55. Elements 53 and 54 are also hidden at the start of `RAN_1_Corut`.
    /// </summary>
    public void SoundsLabOff()
    {
        Elements_Act[53].SetActive(false);
        Elements_Act[54].SetActive(false);
        Elements_Act[55].SetActive(false);
    }


    #endregion

    public void Dialog_Mirrors()
    {
        StartCoroutine(Dialog_Mirrors_Corut());
    }
}
