/*
 * Runs the road, dead-city, highway chase and car-crash sequences of the cut scene controller.
 * Most public entry points start a fade to black and then a coroutine. The coroutine waits while
 * the screen is dark, moves the player with PlayerPose, toggles objects from Elements_Act, plays
 * entries of director and fades back in. The steps share index-based arrays (Elements_Act,
 * director, Music, Sound, FogColor, Fog_Level, TargetCar, Save_Trigger_Comp), so each index has
 * one fixed meaning and reordering those arrays in the inspector changes what every step touches.
 * Cut scenes are prepared by writing Cut_ID and CutScene_ID and then calling CutSceneReady_All,
 * and most player-side work goes through Scene_Loaded.Menu_Script.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Rendering;

public partial class CutScene_Controller : MonoBehaviour
{
    private IEnumerator Oh_BlyaText_Corut()
    {
        yield return new WaitForSeconds(1);
        Partner_Sound_Play(27);
        Elements_Act[12].SetActive(true);
        yield return new WaitForSeconds(3);
        Partner_Sound_Play(28);
        yield return new WaitForSeconds(4);
        Partner_Sound_Play(29);
    }

    public void MusicAfterHospital()
	{
	}
    /// <summary>
    /// Hands playback from director[0] to director[1], clears FlashBack_VHS_On before calling
    /// VHS_Set, and switches fog and the Elements_Act[1] light to the second preset.
    /// </summary>
    public void Road_8_1_Timeline_2()
    {
        director[0].Stop();
        director[1].Play();

        FlashBack_VHS_On = false;
        Scene_Loaded.Menu_Script.VHS_Set();

        // Fog uses index 1 of FogColor and Fog_Level while the light takes FogColor[6], so
        // FogColor needs at least seven entries.
        RenderSettings.fogColor = FogColor[1];
        RenderSettings.fogDensity = Fog_Level[1];

        Elements_Act[1].GetComponent<Light>().color = FogColor[6];
    }

    public void Road_8_PartnerTalk_1()
    {
        // Each call plays the line at the current Sub_ID and then advances it, so successive calls
        // step through consecutive lines; nothing here resets Sub_ID.
        Partner_Sound_Play_Baze(Sub_ID);
        Sub_ID++;
    }
    public void Road_8_UniTalk_1()
    {
        Subtitles_Uni(0, 0);
    }
    public void Road_8_UniTalk_2()
    {
        Subtitles_Uni(13, 0);
    }
    /// <summary>
    /// _ID picks where the player reappears; _RestMode matters only for _ID 3, where it chooses
    /// between the restart pose and the normal one.
    /// </summary>
    public void Road_8_2(int _ID, bool _RestMode)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        // The far clip plane and Camera_Dist_Ref are raised to 1200 before the coroutine starts,
        // so the camera draws up to 1200 units away while on the road.
        Scene_Loaded.Menu_Script.Player_Controller.PlayerCamera.farClipPlane = 1200;
        Scene_Loaded.Menu_Script.Player_Controller.Camera_Dist_Ref = 1200;
        StartCoroutine(Road_8_2_Corut(_ID, _RestMode));
    }
    private IEnumerator Road_8_2_Corut(int _ID, bool _RestMode_Road)
    {
        // The 0.1 second wait lets the fade begin before objects are switched off and the player
        // is moved.
        yield return new WaitForSeconds(0.1f);
        Elements_Act[0].SetActive(false); // Спайдера выключили
        MuravOff_Podval();

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[23] = 1;    // Убрать метку в дороге

        // ------------------------------------------- ТЕЛЕПОРТИРОВКА
        if (_ID == 0)
        {
            PlayerPose(2);
            Music[2].Play(); // Включить музыку на дороге
        }
        if (_ID == 1)    // после первого сна
        {
            PlayerPose(3);
        }

        if (_ID == 2)    // после фургона
        {
            PlayerPose(4);
            Activate_SaveTrigger();
        }

        if (_ID == 3)    // ПОСЛЕ перевернутоо авто - встреча с больным
        {
            // On a restart the player goes to pose 10, Elements_Act[20] is hidden and RestartMode
            // is written back to 0 in PlayerPrefs; otherwise pose 5 is used and the
            // Elements_Act[19] box collider is enabled.
            if (_RestMode_Road)
            {
                PlayerPose(10);
                Elements_Act[20].SetActive(false);
                PlayerPrefs.SetInt("RestartMode", 0);
            }
            else
            {
                PlayerPose(5);
                Elements_Act[19].GetComponent<BoxCollider>().enabled = true;
            }
        }

        Road_8_Color();
        // This setup runs only when Menu_Script is set; Unity's object comparison also treats a
        // destroyed menu object as false.
        if (Scene_Loaded.Menu_Script) //  отдельный запуск сцены, без меню
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Take_Dron_Condens_Key();
            Fleshka_Gife(); // Включить флешку в сценах
        }

        // The two waits, 0.2 and 0.5 seconds, keep the screen dark for 0.7 seconds after the move
        // before the road drones spawn and the screen starts to clear.
        yield return new WaitForSeconds(0.2f);

        yield return new WaitForSeconds(0.5f);
        SpawnController.Spawn_Road8_Drones();
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(1); // Экран сделать прозрачным

        if (_ID == 3)  // Если новый заспавн после катсцены - курку - спас
        {
            Elements_Act[3].GetComponent<Animator>().SetBool("OpenFast", true);  // Дверь курка открыта
            Elements_Act[4].SetActive(false);   //сиденье рулем
            // SendMessage calls Navigator_Target with TargetCar[1] on every component of
            // Elements_Act[9] that defines that method.
            Elements_Act[9].SendMessage("Navigator_Target", TargetCar[1]);   //далее за курком идет
        }
    }
    // ---------------------------------------------- ДЕКОРАЦИЯ ----------------------------------------- //
    public void Activate_SaveTrigger()
    {
        // Enables the box colliders on Save_Trigger_Comp[2] and on Elements_Act[2]; Road_8_2 calls
        // this for _ID 2.
        Save_Trigger_Comp[2].gameObject.GetComponent<BoxCollider>().enabled = true;// Первый автомат слева
        Elements_Act[2].gameObject.GetComponent<BoxCollider>().enabled = true;     // Фургон гигантский
    }
    // ---------------------------------------------- DeadCity --------------------------------------- //
    public void ToRoad_2()
    {
        // After the fade and a 0.4 second wait, the coroutine sets up cut scene 82, moves the car
        // to Elements_Act[5] and holds it for 5 seconds before the bot drives it.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(30);
        StartCoroutine(ToRoad_2_Corut());
    }
    private IEnumerator ToRoad_2_Corut()
    {
        yield return new WaitForSeconds(0.4f);
        // Cut_ID and CutScene_ID are written before CutSceneReady_All, the same order used by
        // every cut scene setup in this code.
        Cut_ID = 1;
        CutScene_ID = 82;
        CutSceneReady_All();   // Ожидание стука клапана
        director[2].Play(); // Лампа зажигается
        Elements_Act[1].GetComponent<Light>().intensity = 1;  // Свет на Р002 горит
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(2);
        Car_Component_2.gameObject.SendMessage("SoundOff_Only");
        Elements_Act[16].SetActive(true);   // Включить эффект дождя на ветровой стекле
                                            // Душилово в тюнеле
        Elements_Act[17].GetComponent<Light>().intensity = 0.2f;   // Свет в тюнеле выключения
        Elements_Act[18].GetComponent<Light>().intensity = 0.2f;
        CarPose.transform.position = Elements_Act[5].transform.position;
        CarPose.transform.eulerAngles = Elements_Act[5].transform.eulerAngles;
        // Включить скриптом - машину стартового бота
        Car_Component_1.HorizontalInput_Bot = 0;
        Car_Component_2.SendMessage("Car_Bot_1");
        Car_Component_1.VerticalInput_Bot = 0;
        Car_Component_1.BaseSpeed = 0;
        yield return new WaitForSeconds(5);
        Car_Component_1.VerticalInput_Bot = 1;
        Car_Component_1.BaseSpeed = 0.5f;
    }
    /// <summary>
    /// _ID 0 and 1 place the player at poses 1 and 2 with dead-city drones, and 0 also starts
    /// Music[0]. _ID 2 puts the player in the car in the tunnel. _ID 3 hides the car and goes
    /// straight into the hospital flashback.
    /// </summary>
    public void Road_2(int _ID)
    {
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Road_2_Corut(_ID));
    }
    private IEnumerator Road_2_Corut(int _ID)
    {
        // There is no initial wait, so the car animator, Elements_Act[8], the Elements_Act[9]
        // camera and the companion are switched off, and rain and wipers start at speed 1.2 while
        // the fade is still beginning.
        CarPose.gameObject.GetComponent<Animator>().enabled = false;
        Elements_Act[8].SetActive(false);  // отключили эвентор
        Elements_Act[9].GetComponent<Camera>().enabled = false;

        Elements_Act[11].SetActive(false); // Отключили подругу
                                           // Дворники на стекле
        Elements_Act[12].GetComponent<Car_Window_Animation>().Rain = true;   
        Elements_Act[12].GetComponent<Car_Window_Animation>().Dvornik_Play = true;
        Elements_Act[12].GetComponent<Car_Window_Animation>().Speed = 1.2f;
        if (_ID == 3)
        {
            Elements_Act[7].SetActive(false);  // Спайдер именно против метки песочной
            CarPose.gameObject.SetActive(false); // Отключили машину

        }

        yield return new WaitForSeconds(0.1f);

        if (_ID == 0)
        {
            PlayerPose(1);
            Music[0].Play();
            SpawnController.Spawn_DeadCity_Drones();
        }

        if (_ID == 1)
        {
            PlayerPose(2);
            SpawnController.Spawn_DeadCity_Drones();
        }

        if (_ID == 2)    // в машине заехали в тюнель
        {
            PlayerPose(3);
            // Kinematic_On is sent before the car is placed at Elements_Act[14], and
            // Phisic_Force_Clear after it; both are SendMessage calls, so they reach whichever
            // components define those methods.
            CarPose.gameObject.SendMessage("Kinematic_On"); // Кинематическая ч машина
            CarPose.transform.position = Elements_Act[14].transform.position;   // Позиция машины в ТЮНЕЛЕ
            CarPose.transform.eulerAngles = Elements_Act[14].transform.eulerAngles;
            CarPose.gameObject.SendMessage("Phisic_Force_Clear");
        }

        if (_ID == 3)    // При клипе на Р002
        {
            PlayerPose(3);
        }

        if (Scene_Loaded.Menu_Script) //  отдельный запуск сцены, без меню
        {
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = true;
            Debug.Log("Personage Pose      !!!!!!!!!!!!!!!!!!!!!!");
            Take_Dron_Condens_Key();
            Fleshka_Gife(); // Включить флешку в сценах
        }
        // The dead-city colour preset is applied after the pose change and before the screen
        // clears, as Road_8_Color is in Road_8_2.
        DeadCity_Color();

        yield return new WaitForSeconds(0.2f);

        // For _ID 3 the screen stays dark here: CarCrush_ToHospital_Corut(1) waits one second and
        // then clears it with BlackScreen_Global_End(4). The character controller is disabled for
        // the flashback.
        if (_ID != 3) {   Scene_Loaded.Menu_Script.BlackScreen_Global_End(0.6f);  }
        if (_ID == 3)
        {
            StartCoroutine(CarCrush_ToHospital_Corut(1));
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.controller.enabled = false;
        }

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[23] = 1;    // Убрать метку в дороге

        yield return new WaitForSeconds(1f);

        Scene_Loaded.Menu_Script.Player_Controller.InventarController.Tasks_Main_State[23] = 1;    // Убрать метку в дороге
    }
    // ---------------------------------------------- В машине HighWay --------------------------------------- //
    public void SpawnDronesAfterDetectorUp()
    {
        // Bot_List_Simple[2] is pointed at the player camera before activation, then made losable,
        // made to detect at once and allowed to shoot. Slots 3 and 4 follow in the coroutine 0.7
        // and 1.4 seconds later with the same flags but no forced look.
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().FastLookUs(Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.PlayerCamera_TR, Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);
        SpawnController.Bot_List_Simple[2].SetActive(true);
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().CanLost = true;
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().LookDetect();
        SpawnController.Bot_List_Simple[2].GetComponent<Spider_Enemy>().Komar_Shoot = true;

        // Only a FactLevelNumber of 7 is lowered to 6 and sets MetkaFrozenCity_Save; any other
        // value leaves both unchanged.
        if (Scene_Loaded.Menu_Script.FactLevelNumber == 7) // Веша на стену если есть метка
        {
            Scene_Loaded.Menu_Script.FactLevelNumber = 6;
            Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.DamageController.MetkaFrozenCity_Save = true; //  За замерзшый Yry  - продвинутая метка
        }

        Elements_Act[13].GetComponent<BoxCollider>().enabled = true; // Пропадает тригерр метки
        StartCoroutine(SpawnDronesAfterDetectorUp_Corut());
    }
    private IEnumerator SpawnDronesAfterDetectorUp_Corut()
    {
        yield return new WaitForSeconds(0.7f);
        SpawnController.Bot_List_Simple[3].SetActive(true);
        SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().CanLost = true;
        SpawnController.Bot_List_Simple[3].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        yield return new WaitForSeconds(0.7f);
        SpawnController.Bot_List_Simple[4].SetActive(true);
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().CanLost = true;
        SpawnController.Bot_List_Simple[4].GetComponent<Spider_Enemy>().Komar_Shoot = true;
    }
    // ---------------------------------------------- После Стадиона --------------------------------------- //
    public void SpiderAfterStadion()
    {
        StartCoroutine(SpiderAfterStadion_Corut());
    }

    /// <summary>
    /// After 0.1 seconds director[2] plays and the car receives its navigator target, chase mode
    /// and radio mute by SendMessage. The pursuer Elements_Act[3] is switched on with shooting off
    /// and a fast chase toward CarPose.
    /// </summary>
    private IEnumerator SpiderAfterStadion_Corut()
    {
        yield return new WaitForSeconds(0.1f);

        director[2].Play();    // Каркрахается корпус машины

        Elements_Act[12].SendMessage("Navigator_Target", TargetCar[1]);
        Elements_Act[12].SendMessage("ChaseMode_On");
        Elements_Act[12].SendMessage("RadioMute_Func");

        Elements_Act[3].SetActive(true);  // Включить спидера
        Elements_Act[3].GetComponent<Buratino_Controller>().CanShoot = false;   // Не стрелять

        Elements_Act[3].GetComponent<Buratino_Controller>().Fast_Chase(CarPose.position);
        Elements_Act[3].GetComponent<Buratino_Controller>().CanLost = false;
        Car_Component_2.MirrorCamera_On = true; // Включить зеркалу
        Car_Component_2.EnterDoor_Off(); // когда телепортируют Отключить возможность запрыгивания в разбитое авто

        // DifID sets the pursuer's base walk speed: 0 gives 1.8, 1 gives 2.3 and 2 gives 3. Any
        // other value keeps the speed it already had.
        if ( DifID == 0)
        {
            Elements_Act[3].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.8f;
        }
        if (DifID == 1)
        {
            Elements_Act[3].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 2.3f;
        }
        if (DifID == 2)
        {
            Elements_Act[3].GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 3;
        }

        // DifID 0 and 1 also send Car_GodMode to the player's car; DifID 2 does not.
        if (DifID <= 1)
        {
            Car_Component_2.SendMessage("Car_GodMode"); // без режима бога  большим трудно
        }
        
        Elements_Act[3].GetComponent<Buratino_Controller>().Dist_Predel_Fast = 0.1f;

        // navAgent is fetched from the pursuer and disabled here, and SpiderAfterStadion_Run later
        // re-enables this same reference, so that method expects this coroutine to have run first.
        Elements_Act[3].GetComponent<Buratino_Controller>().navAgent = Elements_Act[3].GetComponent<UnityEngine.AI.NavMeshAgent>();
        Elements_Act[3].GetComponent<Buratino_Controller>().navAgent.enabled = false;
         // трек перестрелка в машине
        if (Car_Component_2.Car_Radio.RadioOn)
        {
            Sound[0].Play();   // Машина  радио выкл машина 
        }
        // The radio audio is muted whether or not the radio was on; Sound[0] above plays only when
        // it was.
        Car_Component_2.Car_Radio.AudioComp.mute = true;

        yield return new WaitForSeconds(0.5f);
        Music[4].Play(); // Включить преследование противника
        yield return new WaitForSeconds(1.5f);

        if (Scene_Loaded.Menu_Script.Pogonya_metka <= 1)   // Вспоминалка для погони
        {
            Partner_Sound_Play(38);
        }

        Scene_Loaded.Menu_Script.Pogonya_metka++;
        yield return new WaitForSeconds(1f);
        // Counting from the 0.5, 1.5 and 1 second waits, the pursuer's agent and the engine boost
        // are released 3 seconds after the chase setup.
        SpiderAfterStadion_Run();

        yield return new WaitForSeconds(5);
        // Music[3] starts 5 seconds after the release, while Music[4] is still playing;
        // Dead_SpiderChase fades both through Sound_FadeLevel.
        Music[3].Play(); // Включить атмосферную музыку
    }

    public void Dead_SpiderChase()
    {
        Music[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
        Music[4].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
    }

    public void SoundHospitalLamp()
    {
        Sound[2].Play();  //  В машине всплывает шум фонаря на больнице
    }
    public void Ultrasound()
    {
        Scene_Loaded.Menu_Script.Ultrasound.Play(); //  Включить шум
    }
    public void SpiderAfterStadion_Run()
    {
        director[2].Stop();
        Elements_Act[3].GetComponent<Buratino_Controller>().navAgent.enabled = true;
        Car_Component_2.PowerEngine_5();
    }
    //----------------------------------------------------- CarCrush ------------------------------------ //
    public void CarCrushLongScene()
    {
        // The long crash scene and its fade start only when the Action_Trigger on Elements_Act[7]
        // has CarCrushLongScene set; Music[3] is faded out in both cases.
        if (Elements_Act[7].GetComponent<Action_Trigger>().CarCrushLongScene) // только если не было задержки на ошибке.
        {
            StartCoroutine(CarCrush_CorutLong());
            Scene_Loaded.Menu_Script.BlackScreen_Global_Start(15);
        }
        Music[3].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true; // Выключить атмосферную музыку - по приезду к рестарт зоне
    }
    private IEnumerator CarCrush_CorutLong()
    {
        yield return new WaitForSeconds(0.3f);
        director[1].Stop();
        director[4].Play(); // Тайм линия  заход в кутсцену

        // The cut scene camera is parented to Elements_Act[9] with zero local position and
        // rotation, so it moves exactly with that object.
        CameraCutScene.gameObject.transform.parent = Elements_Act[9].transform;
        CameraCutScene.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
        CameraCutScene.gameObject.transform.localPosition = new Vector3(0, 0, 0);

        Elements_Act[8].SetActive(true);
        Cut_ID = 1;
        CutScene_ID = 88;
        // Cut scene 88 cannot be skipped, unlike cut scene 83 in CarCrush_ToHospital_Corut, which
        // sets CanSkipButton to true.
        CanSkipButton = false;
        CutSceneReady_All();   // Ожидание стука клапана
        Scene_Loaded.Menu_Script.BlackScreen_Global_End(8);

        yield return new WaitForSeconds(5);
        Partner_Sound_Play_Baze(34);
        yield return new WaitForSeconds(15f);
    }

    // Речь ПЕРЕД Аварией
    public void CarChasePhrase()
    {
        StartCoroutine(CarChasePhrase_Corut());
    }

    private IEnumerator CarChasePhrase_Corut()
    {
        Partner_Sound_Play_Baze(35);
        yield return new WaitForSeconds(8f);
        RenderSettings.fogDensity *= 0.5f;  // В тумане свет машин много видно
    }
    public void CarCrush()
    {

        StartCoroutine(CarCrush_Corut());
    }
    private IEnumerator CarCrush_Corut()
    {
        // The crash runs 6.5 seconds (0.5 plus 6) before health is reduced, InCar is cleared and
        // Save_Trigger_Comp[3] saves the game.
        director[1].Play(); // Тайм линия  заход в кутсцену
        Elements_Act[5].SetActive(false); // Затухает свет в тюнеле левый
        Elements_Act[6].SetActive(false);
        yield return new WaitForSeconds(0.5f);

        CarPose.gameObject.GetComponent<Animator>().enabled = true;  // Мертвая машина

        yield return new WaitForSeconds(6);   // Длительность тайм лайна катсцены аварии

        Heal_CrushMinus(); // Отминус очков здоровья
        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar = false;

        Save_Trigger_Comp[3].SaveGame();  // Сохроняет ID сцены вида меньше
    }
    // skipKat
    public void SkipCarChase()
    {
        StartCoroutine(SkipCarChase_Corut());
    }

    private IEnumerator SkipCarChase_Corut()
    {
        // After 0.05 seconds this calls CarCrush_ToHospital(0), which starts its own fade, calls
        // TimelinePauseSkip and begins the hospital flashback.
        yield return new WaitForSeconds(0.05f);
        CarCrush_ToHospital(0);
        yield return new WaitForSeconds(0.1f);
    }
    // ----------------------- Clip from Hospital -----------------------
    public void CarCrush_ToHospital(int _ID)  // _ID = 0 - From carControl 1 - до телепортации
    {
        // Only _ID 0 starts a fade here; Road_2 starts the coroutine directly with 1 after it has
        // already faded.
        if (_ID == 0)
        {
            Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        }
        TimelinePauseSkip();
        StartCoroutine(CarCrush_ToHospital_Corut(_ID));
    }

    private IEnumerator CarCrush_ToHospital_Corut(int _ID)
	{
        // _ID 0 waits 3 seconds and any other value waits 1 second before the flashback is set up.
        if (_ID == 0)
        {
           yield return new WaitForSeconds(3);
        }

		if (_ID != 0)
		{
			yield return new WaitForSeconds(1);
		}

        // The VHS effect is switched on only when VHS_Config is 1; Road_8_1_Timeline_2 switches it
        // off again.
        if (Scene_Loaded.Menu_Script.VHS_Config == 1)
        {
            FlashBack_VHS_On = true;
            Scene_Loaded.Menu_Script.VHS_Set();
        }

        // The camera is reparented to Elements_Act[10], but unlike CarCrush_CorutLong its local
        // position and rotation are left as they were.
        CameraCutScene.gameObject.transform.parent = Elements_Act[10].transform;

        Cut_ID = 1;
        CutScene_ID = 83;

        CanSkipButton = true;

        CutSceneReady_All();   // Ожидание стука клапана

        Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.InCar = false;
        director[3].Play(); // Машина исчезает, на мешок озарение

        Scene_Loaded.Menu_Script.BlackScreen_Global_End(4);

        CarPose.gameObject.SetActive(false); // Отключили машину
        // Озарение на мешок
        yield return new WaitForSeconds(3);
        // Counted from the fade-out call, subtitles appear at 3, 6, 8.5, 13.5, 17.5, 21.5, 26.5,
        // 32.5 and 39.5 seconds, and the coroutine ends at 45.5 seconds.
        Subtitles_Uni(9, 1);  // Hospital - текст озарения

        yield return new WaitForSeconds(3);
        Subtitles_Uni(1, 0);  // Uni - Phrase - 1 
        yield return new WaitForSeconds(2.5f);
        Subtitles_Uni(2, 0);  // Uni - Phrase - 2
        
        yield return new WaitForSeconds(5);
        Subtitles_Uni(3, 0); // Uni - Phrase - 3
        yield return new WaitForSeconds(4);
        Subtitles_Uni(12, 1);  // Hospital - текст сумки
        
        yield return new WaitForSeconds(4);
        Subtitles_Uni(4, 0); // Uni - Phrase - 4
         
        yield return new WaitForSeconds(5);
        Subtitles_Uni(5, 0); // Uni - Phrase - 5
       
        yield return new WaitForSeconds(6);
        Subtitles_Uni(6, 2); // Uni - Phrase - 6_1
       
        yield return new WaitForSeconds(7);
        Subtitles_Uni(7, 2); // Uni - Phrase - 6_2
      
        yield return new WaitForSeconds(6);
    }

    /// <summary>
    /// Elements_Act[0] is moved to _Pose four times, 0.5 seconds apart, over 1.5 seconds. Each move
    /// happens while the object is inactive, so every cycle also triggers its OnDisable and
    /// OnEnable.
    /// </summary>
    private IEnumerator SpiderTeleport_DopSave(Vector3 _Pose)  // Первые несколько секунд - спайдер телепортируется, чтоб Спайдер не был виден
    {
        Elements_Act[0].SetActive(false); // висящий спайдер опускается
        Elements_Act[0].transform.position = _Pose;
        Elements_Act[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Elements_Act[0].SetActive(false); // висящий спайдер опускается
        Elements_Act[0].transform.position = _Pose;
        Elements_Act[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Elements_Act[0].SetActive(false); // висящий спайдер опускается
        Elements_Act[0].transform.position = _Pose;
        Elements_Act[0].SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Elements_Act[0].SetActive(false); // висящий спайдер опускается
        Elements_Act[0].transform.position = _Pose;
        Elements_Act[0].SetActive(true);
    }

    public void Forest(int _ID, int _ID_RestPoint)
    {
        
        // Fades to black with argument 25, as Road_2 and Road_8_2 do, then starts Forest_Corut
        // with the stage and rest point IDs.
        Scene_Loaded.Menu_Script.BlackScreen_Global_Start(25);
        StartCoroutine(Forest_Corut(_ID, _ID_RestPoint));
    }
}
