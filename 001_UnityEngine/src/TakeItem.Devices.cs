/*
 * Drives the timed interaction sequences the player triggers on scene objects, each written as a
 * coroutine or method on this shared partial class. Many come as pairs. The On step caches a sound
 * volume or FOV, calls CameraAnimTarget_Uni, hides Do_Controller.MeshContur[0], shows the E button
 * block and raises a *_State flag. The matching Off step reverses these, calls CameraDef_Uni and
 * sets FOV_Ref back to FOV_FromMenu. Sequences work through the per-object ActionGO and Sound
 * arrays, whose slot meanings differ from object to object, and through the shared
 * Player_Controller and its CutSceneController. Several sequences switch a collider or the
 * "Subject" tag off and back on after a delay, and Load variants rebuild a finished state without
 * the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public partial class TakeItem : MonoBehaviour
{
	// Take Item Main Script / Основной скрипт для взаемодействующих предметов/обьектов игроком

	// делает КАЧАЛКУ ФИКСИРОВАННОЙ 
	IEnumerator Kachalka_Sit_Func_Main_Corut()
	{
        // Two paths keyed on Kachalka_Cut. When it is false, the E button block appears after 2 s
        // and the animator bool is set after that same wait. When it is true, the bool is set
        // immediately and the timed FOV phase below runs.
        if(!Kachalka_Cut)
		{
			yield return new WaitForSeconds(2f);
			Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
		}
		
        ActionGO[5].GetComponent<Animator>().SetBool("Kachalka_Anim", true);

        // Cut phase: Kachalka_FOV is raised 6 s in and held for 15 s, 21 s in total. Then camera
        // lerp speed and FOV return to their menu values and both flags are cleared, so the next
        // call takes the non-cut path.
        if (Kachalka_Cut)
		{
			yield return new WaitForSeconds(6f);
			Kachalka_FOV = true;
			yield return new WaitForSeconds(15f);
            Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
            Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
			Kachalka_Cut = false;
			Kachalka_FOV = false;
		}
	}

    /// <summary>
    /// Kachalka_State and Control drop at once and the pose target moves to a per-ID exit point.
    /// Movement, camera and pose control go back to the player only after 1.5 s.
    /// </summary>
    IEnumerator Kachalka_Off()
	{
		Sound[1].Play();
		Do_Controller.Player_Controller.CameraAnimator.SetTrigger("Camera_Kachalka_Off");

		Kachalka_State = false;
        Control = false;

		// Kachalka_ID picks the exit transform: 1 uses ActionGO[3] and 2 uses ActionGO[4]. Any
		// other ID leaves PlayerPoseTarget where it was.
		if(Kachalka_ID == 1)
		{
			Do_Controller.Player_Controller.PlayerPoseTarget = ActionGO[3].transform;
		}
		
		if (Kachalka_ID == 2)
		{
             Do_Controller.Player_Controller.PlayerPoseTarget = ActionGO[4].transform;
		}

		Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        ActionGO[5].GetComponent<Animator>().SetBool("Kachalka_Anim", false);

		yield return new WaitForSeconds(1.5f);

        // Lerp speeds are reset to 1 before the CharacterController and the control flags come
        // back, so the player resumes with default smoothing.
        Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
        Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
        Do_Controller.Player_Controller.controller.enabled = true;

        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;

        ActionGO[0].SetActive(false);

		ActionGO[1].GetComponent<BoxCollider>().enabled = false;
		ActionGO[2].GetComponent<BoxCollider>().enabled = false;

		Do_Controller.MeshContur[0].gameObject.SetActive(true);

		// PlayerBusy is cleared only after the 1.5 s wait, so the inventory stays blocked while
		// the camera returns. The voice line follows after a further wfs_05.
		Do_Controller.Player_Controller.InventarController.PlayerBusy = false;

        yield return wfs_05;
        Kacheli_Voice();
	}


	//Дверь Глазок
    IEnumerator Door_Glazok_On()
    {
        // The contour mesh, the camera animator and the DOF animator are switched off before
        // CameraAnimTarget_Uni takes over the view.
        Do_Controller.MeshContur[0].gameObject.SetActive(false);

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();

        // Sound[0]'s current volume is cached so Door_Glazok_Off can fade it and then restore the
        // exact starting level.
        SoundVolume_Glazok = Sound[0].volume;

        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];

        CameraAnimTarget_Uni();

        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        // FOV narrows to 0.8 of DronFOV, so a DronFOV of 60 gives 48. The previous FOV_Ref is kept
        // in CameraFOV_Cash before it is replaced.
        Do_Controller.Player_Controller.FOV_Ref = (Do_Controller.Player_Controller.InventarController.DronFOV * 0.8f);

        // PlayerBusy and Door_Glazok_State are raised before the first wait, so the look counts as
        // active from the first frame.
        Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
        Do_Controller.Player_Controller.SitState = false;

        Door_Glazok_State = true;

        // Two sounds play 0.4 s apart: Sound[1] at pitch 1 (Off plays it again at 0.85), then
        // Sound[0] at its cached volume.
        yield return new WaitForSeconds(0.4f);
        Sound[1].pitch = 1f;
        Sound[1].Play();
        yield return new WaitForSeconds(0.4f);
        Sound[0].Play();

        // Door_Glazok_Try counts looks. For ID 1, look 1 shows the first event object, look 2 adds
        // nothing, and look 3 runs Door_Glazok_Act_2, which sets the ID to -1 so later looks skip
        // both ID branches.
        if (Door_Glazok_ID == 1)
        {
            Door_Glazok_Try = Door_Glazok_Try + 1;

            if (Door_Glazok_Try == 1)
            {
                Door_Glazok_Act_1();
            }

            if (Door_Glazok_Try == 3)
            {
                Door_Glazok_Act_2();
            }

        }

        // For ID 2, looks 1 and 2 show nothing. Look 3 shows Door_Glazok_ActionGO[0] and plays
        // Dorveno_Mind_Uni(19, 2), and any later look keeps that object hidden.
        if (Door_Glazok_ID == 2)
        {

            Door_Glazok_Try = Door_Glazok_Try + 1;

            if (Door_Glazok_Try == 3)
            {
                Door_Glazok_ActionGO[0].SetActive(true);

                Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind_Uni(19, 2);
            }

            if (Door_Glazok_Try >= 4)
            {
                Door_Glazok_ActionGO[0].SetActive(false);
            }
        }


        // The E button, the vignette bool and ActionGO[1] appear only after both 0.4 s waits, once
        // the view is set.
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        ActionGO[0].GetComponent<Animator>().SetBool("Vignet_On", true);
        ActionGO[1].SetActive(true);
    }

    public void Door_Glazok_Act_1()
    {
        Door_Glazok_ActionGO[0].SetActive(true);
    }

    /// <summary>
    /// Shows the second event object, plays Sound[2] and calls Ach_Activation(11, 1f). It also sets
    /// Door_Glazok_ID to -1, so Door_Glazok_On stops counting tries for this object.
    /// </summary>
    public void Door_Glazok_Act_2()
    {
        Door_Glazok_ActionGO[1].SetActive(true);
        Sound[2].Play();

        Door_Glazok_ID = -1;

        Do_Controller.Player_Controller.CutSceneController.Ach_Activation(11, 1f);
    }

    /// <summary>
    /// Hides each entry of Door_Glazok_ActionGO. Door_Glazok_Off calls it on exit, so event objects
    /// shown during a look stay only until the player steps back.
    /// </summary>
    public void Door_Glazok_GO_Off()
    {
        foreach (GameObject GO in Door_Glazok_ActionGO)
        {
            GO.SetActive(false);
        }
    }

    /// <summary>
    /// The view and FOV return at once. The box collider stays off for about 4 s (0.4 + 0.4 + 0.4 +
    /// 0.8 + 2), so the look cannot restart during the fade.
    /// </summary>
    IEnumerator Door_Glazok_Off()
    {
        ActionGO[0].GetComponent<Animator>().SetBool("Vignet_On", false);
        CameraDef_Uni();

        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
        Do_Controller.Player_Controller.SafeBlock.SetActive(false);
        // Exit is reset to 0 here, as in EWM_Translator_Off and RAN_Terminal_Off.
        Exit = 0f;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        ActionGO[1].SetActive(false);

        Door_Glazok_GO_Off();

        Sound[1].pitch = 0.85f;
        Sound[1].Play();

        gameObject.GetComponent<BoxCollider>().enabled = false;

        yield return new WaitForSeconds(0.4f);

        // Fades Sound[0] by hand in 0.4 s steps. With a cached volume of 1.0 it goes 0.7, 0.4,
        // 0.2, stops after 0.8 s and is set back to 1.0, so the next look starts at full level.
        Sound[0].volume = SoundVolume_Glazok * 0.7f;
        yield return new WaitForSeconds(0.4f);
        Sound[0].volume = SoundVolume_Glazok * 0.4f;
        yield return new WaitForSeconds(0.4f);
        Sound[0].volume = SoundVolume_Glazok * 0.2f;
        yield return new WaitForSeconds(0.8f);

        Sound[0].Stop();
        Sound[0].volume = SoundVolume_Glazok;

        yield return new WaitForSeconds(2f);

        gameObject.GetComponent<BoxCollider>().enabled = true;

        Do_Controller.MeshContur[0].gameObject.SetActive(true);

        // Door_Glazok_State drops last, after the collider and the contour are back.
        Door_Glazok_State = false;
    }

    //Дверь Глазок

    public void Elevator_Button_Func()
    {
        // Shows ActionGO[0] and plays this object's own AudioSource. Nothing is switched back off
        // here.
        ActionGO[0].SetActive(true);
        gameObject.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// A scripted sequence of about 27 s. The hands trigger fires at 1 s, Gift_Func_Subtitles runs
    /// alongside from then on, and the camera is released at 27 s.
    /// </summary>
    IEnumerator Gift_Func()
    {
        // MindOff is called and the collider disabled first, so a second press cannot restart the
        // sequence. This method never turns the collider back on.
        ActionGO[6].GetComponent<GiftTimer>().MindOff();
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);

        GetComponent<BoxCollider>().enabled = false;
        Do_Controller.Player_Controller.SitState = false;

        CameraAnimTarget_Uni();

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        Do_Controller.Player_Controller.CameraAnimator.SetTrigger("Take_Gif");

        // CloseID 0 and Open 1 are both set before LoadState is called on ActionGO[3]'s
        // Base_Door_Script.
        ActionGO[3].GetComponent<Base_Door_Script>().CloseID = 0;
        ActionGO[3].GetComponent<Base_Door_Script>().Open = 1;
        ActionGO[3].GetComponent<Base_Door_Script>().LoadState();

        Do_Controller.Player_Controller.CutSceneController.Music[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        Do_Controller.Player_Controller.CutSceneController.Sound[1].Play();

        yield return new WaitForSeconds(1f);

        ActionGO[1].GetComponent<Animator>().SetTrigger("Hands_Take_Gift");

        ActionGO[2].SetActive(true);
        StartCoroutine(Gift_Func_Subtitles());

        yield return new WaitForSeconds(22f);

        ActionGO[2].SetActive(false);

        // The camera lerp speed drops to 0.3 as PlayerTarget moves to ActionGO[0], so that move
        // runs at the slower speed during the final 4 s.
        Do_Controller.Player_Controller.CameraLerpSpeed = 0.3f;
        PlayerTarget.position = ActionGO[0].transform.position;

        yield return new WaitForSeconds(4f);

        CameraDef_Uni();
        Do_Controller.Player_Controller.AnimatorCamera.enabled = true;
    }

    public void Magnitola_Off()
    {
        // The Sound[0] click plays on every call. The shutdown below runs only while ActionGO[0]
        // is active, and since it deactivates ActionGO[0], a second call only plays the click.
        Sound[0].Play();

        if (ActionGO[0].activeSelf == true)
        {
            Sound[1].Stop();
            Sound[2].Stop();

            // Elements_Act[20]'s door script gets ActID 2 and Open 0 before LoadState is called.
            // Elements 48 to 50 are then hidden.
            Player_Controller.CutSceneController.Elements_Act[20].GetComponent<Base_Door_Script>().ActID = 2;
            Player_Controller.CutSceneController.Elements_Act[20].GetComponent<Base_Door_Script>().Open = 0;
            Player_Controller.CutSceneController.Elements_Act[20].GetComponent<Base_Door_Script>().LoadState();

            Do_Controller.Player_Controller.CutSceneController.Elements_Act[48].SetActive(false);
            Do_Controller.Player_Controller.CutSceneController.Elements_Act[49].SetActive(false);
            Do_Controller.Player_Controller.CutSceneController.Elements_Act[50].SetActive(false);

            ActionGO[0].SetActive(false);
        }
    }

    /// <summary>
    /// Subtitles_Individ acts as a pending-line code. A value from 0 to 900 goes straight to
    /// Partner_Timer_Text as a text index, 1001 starts Cepochka_Text, and other values do nothing.
    /// It is reset to -1 in every case, so a pending line fires at most once.
    /// </summary>
    public void Cepochka_Abort()
    {

        

        if (Subtitles_Individ >= 0 && Subtitles_Individ <= 900)
        {
            Player_Controller.CutSceneController.Partner_Timer_Text(Subtitles_Individ, 1);
        }

        if (Subtitles_Individ == 1001)
        {
            StartCoroutine(Cepochka_Text());
        }
        Subtitles_Individ = -1;
    }

    /// <summary>
    /// A timed chain. Text indexes 21 and 22 play 7 s apart and Dorveno_Mind runs at 14 s.
    /// Subtitles_Individ becomes 1003 at 22 s and 1002 at 142 s, the value Cepochka_Set_1 checks.
    /// </summary>
    IEnumerator Cepochka_Text()
    {
        Player_Controller.CutSceneController.Partner_Timer_Text(21, 1);

        yield return new WaitForSeconds(7f);

        Player_Controller.CutSceneController.Partner_Timer_Text(22, 1);

        yield return new WaitForSeconds(7f);

        Player_Controller.CutSceneController.Dorveno_Mind(4, 1);

        yield return new WaitForSeconds(8f);

        Subtitles_Individ = 1003;

        yield return new WaitForSeconds(120f);

        Subtitles_Individ = 1002;
    }

    /// <summary>
    /// Acts only while CascadeTubePuzzle._GO[3] is inactive. The capsule collider is off for 1 s
    /// around VentilAct, so one press reaches it once, and the sound-position call gets this
    /// object's position first.
    /// </summary>
    IEnumerator CascadeTube_Act()
    {
        if (CascadeTubePuzzle._GO[3].activeSelf == false)
        {
            gameObject.GetComponent<CapsuleCollider>().enabled = false;

            CascadeTubePuzzle.VentilAct_SoundPose(gameObject.transform.position);
            CascadeTubePuzzle.VentilAct(CascadeTube_ID, CascadeTube_VentilNumber, NotWork, ParentVentil);

            yield return new WaitForSeconds(1f);

            gameObject.GetComponent<CapsuleCollider>().enabled = true;
        }
    }

    /// <summary>
    /// The collider goes off before the check. It comes back after 4 s only when _GO[3] is
    /// inactive, so once that object is active this one stays unclickable.
    /// </summary>
    IEnumerator Cascade_Richag_Act()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;

        if (CascadeTubePuzzle._GO[3].activeSelf == false)
        {
            CascadeTubePuzzle.Check_Tubes();

            yield return new WaitForSeconds(4f);

            gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Load variant: disables the collider and calls FastWin, without the 4 s wait of
    /// Cascade_Richag_Act.
    /// </summary>
    public void Cascade_Richag_Act_Load()
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;

        CascadeTubePuzzle.FastWin();
    }


    IEnumerator Escalator_Controller_Corut()
    {
        // Hint branch, taken when quest item 3 is missing, ActionGO[2] is inactive and the code is
        // 1004. A Dorveno_Mind line plays and the code drops to -1 for 6 s, so presses in that
        // window give no repeat hint. The next if needs item 3 or ActionGO[2], so the two branches
        // never both run.
        if (Do_Controller.Player_Controller.InventarController.Items_Quest[3] == false && ActionGO[2].activeSelf == false && Subtitles_Individ == 1004)
        {
            Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(8, 1);
            Subtitles_Individ = -1;

            yield return new WaitForSeconds(6f);
            Subtitles_Individ = 1004;
        }

        if (Do_Controller.Player_Controller.InventarController.Items_Quest[3] == true || ActionGO[2].activeSelf == true)
        {
            // Item 3 is used up here. ActionGO[2], which the first run turns on, also meets the
            // condition, so later presses need no item while it stays active.
            Do_Controller.Player_Controller.InventarController.Items_Quest[3] = false;

            gameObject.GetComponent<BoxCollider>().enabled = false;

            // Escalator_Controller_FirstAct equal to 1 marks the first run. That run plays
            // director[1] and switches ActionGO[2] to [5]; any other value plays director[2]. The
            // value is set to 0 just after, so only one run takes the first path.
            if (Escalator_Controller_FirstAct != 1)
            {
                Player_Controller.CutSceneController.director[2].Play();

                if (Player_Controller.CutSceneController.Elements_Act[8].GetComponent<Animator>().enabled == true)
                {
                    Do_Controller.Player_Controller.SitState = false;

                    yield return new WaitForSeconds(0.1f);

                    CameraAnimTarget_Uni();
                }

                yield return new WaitForSeconds(2f);
            }

            if (Escalator_Controller_FirstAct == 1)
            {
                Do_Controller.Player_Controller.SitState = false;

                Player_Controller.CutSceneController.director[1].Play();

                CameraAnimTarget_Uni();

                yield return new WaitForSeconds(1.3f);

                ActionGO[2].SetActive(true);
                Sound[0].Play();

                yield return wfs_05;

                ActionGO[3].SetActive(true);
                ActionGO[4].SetActive(false);
                ActionGO[5].SetActive(false);

                yield return new WaitForSeconds(1.2f);
            }

            Escalator_Controller_FirstAct = 0;

            // If Elements_Act[8]'s animator is enabled, Gate_Done fires 1.5 s later,
            // Tasks_Add_State[7] becomes 0 and Music[4] starts, while the collider stays off.
            // Otherwise the collider returns after 12 s and both directors stop, so the sequence
            // can run again.
            if (Player_Controller.CutSceneController.Elements_Act[8].GetComponent<Animator>().enabled == true)
            {
                Do_Controller.Player_Controller.SitState = false;
                CameraAnimTarget_Uni();

                yield return new WaitForSeconds(1.5f);

                Player_Controller.CutSceneController.Elements_Act[8].GetComponent<Animator>().SetTrigger("Gate_Done");

                Player_Controller.InventarController.Tasks_Add_State[7] = 0;

                yield return new WaitForSeconds(5.5f);

                CameraDef_Uni();

                Player_Controller.CutSceneController.Elements_Act[21].SetActive(true);

                Player_Controller.CutSceneController.Music[4].Play();
            }
            else
            {
                yield return new WaitForSeconds(4f);
                CameraDef_Uni();

                yield return new WaitForSeconds(8f);

                gameObject.GetComponent<BoxCollider>().enabled = true;

                Player_Controller.CutSceneController.director[1].Stop();
                Player_Controller.CutSceneController.director[2].Stop();
            }
        }
    }

	/// <summary>
	/// Code 1002 plays Dorveno_Mind, sets the code to -1 and clears PartnerCepochkaTalk, which
	/// keeps the next check from firing in the same call. Otherwise, with PartnerCepochkaTalk true
	/// and a code other than -1000, text 32 plays.
	/// </summary>
	IEnumerator Cepochka_Set_1()
	{
		SoundTake.Play();

        if (Subtitles_Individ == 1002)
        {
            Player_Controller.CutSceneController.Dorveno_Mind(5, 2);
            PartnerCepochkaTalk = false;
            Subtitles_Individ = -1;
        }

        if(Subtitles_Individ != 1002 && Subtitles_Individ != -1000 && PartnerCepochkaTalk)
		{
			Player_Controller.CutSceneController.Partner_Timer_Text(32, 1);
            Subtitles_Individ = -1;
        }

        // The Cepochka_Interactive instance is created only once and kept in CepochkaGO, and later
        // calls reuse it. Player_Controller is assigned before SetPlayerComp, and Take_Item points
        // back to this component.
        if (CepochkaGO == null)
        {
            CepochkaGO = Instantiate(CepochkaGO_Prefab, gameObject.transform.position, Quaternion.identity);
            CepochkaGO.transform.position = gameObject.transform.position;
            CepochkaGO.GetComponent<Cepochka_Interactive>().Player_Controller = Do_Controller.Player_Controller;
            CepochkaGO.GetComponent<Cepochka_Interactive>().SetPlayerComp();
            CepochkaGO.GetComponent<Cepochka_Interactive>().Take_Item = this.gameObject.GetComponent<TakeItem>();
            // When CepochkaTalk is false, both partner talk counters on the new instance start at
            // 0.
            if (CepochkaTalk == false)
            {
                CepochkaGO.GetComponent<Cepochka_Interactive>().PartnerTalk = 0;
                CepochkaGO.GetComponent<Cepochka_Interactive>().PartnerTalk2 = 0;
            }
        }

		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// ActionGO[2] is unparented before ActionGO[0] is deactivated, so its particle object keeps an
	/// active state of its own. Quest item 4 is cleared, and CepochkaDestroyCorut hides
	/// MainCepochka 2 s later.
	/// </summary>
	public void CepochkaDestroy(GameObject MainCepochka)
	{
        ActionGO[2].transform.parent = null;
        ActionGO[2].GetComponent<ParticleSystem>().Play();
        Sound[0].Play();
        ActionGO[0].SetActive(false);
        ActionGO[1].GetComponent<Animator>().SetBool("Open", true);
        Do_Controller.Player_Controller.InventarController.Items_Quest[4] = false;
        StartCoroutine(CepochkaDestroyCorut(MainCepochka));
	}

    IEnumerator CepochkaDestroyCorut(GameObject MainCepochka)
	{
		yield return new WaitForSeconds(2f);
		MainCepochka.SetActive(false);
	}

    /// <summary>
    /// Runs alongside Gift_Func from its 1 s mark. The Elements_Act[28] door opens at 7 s and
    /// closes at 17 s. ActionGO[5] shows from 7 s and ActionGO[4] from 8 s, both until 17 s. The
    /// music swap comes at 20 s and the last sound at 25 s.
    /// </summary>
    IEnumerator Gift_Func_Subtitles()
    {
        yield return new WaitForSeconds(7f);

        Do_Controller.Player_Controller.CutSceneController.Subtitles_Uni(0, 1);
        Do_Controller.Player_Controller.CutSceneController.Elements_Act[28].GetComponent<Base_Door_Script>().Open = 1;
        Do_Controller.Player_Controller.CutSceneController.Elements_Act[28].GetComponent<Base_Door_Script>().LoadState();

        ActionGO[5].SetActive(true);

        yield return new WaitForSeconds(1f);

        ActionGO[4].SetActive(true);
        ActionGO[4].GetComponent<Animator>().SetTrigger("Gift");

        yield return new WaitForSeconds(3f);

        Do_Controller.Player_Controller.CutSceneController.Subtitles_Uni(1, 0);

        yield return new WaitForSeconds(2f);

        Do_Controller.Player_Controller.CutSceneController.Sound[2].Play();

        yield return new WaitForSeconds(4f);

        Do_Controller.Player_Controller.CutSceneController.Dorveno_Sound_Play_Baze(4, 1f);

        ActionGO[4].SetActive(false);
        ActionGO[5].SetActive(false);

        Do_Controller.Player_Controller.CutSceneController.Elements_Act[39].SetActive(true);

        Do_Controller.Player_Controller.CutSceneController.Elements_Act[28].GetComponent<Base_Door_Script>().Open = 0;
        Do_Controller.Player_Controller.CutSceneController.Elements_Act[28].GetComponent<Base_Door_Script>().LoadState();

        yield return new WaitForSeconds(3f);

        Do_Controller.Player_Controller.CutSceneController.Music[8].Play();
        // SoundOn is raised on Music[8]'s Sound_FadeLevel and SoundOff on Music[9]'s, right after
        // Music[8] starts playing.
        Do_Controller.Player_Controller.CutSceneController.Music[8].gameObject.GetComponent<Sound_FadeLevel>().SoundOn = true;
        Do_Controller.Player_Controller.CutSceneController.Music[9].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;

        yield return new WaitForSeconds(5f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Sound_Play_Baze(5, 1f);
    }

    /// <summary>
    /// A pickup sequence of about 12 s. This object turns Untagged at once and ActionGO[3] becomes
    /// "Subject" at the end. ItemsAll[13] = true and On_State = 6 are the same end values
    /// LoadEWM_Translator writes.
    /// </summary>
    IEnumerator Start_EWM_Translator_Func()
    {
		CameraAnimTarget_Uni();
        Do_Controller.Player_Controller.SitState = false;

        Player_Controller.CameraAnimator.SetTrigger("TranslatorEWM_Start");

		gameObject.tag = "Untagged";
        
		yield return new WaitForSeconds(1f);
		ActionGO[2].gameObject.SetActive(true);

		Local_HandsAnimator.SetTrigger("TranslatorEWM_Start");
        
        yield return new WaitForSeconds(2f);
		// ActionGO[0]'s sprite takes Book_GUI_Color 3 s in, and LoadEWM_Translator sets the same
		// colour on load.
		ActionGO[0].GetComponent<SpriteRenderer>().color = Book_GUI_Color;
        yield return new WaitForSeconds(1f);
        ActionGO[1].gameObject.SetActive(true);
		
        Player_Controller.CutSceneController.Partner_Timer_Text(10, 3);

        Player_Controller.InventarController.ItemsAll[13] = true;
        On_State = 6;

        yield return new WaitForSeconds(1f);
        Player_Controller.Player_SoundController.Voice_HMM_Play_Concret_Fast(0, 1f);

        yield return new WaitForSeconds(5f);
        Do_Controller.Player_Controller.IconItem_On(0, 13, 49);
        yield return new WaitForSeconds(2f);
        Local_HandsAnimator.gameObject.SetActive(false);
        CameraDef_Uni();
        ActionGO[3].gameObject.tag = "Subject";
    }

    IEnumerator EWM_Translator_On()
	{
        CameraAnimTarget_Uni();
        Do_Controller.Player_Controller.SitState = false;
        ActionGO[0].gameObject.SetActive(false);

        Do_Controller.MeshContur[0].gameObject.SetActive(false);

		// KeyManager and Player_Controller are assigned before EWM_On is called. Sound is handed
		// over only after it.
		ActionGO[1].GetComponent<Translator_EWM>().KeyManager = KeyManager;
		ActionGO[1].GetComponent<Translator_EWM>().Player_Controller = this.Player_Controller;
		ActionGO[1].GetComponent<Translator_EWM>().EWM_On();
        ActionGO[1].GetComponent<Translator_EWM>().Sound = this.Sound;

		Sound[0].Play();
		Sound[4].Play();
		On_State = 6;

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        // FOV widens to 1.6 times DronFOV, so 60 gives 96. CameraFOV_Cash keeps the old value.
        Do_Controller.Player_Controller.FOV_Ref = (Do_Controller.Player_Controller.InventarController.DronFOV * 1.6f);

        
        yield return new WaitForSeconds(1f);
		ActionGO[1].gameObject.SetActive(true);
		ActionGO[2].gameObject.SetActive(true);
		// Control on the Translator_EWM is turned on only after the 1 s wait, once its objects are
		// active.
		ActionGO[1].gameObject.GetComponent<Translator_EWM>().Control = true;

		Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];

		Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

		EWM_Translator_State = true;
	}

	/// <summary>
	/// The tag stays Untagged for 1 s, so the same press cannot reopen the device. The
	/// Translator_EWM press flags are cleared, so the next session starts with no press recorded.
	/// </summary>
	IEnumerator EWM_Translator_Off()
	{
		gameObject.tag = "Untagged";

		Do_Controller.MeshContur[0].gameObject.SetActive(true);
        CameraDef_Uni();
		EWM_Translator_State = false;

        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;

		Sound[0].Stop();
		Exit = 0f;

		Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

		ActionGO[1].gameObject.GetComponent<Translator_EWM>().Control = false;
		ActionGO[1].gameObject.GetComponent<Translator_EWM>().UseButtonStateUp = false;
        ActionGO[1].gameObject.GetComponent<Translator_EWM>().UseButtonState = false;
        ActionGO[1].gameObject.GetComponent<Translator_EWM>().PressE = false;

        yield return new WaitForSeconds(1f);
		gameObject.tag = "Subject";
	}

	/// <summary>
	/// Load variant. If Start_EWM_Translator is true, it applies Start_EWM_Translator_Func's end
	/// state with no animation. If EWM_Translator is true, it waits 2 s and then sets Done,
	/// DecodeDone and LookDadMessage.
	/// </summary>
	IEnumerator LoadEWM_Translator()
    {
        if (Start_EWM_Translator == true)
        {
            gameObject.tag = "Untagged";
            ActionGO[0].GetComponent<SpriteRenderer>().color = Book_GUI_Color;
            ActionGO[1].gameObject.SetActive(true);

            Player_Controller.InventarController.ItemsAll[13] = true;
            On_State = 6;

            ActionGO[3].gameObject.tag = "Subject";
            Local_HandsAnimator.gameObject.SetActive(false);
        }

        if (EWM_Translator == true)
        {
            yield return new WaitForSeconds(2f);
            ActionGO[1].gameObject.GetComponent<Translator_EWM>().Done = true;
            ActionGO[1].gameObject.GetComponent<Translator_EWM>().DecodeDone = true;
            ActionGO[1].gameObject.GetComponent<Translator_EWM>().LookDadMessage = true;
        }
    }

    IEnumerator RAN_Terminal_On()
    {
        CameraAnimTarget_Uni();
        Do_Controller.Player_Controller.SitState = false;

        Do_Controller.MeshContur[0].gameObject.SetActive(false);

        // As with the translator, KeyManager and Player_Controller are set before EWM_On, and
        // TakeItem_Comp receives this component.
        ActionGO[0].GetComponent<RAN_Terminal>().KeyManager = KeyManager;
        ActionGO[0].GetComponent<RAN_Terminal>().Player_Controller = this.Player_Controller;
        ActionGO[0].GetComponent<RAN_Terminal>().EWM_On();
        ActionGO[0].GetComponent<RAN_Terminal>().TakeItem_Comp = this.gameObject.GetComponent<TakeItem>();

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        // FOV becomes 1.2 times DronFOV, so 60 gives 72.
        Do_Controller.Player_Controller.FOV_Ref = (Do_Controller.Player_Controller.InventarController.DronFOV * 1.2f);


        yield return new WaitForSeconds(1f);
        ActionGO[0].gameObject.SetActive(true);
        ActionGO[1].gameObject.SetActive(true);
        ActionGO[0].gameObject.GetComponent<RAN_Terminal>().Control = true;

        // While LogoPage is active, Music[5] gets SoundOff and Music[6] starts, but only if a
        // CutSceneController exists. The E button prompt appears only once LogoPage is inactive.
        if (ActionGO[0].GetComponent<RAN_Terminal>().LogoPage.activeSelf == true && Do_Controller.Player_Controller.CutSceneController != null)
        {
            Do_Controller.Player_Controller.CutSceneController.Music[5].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
            Do_Controller.Player_Controller.CutSceneController.Music[6].Play();
        }

        if (ActionGO[0].GetComponent<RAN_Terminal>().LogoPage.activeSelf == false)
        {
            Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];

            Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        }

        RAN_Terminal_State = true;
    }

    /// <summary>
    /// Untagged for 1 s, as in EWM_Translator_Off. ActionGO[0] is hidden only after that wait,
    /// after Sound_Off has started from it.
    /// </summary>
    IEnumerator RAN_Terminal_Off()
    {
        gameObject.tag = "Untagged";
        CameraDef_Uni();
        RAN_Terminal_State = false;

        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;

        Exit = 0f;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        ActionGO[0].gameObject.GetComponent<RAN_Terminal>().Control = false;
        ActionGO[0].gameObject.GetComponent<RAN_Terminal>().Sound_Off.Play();

        yield return new WaitForSeconds(1f);

        gameObject.tag = "Subject";
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        ActionGO[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// Both objects are activated before EWM_FastWin, so the terminal runs it while active.
    /// ActionGO[0] is hidden again after wfs_05, and ActionGO[1] stays on.
    /// </summary>
    public void RAN_TerminalDone()
    {
        ActionGO[0].gameObject.SetActive(true);
        ActionGO[1].gameObject.SetActive(true);
        ActionGO[0].GetComponent<RAN_Terminal>().EWM_FastWin();
        StartCoroutine(RAN_TerminalDoneCorut());
    }

    IEnumerator RAN_TerminalDoneCorut()
    {
        yield return wfs_05;

        ActionGO[0].gameObject.SetActive(false);
    }

    /// <summary>
    /// A sequence of about 1.5 s (0.8 + 0.7). FOV becomes 1.8 times DronFOV, so 60 gives 108.
    /// </summary>
    IEnumerator Obogrevatel_On()
	{
        CameraAnimTarget_Uni();
        Do_Controller.Player_Controller.SitState = false;
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
		
		Do_Controller.Player_Controller.CameraAnimator.SetBool("CameraProjector", true);

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        Do_Controller.Player_Controller.FOV_Ref = (Do_Controller.Player_Controller.InventarController.DronFOV * 1.8f);

        yield return new WaitForSeconds(0.8f);

        ActionGO[0].gameObject.SetActive(true);
        ActionGO[0].GetComponent<Animator>().SetBool("ShtekerOn", true);
        ActionGO[1].GetComponent<Animator>().SetBool("ShtekerOn", true);

		// FrostSystem is copied only when both the CutSceneController and its FrostSystem exist.
		// Otherwise the Obogrevatel keeps its current value.
		if(Do_Controller.Player_Controller.CutSceneController != null && Do_Controller.Player_Controller.CutSceneController.FrostSystem != null)
		{
			gameObject.GetComponent<Obogrevatel>().FrostSystem = Do_Controller.Player_Controller.CutSceneController.FrostSystem;
		}

		// Player_Controller is assigned before the component is enabled and ObogrevOn_Func runs.
		// ObogrevOn is set after that call, then PartOn follows.
		gameObject.GetComponent<Obogrevatel>().Player_Controller = Do_Controller.Player_Controller;

        yield return new WaitForSeconds(0.7f);
		Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Obogrevatel_State = true;

        gameObject.GetComponent<Obogrevatel>().enabled = true;
        gameObject.GetComponent<Obogrevatel>().ObogrevOn_Func();
        gameObject.GetComponent<Obogrevatel>().ObogrevOn = true;
        gameObject.GetComponent<Obogrevatel>().PartOn();

        // Condens_Power_Indikator_ON(0) and Player_Controller.Obogrev come last, after
        // Obogrevatel_State and the E button are already on.
        Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_ON(0);
        Do_Controller.Player_Controller.Obogrev = true;
    }
}
