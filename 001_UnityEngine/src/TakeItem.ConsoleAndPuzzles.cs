/*
 * Handles the in-world EWM console and several interactive puzzles on this TakeItem: Lebedka,
 * Velobike_Rul, Mina_Lipuchka, Plotina_Ventil and the Sborka assembly. Most entry methods hide the
 * outline meshes in Do_Controller.MeshContur, lock the player's movement, camera and inventory,
 * and point the camera and pose at this item's targets. Each then starts a coroutine that, after a
 * delay, shows the E-button prompt and, for the rotation puzzles, starts the QTE rotation on the
 * player controller. The matching Off methods clear Control and Exit and hand movement and camera
 * back, and the Win coroutines finish through them. The On flags, Control, Exit and CameraFOV_Cash
 * are shared across these paths, so each puzzle's Off method must undo what its On method set.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Action = System.Action;
using Random = UnityEngine.Random;

public partial class TakeItem : MonoBehaviour
{
    /// <summary>
    /// Two blocks run in turn. When EWM_BaseState is already true, the console is built if needed
    /// and opened. When EWM_FirstCut is set, a one-off cut scene plays and EWM_BaseState is
    /// switched on. If EWM_BaseState was false, the first block has already been skipped, so the
    /// console opens on the next call.
    /// </summary>
    public void Dorveno_EWM_On_Func()
    {
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
        if (EWM_BaseState)
        {
            Do_Controller.Player_Controller.SitState = false;
            
            // The controller and both minigame objects are instantiated only once, far away at
            // (-5000, 5000, 5000), and reused on later opens. The two minigames start inactive.
            if (!EWM_Contr)
            {
                EWM_Contr_GO = Instantiate(EWM_ContrPrefab,new Vector3(-5000f,5000f,5000f),Quaternion.identity);
                EWM_Contr = EWM_Contr_GO.GetComponent<EWM_Controller>();

                KrestikNolik_GO = Instantiate(KrestikNolik_Prefab,new Vector3(-5000f,5000f,5000f),Quaternion.identity);
                KrestikNolik_GO.SetActive(false);
                // The Krestik_Nolik_New component gets a back-reference to this TakeItem and the
                // two score fields it reports into.
                KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Take_Item = gameObject.GetComponent<TakeItem>();	
                KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScorePlayer = KrestNul_Score_Player;
                KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScoreComputer = KrestNul_Score_Computer;
            
                Game_Pepelac_GO = Instantiate(Game_Pepelac_Prefab,new Vector3(-5000f,5000f,5000f),Quaternion.identity);
                Game_Pepelac_GO.SetActive(false);
				
                // Indices 0 to 2 are copied one by one, so both Dorveno_EWM_Music and SongName must
                // hold at least three entries, and so must the controller's arrays.
                EWM_Contr.EWM_Music_Sound[0] = Dorveno_EWM_Music[0];
                EWM_Contr.EWM_Music_Sound[1] = Dorveno_EWM_Music[1];
                EWM_Contr.EWM_Music_Sound[2] = Dorveno_EWM_Music[2];
                EWM_Contr.SongName[0] = SongName[0];
                EWM_Contr.SongName[1] = SongName[1];
                EWM_Contr.SongName[2] = SongName[2];
            }
            // If the component reference exists but its GameObject field is empty, the object is
            // recovered from the component. Dorveno_EWM_On_Func_Corut2 and Dorveno_EWM_Off_Func
            // both use EWM_Contr_GO.
            if (!EWM_Contr_GO)
            {
                EWM_Contr_GO = EWM_Contr.gameObject;
            }
            
            if (EWM_BabkaFlashback)
            {
                EWM_Contr.BabkaFlashback();
            }

            // Only the value 1 is forwarded. Any other value leaves the controller's own
            // Dorveno_EWM_ID2 unchanged.
            if (Dorveno_EWM_ID2 == 1)
            {
                EWM_Contr.Dorveno_EWM_ID2 = 1;
            }
            // This wiring runs on every open, not only at creation, so the controller always gets
            // the current player, key manager and camera references.
            EWM_Contr.Player_Controller = Do_Controller.Player_Controller;
            EWM_Contr.KeyManager = KeyManager;
            EWM_Contr.Menu_Script = Player_Controller.Menu_Script;
            EWM_Contr.EWM_Screen = Dorveno_EWM_GO[3];
            EWM_Contr.EWM_click = EWM_click;
            EWM_Contr.EWM_Music = EWM_Music;
            EWM_Contr.Cameras_Component = Cameras_Component;
            EWM_Contr.Take_Item = gameObject.GetComponent<TakeItem>();
            
            EWM_Contr.KrestikNolik_GO = KrestikNolik_GO;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().KeyManager = KeyManager;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().CutScene_ContComp = Do_Controller.Player_Controller.CutSceneController;
            // KrestikNolik_Set runs only after KrestikNolik_GO is assigned and its component has
            // the key manager and cut scene controller. Pepelac_Set below follows the same order.
            EWM_Contr.KrestikNolik_Set();

            EWM_Contr.Game_Pepelac_GO = Game_Pepelac_GO;
            Game_Pepelac_GO.GetComponent<Game_Pepelac>().KeyManager = KeyManager;
            Game_Pepelac_GO.GetComponent<Game_Pepelac>().CutScene_ContComp = Do_Controller.Player_Controller.CutSceneController;
            EWM_Contr.Pepelac_Set();
                
            Do_Controller.MeshContur[0].gameObject.SetActive(false);
            Do_Controller.MeshContur[1].gameObject.SetActive(false);
            // The coroutine waits on wfs_05 before touching anything, so the state changes below
            // are all applied before the console screen appears.
            StartCoroutine(Dorveno_EWM_On_Func_Corut2());
            Dorveno_EWM_On = true;
            // Player movement, inventory, camera and pose control are all taken away.
            // Dorveno_EWM_Off_Func gives each of them back.
            Do_Controller.Player_Controller.controller.enabled = false;
            Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
            Do_Controller.Player_Controller.InventarController.InventarReset();
            Do_Controller.Player_Controller.CameraControl = false;
            Do_Controller.Player_Controller.PlayerPoseControl = false;
            Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
            Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
            Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
            Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
            Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
            
            // The current FOV is cached before it is overridden. Dorveno_EWM_Off_Func restores
            // FOV_FromMenu, not this cached value.
            CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
            // The console view uses a FOV derived from the drone FOV. For example, a DronFOV of 60
            // gives 66.
            Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.InventarController.DronFOV * 1.1f;
            
            Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        }

        if (EWM_FirstCut)
        {
            Do_Controller.MeshContur[0].gameObject.SetActive(false);
            Do_Controller.MeshContur[1].gameObject.SetActive(false);
            // The controller lock is applied only when a cut scene controller exists. The state
            // flags below change either way.
            if(Do_Controller.Player_Controller.CutSceneController)
            {
                Do_Controller.Player_Controller.CutSceneController.EWM_NewMessage_Cut();
                Do_Controller.Player_Controller.controller.enabled = false;
                Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
            }
            EWM_FirstCut = false;
            EWM_BaseState = true;
            StartCoroutine(Dorveno_EWM_On_Func_Corut());
            Do_Controller.Player_Controller.SitState = false;
        }
    }
    
    /// <summary>
    /// Runs only for the first cut. After a one second wait, it starts Sound[0] and Sound[2] and
    /// shows the outlines that Dorveno_EWM_On_Func hid.
    /// </summary>
    IEnumerator Dorveno_EWM_On_Func_Corut()
    {
        yield return new WaitForSeconds(1f);
        Sound[0].Play();
        Sound[2].Play();
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        Do_Controller.MeshContur[1].gameObject.SetActive(true);
    }

    /// <summary>
    /// After the wfs_05 wait, the controller object is activated. SetText runs 0.1 seconds later,
    /// once the object is active. Dorveno_EWM_GO[0] is then swapped for Dorveno_EWM_GO[3], the
    /// object given to the controller as EWM_Screen.
    /// </summary>
    IEnumerator Dorveno_EWM_On_Func_Corut2()
    {
        yield return wfs_05;
        EWM_Contr_GO.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        EWM_Contr.SetText();
        Dorveno_EWM_GO[0].SetActive(false);
        Dorveno_EWM_GO[3].SetActive(true);
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        
        Sound[0].Play();
        Sound[2].Play();
    }

    /// <summary>
    /// This is the reverse of Dorveno_EWM_On_Func. EWM_Reset runs first, before the controller object
    /// is deactivated further down.
    /// </summary>
    public void Dorveno_EWM_Off_Func()
    {
        EWM_Contr.EWM_Reset();
        Control = false;
        Dorveno_EWM_On = false;
        Exit = 0f;
        // The E-button prompt shown by Dorveno_EWM_On_Func_Corut2 is hidden again.
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;
        
        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
        Do_Controller.Player_Controller.InventarController.BlurScreen.SetActive(false);
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        Do_Controller.MeshContur[1].gameObject.SetActive(true);
        // The controller object is only deactivated, not destroyed. The next open reuses it and
        // reactivates it in Dorveno_EWM_On_Func_Corut2.
        EWM_Contr_GO.SetActive(false);
        Dorveno_EWM_GO[0].SetActive(true);
        Dorveno_EWM_GO[3].SetActive(false);
        
        Sound[1].Play();
        // Sound[2], started when the console opened, is stopped here while Sound[1] plays.
        Sound[2].Stop();
    }

    /// <summary>
    /// Unlike the console path, the second outline is touched only if MeshContur has more than one
    /// entry. LebedkaOff and LebedkaWin apply the same check.
    /// </summary>
    public void LebedkaOn()
    {
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        if (Do_Controller.MeshContur.Length>1)
        {
            Do_Controller.MeshContur[1].gameObject.SetActive(false);
        }
        PuzzleOn_UniCamera_On();
        Do_Controller.Player_Controller.SitState = false;
        StartCoroutine(LebedkaOn_Corut());
        // Only the first use shows ActionGO[0], plays Sound[0] and clears quest item 0.
        // LebedkaPuzzle_FirstDone is set to 1, so later uses skip this block.
        if (LebedkaPuzzle_FirstDone == 0)
        {
            ActionGO[0].SetActive(true);
            LebedkaPuzzle_FirstDone = 1;
            Sound[0].Play();
            Do_Controller.Player_Controller.InventarController.Items_Quest[0] = false;
        }
        // Player_Controller.Take_Item points at this item while the puzzle runs. LebedkaOff and
        // LebedkaWin set it back to null.
        Player_Controller.Take_Item = gameObject.GetComponent<TakeItem>();
        LebedkaPuzzle_Comp.StartSound();
        LebedkaPuzzle_Comp.Control = true;
        // The loop sound starts at zero volume. LebedkaOff zeroes it again on exit.
        LebedkaPuzzle_Comp.Sound_LebedkaLoop.volume = 0f;
        LebedkaPuzzle_Comp.Take_Item = gameObject.GetComponent<TakeItem>();
        LebedkaPuzzle_On = true;
        Player_Controller.CameraAnimator.SetBool("CameraLebedka", true);
        Do_Controller.Player_Controller.InventarController.InventarReset();
    }

    /// <summary>
    /// Shows the fixed Dorveno_Mind(3,1) thought, with no extra logic.
    /// </summary>
    public void Lebedka_NoSubtitle()
    {
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(3,1);
    }
    
    /// <summary>
    /// The flow has two wfs_05 waits. The hands animation starts after the first, and the QTE
    /// rotation in mode 0 starts after the second. This puzzle gives LebedkaPuzzle_Comp to the
    /// rotation component, while the other puzzles pass mode 1 and this GameObject as GO_Message.
    /// </summary>
    IEnumerator LebedkaOn_Corut()
    {
        yield return wfs_05;
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
        ActionGO[1].SetActive(true);
        Local_HandsAnimator.SetBool("HandLebedka",true);
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score,0,QTE_RotationVar);
        Do_Controller.Player_Controller.QTERotationComp.LebedkaPuzzle_Comp = LebedkaPuzzle_Comp;
    }
    
    public void LebedkaOff()
    {
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        if (Do_Controller.MeshContur.Length>1)
        {
            Do_Controller.MeshContur[1].gameObject.SetActive(true);
        }
        LebedkaPuzzle_Comp.Control = false;
        LebedkaPuzzle_On = false;
        LebedkaPuzzle_Comp.Sound_LebedkaLoop.volume = 0f;
        // Clearing Take_Item here matches the assignment in LebedkaOn.
        Player_Controller.Take_Item = null;
        Player_Controller.CameraAnimator.SetBool("CameraLebedka", false);
        Do_Controller.Player_Controller.QTERotation_Off();
        StartCoroutine(LebedkaOff_Corut());
        
    }

    /// <summary>
    /// The off sound and hands animation start at once. Player control returns after 0.3 seconds,
    /// and ActionGO[1] is hidden 0.2 seconds later, 0.5 seconds after the start.
    /// </summary>
    IEnumerator LebedkaOff_Corut()
    {
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);
        Local_HandsAnimator.SetBool("HandLebedka",false);
    
        yield return new WaitForSeconds(0.3f);
        PuzzleOn_UniCamera_Off();
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        yield return new WaitForSeconds(0.2f);
        ActionGO[1].SetActive(false);
    }
    /// <summary>
    /// Winning disables the BoxCollider and, if present, the SphereCollider, so the item can't be
    /// used again. The BoxCollider is assumed to exist. Camera and movement control are not
    /// restored here but in LebedkaWin_Corut.
    /// </summary>
    public void LebedkaWin()
    {
        LebedkaPuzzle = false;
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        if (Do_Controller.MeshContur.Length>1)
        {
            Do_Controller.MeshContur[1].gameObject.SetActive(false);
        }
        // GetComponent<BoxCollider>() is used without a check, unlike the SphereCollider below.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        if(gameObject.GetComponent<SphereCollider>())
            gameObject.GetComponent<SphereCollider>().enabled = false;
        Sound[1].Play();

        Do_Controller.Player_Controller.QTERotation_Off();
        
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        ActionGO[2].SetActive(true);
        LebedkaPuzzle_Comp.Control = false;
        LebedkaPuzzle_On = false;
        Player_Controller.Take_Item = null;
        StartCoroutine(LebedkaWin_Corut());
    }
    IEnumerator LebedkaWin_Corut()
    {
        Player_Controller.CameraAnimator.SetTrigger("Lebedka_Off_Slow");
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        Local_HandsAnimator.SetBool("HandLebedka",false);
        Sound[2].Play();
        // Resets task state slot 13 to 0 as part of the win.
        Player_Controller.InventarController.Tasks_Add_State[13] = 0;
        yield return new WaitForSeconds(2f);
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        // After the two second wait, movement, camera and pose control and the inventory are
        // handed back, without PuzzleOn_UniCamera_Off.
        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
        ActionGO[1].SetActive(false);
        Player_Controller.CameraAnimator.SetBool("CameraLebedka",false);

        yield return new WaitForSeconds(1f);
        // One second later, three seconds after the start, the music plays only when
        // LebedkaPuzzle_ID is 0.
        if (LebedkaPuzzle_ID == 0)
        {
            Do_Controller.Player_Controller.CutSceneController.Music[3].Play();
        }
    }

    /// <summary>
    /// Shared lock used by the puzzle entry methods. It snaps the camera and pose to this item's
    /// targets at a lerp speed of 1 and marks the inventory busy.
    /// </summary>
    public void PuzzleOn_UniCamera_On()
    {
        Do_Controller.Player_Controller.controller.enabled = false;
        Do_Controller.Player_Controller.CameraControl = false;
        Do_Controller.Player_Controller.PlayerPoseControl = false;
        Do_Controller.Player_Controller.CameraLerpSpeed = 1f;
        Do_Controller.Player_Controller.PoseLerpSpeed = 1f;
        Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
        Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
    }

    /// <summary>
    /// This reverses only the four flags. The lerp speeds and targets set by PuzzleOn_UniCamera_On
    /// are left as they are.
    /// </summary>
    public void PuzzleOn_UniCamera_Off()
    {
        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
    }

    /// <summary>
    /// Only the first outline is hidden here, with no length check on MeshContur.
    /// </summary>
    public void Velobike_Rul_PuzzleOn()
    {
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        PuzzleOn_UniCamera_On();
        StartCoroutine(Velobike_Rul_PuzzleOn_Corut());
        Do_Controller.Player_Controller.InventarController.InventarReset();
        Velobike_Rul_On = true;
    }

    /// <summary>
    /// After the wfs_05 wait, the QTE rotation starts in mode 1 with this GameObject as GO_Message,
    /// and then the take sound plays.
    /// </summary>
    IEnumerator Velobike_Rul_PuzzleOn_Corut()
    {
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score,1,QTE_RotationVar);
        Do_Controller.Player_Controller.QTERotationComp.GO_Message = gameObject;
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
    }

    /// <summary>
    /// The interaction is closed at once. After 0.4 seconds, ActionGO[0] is hidden and the
    /// CapsuleCollider is disabled. After another 0.4 seconds, the puzzle is exited, the item icon
    /// is shown and quest item 7 is granted. Go_Deactive runs last.
    /// </summary>
    IEnumerator Velobike_Rul_Win()
    {
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        yield return new WaitForSeconds(0.4f);
        ActionGO[0].SetActive(false);
        gameObject.GetComponent<CapsuleCollider>().enabled = false;

        yield return new WaitForSeconds(0.4f);
        Velobike_Rul_Off();
        Do_Controller.Player_Controller.IconItem_On(1,7,51);
        Do_Controller.Player_Controller.InventarController.Items_Quest[7] = true;
        Sound_Take_Play();
        Go_Deactive();
    }
    
    /// <summary>
    /// Exit path for both a win and a cancel. It clears the flag, hides the prompt, stops the QTE
    /// and turns the camera forward again.
    /// </summary>
    public void Velobike_Rul_Off()
    {
        Velobike_Rul_On = false;
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        PuzzleOn_UniCamera_Off();
        Do_Controller.Player_Controller.QTERotation_Off();
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
    }

    public void HmmRandomPhrase()
    {
        // The integer overload of Random.Range excludes its upper bound, so the result is 0, 1 or
        // 2. The phrase plays only on 2, a one in three chance.
        Mina_Lipuchka_Hmm = Random.Range(0, 3);
        if (Mina_Lipuchka_Hmm==2)
        {
            Do_Controller.Player_Controller.Player_SoundController.Voice_HMM_Play_Concret(0,0.9f);
        }
    }
    
    public void Mina_Lipuchka_PuzzleOn()
    {
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        // The pose target is moved to 0.9 below the player's current position on the same x and z.
        // For example, a player at y 1.8 gives a target at y 0.9, so the pose follows where the
        // player stands.
        PlayerPoseTarget.position =new Vector3(Do_Controller.Player_Controller.gameObject.transform.position.x,Do_Controller.Player_Controller.gameObject.transform.position.y-0.9f,Do_Controller.Player_Controller.gameObject.transform.position.z);

        PuzzleOn_UniCamera_On();
        Sound_Take_Play();
        StartCoroutine(Mina_Lipuchka_PuzzleOn_Corut());
        Do_Controller.Player_Controller.InventarController.InventarReset();
        Mina_Lipuchka_On = true;
        HmmRandomPhrase();
    }

    /// <summary>
    /// Matches the other rotation puzzles. It also shows RotBlock and configures the rotation
    /// buttons with Rot_Button_Set(1,3,1).
    /// </summary>
    IEnumerator Mina_Lipuchka_PuzzleOn_Corut()
    {
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score,1,QTE_RotationVar);
        Do_Controller.Player_Controller.QTERotationComp.GO_Message = gameObject;
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
        
        Player_Controller.RotBlock.SetActive(true);
        Player_Controller.Rot_Button_Set(1,3,1);
    }
    
    /// <summary>
    /// Shared by the cancel path and Mina_Lipuchka_Win. It hides RotBlock as well, and it plays
    /// Take_Item_Base_On with (0.9, 0.3), not the Off variant.
    /// </summary>
    public void Mina_Lipuchka_Off()
    {
        Mina_Lipuchka_On = false;
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.RotBlock.SetActive(false);
        Do_Controller.Player_Controller.QTERotation_Off();
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.3f);

        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        PuzzleOn_UniCamera_Off();
    }
    
    /// <summary>
    /// The win disarms the mine through Damage_Prop.MinaOff, sets On_State to 13 and clears the
    /// tag, all before the wfs_05 wait. Only then does it exit through Mina_Lipuchka_Off.
    /// </summary>
    IEnumerator Mina_Lipuchka_Win()
    {
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.RotBlock.SetActive(false);

        gameObject.GetComponent<Damage_Prop>().MinaOff();
        On_State = 13;
        gameObject.tag = "Untagged";
        Puzzle_Win_Sound.Play();

        yield return wfs_05;
        Mina_Lipuchka_Off();
        Sound_Take_Play();
    }

    /// <summary>
    /// Shows thought 0 after 0.4 seconds and thought 1 five seconds later.
    /// </summary>
    IEnumerator Need_WD_Text()
    {
        yield return new WaitForSeconds(0.4f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(0,0);
        yield return new WaitForSeconds(5f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(1,0);
    }

    /// <summary>
    /// The SphereCollider stays off for the whole animation, so the item can't be used again
    /// mid-sequence. At 2 seconds the animator starts and quest item 10 is cleared. At 5 seconds
    /// Plotina_Ventil_NeedVD is cleared and the collider returns. Control returns at 5.2 seconds,
    /// and thought 2 shows at 5.6 seconds.
    /// </summary>
    IEnumerator WD_Use()
    {
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        PuzzleOn_UniCamera_On();
        Do_Controller.Player_Controller.InventarController.InventarReset();
        gameObject.GetComponent<SphereCollider>().enabled = false;
        yield return new WaitForSeconds(2f);
        ActionGO[1].GetComponent<Animator>().enabled = true;
        Do_Controller.Player_Controller.InventarController.Items_Quest[10] = false;

        yield return new WaitForSeconds(3f);
        Plotina_Ventil_NeedVD = false;
        gameObject.GetComponent<SphereCollider>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        PuzzleOn_UniCamera_Off();
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        yield return new WaitForSeconds(0.4f);
        Do_Controller.Player_Controller.CutSceneController.Dorveno_Mind(2,0);
    }
    
    /// <summary>
    /// Same entry pattern as Velobike_Rul_PuzzleOn. Plotina_Ventil_On marks the puzzle as active.
    /// </summary>
    public void Plotina_Ventil_PuzzleOn()
    {
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        PuzzleOn_UniCamera_On();
        StartCoroutine(Plotina_Ventil_PuzzleOn_Corut());
        Do_Controller.Player_Controller.InventarController.InventarReset();
        Plotina_Ventil_On = true;
    }

    IEnumerator Plotina_Ventil_PuzzleOn_Corut()
    {
        yield return wfs_05;
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score,1,QTE_RotationVar);
        Do_Controller.Player_Controller.QTERotationComp.GO_Message = gameObject;
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
    }

    /// <summary>
    /// On a win, ActionGO[0]'s Rigidbody becomes dynamic with gravity, so it falls under physics.
    /// </summary>
    IEnumerator Plotina_Ventil_Win()
    {
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        ActionGO[0].GetComponent<Rigidbody>().useGravity = true;
        ActionGO[0].GetComponent<Rigidbody>().isKinematic = false;
        Sound[2].Play();

        yield return new WaitForSeconds(0.4f);
        gameObject.GetComponent<SphereCollider>().enabled = false;
        Sound_Take_Play();
        yield return new WaitForSeconds(0.4f);
        // Passing 1 skips the camera release in Plotina_Ventil_Off. The player stays locked for
        // another 1.8 seconds until the explicit PuzzleOn_UniCamera_Off below.
        Plotina_Ventil_Off(1);
        Player_Controller.CutSceneController.Partner_Timer_Text(23,1);
        yield return new WaitForSeconds(1.8f);
        PuzzleOn_UniCamera_Off();
        Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        yield return wfs_05;
        // After a final wfs_05 wait, the next step is enabled: ActionGO[2]'s collider and
        // ActionGO[3]'s animator, with Sound[3].
        ActionGO[2].GetComponent<BoxCollider>().enabled = true;
        ActionGO[3].GetComponent<Animator>().enabled = true;
        Sound[3].Play();
    }
    
    /// <summary>
    /// _ID 0 releases the camera and player at once. Any other value leaves that to the caller, as
    /// Plotina_Ventil_Win does with 1.
    /// </summary>
    public void Plotina_Ventil_Off(int _ID)
    {
        Plotina_Ventil_On = false;
        Control = false;
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.QTERotation_Off();
        Do_Controller.MeshContur[0].gameObject.SetActive(true);
        if (_ID == 0)
        {
            PuzzleOn_UniCamera_Off();
            Do_Controller.Player_Controller.MouseLook.CameraLookForwardCorut();
        }
    }

    /// <summary>
    /// Editor-only setup from the component context menu. It resizes the three state arrays to
    /// Puzzle_Detail's length, and the new arrays start as all false or 0.
    /// </summary>
    [ContextMenu("Puzzle_List Set!!!!!")]
    void Puzzle_List_Set()
    {
        Puzzle_Detail_Select = new bool[Puzzle_Detail.Length];
        Puzzle_Detail_Done = new bool[Puzzle_Detail.Length];
        Puzzle_Detail_Task = new int[Puzzle_Detail.Length];
    }

    /// <summary>
    /// Records each detail's current local position and Euler rotation as its stored pose.
    /// </summary>
    [ContextMenu("Puzzle_Detail_Pose_Set!!!!!")]
    void Puzzle_Detail_Pose_Set()
    {
        Puzzle_Detail_Pose = new Vector3[Puzzle_Detail.Length];
        Puzzle_Detail_Rot = new Vector3[Puzzle_Detail.Length];
        for (int i = 0; i < Puzzle_Detail_Pose.Length; i++)
        {
            Puzzle_Detail_Pose[i] = Puzzle_Detail[i].localPosition;
            Puzzle_Detail_Rot[i] = Puzzle_Detail[i].localEulerAngles;
        }
    }
    
    /// <summary>
    /// Same as Puzzle_Detail_Pose_Set, but it reads from Puzzle_Detail_Ref. That array must be at
    /// least as long as Puzzle_Detail, since the loop runs to Puzzle_Detail's length.
    /// </summary>
    [ContextMenu("Puzzle_Detail_Pose_Set_FromRef!!!!!")]
    void Puzzle_Detail_Pose_Set_FromRef()
    {
        Puzzle_Detail_Pose = new Vector3[Puzzle_Detail.Length];
        Puzzle_Detail_Rot = new Vector3[Puzzle_Detail.Length];
        for (int i = 0; i < Puzzle_Detail_Pose.Length; i++)
        {
            Puzzle_Detail_Pose[i] = Puzzle_Detail_Ref[i].localPosition;
            Puzzle_Detail_Rot[i] = Puzzle_Detail_Ref[i].localEulerAngles;
        }
    }



    /// <summary>
    /// A Puzzle_Sborka_NeedDet below 1 skips the check. Otherwise the inventory count must reach
    /// it. For example, needing 3 with Details_Base at 2 shows the need message and the sound
    /// instead of opening. The count is only compared, not spent.
    /// </summary>
    public void Puzzle_Sborka_On_Func_CheckDetail()
    {
        if (Puzzle_Sborka_NeedDet >= 1)
        {
            if (Player_Controller.InventarController.Details_Base >= Puzzle_Sborka_NeedDet)
            {
                Puzzle_Sborka_On_Func();
            }
            else
            {
                Player_Controller.Need_Detail_Show(Puzzle_Sborka_NeedDet);
                Player_Controller.Player_SoundController.NeedDet_Play();
            }
        }
        else
        {
            Puzzle_Sborka_On_Func();
        }
        
    }
    
    /// <summary>
    /// Unlike the rotation puzzles, this path doesn't call PuzzleOn_UniCamera_On. It positions the
    /// camera through CameraAnimTarget_Uni and turns off the camera animator and DOF.
    /// </summary>
    public void Puzzle_Sborka_On_Func()
    {
        Puzzle_Sborka_On = true;
        RaycastTR.gameObject.SetActive(true);
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.8f, 0.5f);
        Sound[0].Play();
        Do_Controller.MeshContur[0].gameObject.SetActive(false);
        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;
        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();
        if (Puzzle_Sborka_NeedRotate)
        {
            Do_Controller.Player_Controller.Rot_Button_Set(2,4,0);
        }
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];
        CameraAnimTarget_Uni();

        if (Puzzle_Sborka_Sit == false)
        {
            Do_Controller.Player_Controller.SitState = false;
        }

        // The current FOV is cached before CameraFOV_New is applied. Puzzle_Sborka_Off_Func
        // restores FOV_FromMenu rather than this cache.
        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        Do_Controller.Player_Controller.FOV_Ref = CameraFOV_New;
        
        StartCoroutine(Puzzle_Sborka_On_Corut());
    }

    /// <summary>
    /// One second after opening, the prompt appears. The rotation block appears only when rotation
    /// is needed, and ActionGO[0] appears only when Puzzle_Fin_Variant is 1.
    /// </summary>
    IEnumerator Puzzle_Sborka_On_Corut()
    {
        yield return new WaitForSeconds(1f);
        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);
        if (Puzzle_Sborka_NeedRotate)
        {
            Do_Controller.Player_Controller.RotBlock.SetActive(true);
        }

        if (Puzzle_Fin_Variant == 1)
        {
            ActionGO[0].SetActive(true);
        }
    }

    /// <summary>
    /// Puzzle_Sborka_Pause stays true from the start of the exit until the end of
    /// Puzzle_Sborka_Off_Func_Corut, covering two wfs_05 waits.
    /// </summary>
    public void Puzzle_Sborka_Off_Func()
    {
        Puzzle_Sborka_Pause = true;
        Puzzle_Sborka_On = false;
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);
        Exit = 0f;
        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.RotBlock.SetActive(false);
        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;
        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
        Do_Controller.Player_Controller.InventarController.BlurScreen.SetActive(false);
        // The outline comes back only while Puzzle_Sborka is still true.
        if (Puzzle_Sborka)
        {
            Do_Controller.MeshContur[0].gameObject.SetActive(true);
        }
        // The raycast object and line renderer are turned off, and any selection is cleared
        // through Puzzle_Select_Off.
        RaycastTR.gameObject.SetActive(false);
        Line_Renderer.enabled = false;
        Puzzle_Select_Off();
        StartCoroutine(Puzzle_Sborka_Off_Func_Corut());
    }
    
    /// <summary>
    /// Movement, camera and pose control return after the first wait. The pause flag clears only
    /// after the second.
    /// </summary>
    IEnumerator Puzzle_Sborka_Off_Func_Corut()
    {
        yield return wfs_05;
        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;
        yield return wfs_05;
        Puzzle_Sborka_Pause = false;
    }
    
}
