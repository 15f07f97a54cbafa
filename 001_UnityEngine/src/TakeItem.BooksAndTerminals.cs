/*
 * Drives the interactive modes of a held or used item: reading a book, viewing a photo or mail,
 * the 35MM viewer, operating a terminal, and a rotation puzzle on a metal box. Each "On" method
 * copies this item's settings into shared controllers reached through
 * Do_Controller.Player_Controller, then turns off camera animation or player movement and shows
 * the E button prompt. The matching "OFF" method hands back control, clears Control and Exit and
 * hides the prompt. Terminal and puzzle entry are staged by coroutines with fixed delays, and
 * their exits hide the hand objects after a delay of their own. On_State 1000 records that a
 * one-time score call has fired.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public partial class TakeItem : MonoBehaviour
{
    /// <summary>
    /// Makes the object inert without destroying it. When Eat is set, its Rigidbody is removed.
    /// Each of the four collider types that is present is disabled, the MeshRenderer is hidden and
    /// every direct child is deactivated. Absent components are skipped by the checks. On_State is
    /// reset to 0, so a later BookOn or TerminalOn sees a value other than 1000 and fires its score
    /// call again.
    /// </summary>
    public void Go_Deactive()
    {
        if (Eat)
        {
            if (gameObject.GetComponent<Rigidbody>())
            {
                Destroy(gameObject.GetComponent<Rigidbody>());
            }
        }

        if (gameObject.GetComponent<BoxCollider>())
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        if (gameObject.GetComponent<CapsuleCollider>())
        {
            gameObject.GetComponent<CapsuleCollider>().enabled = false;
        }
        
        if (gameObject.GetComponent<SphereCollider>())
        {
            gameObject.GetComponent<SphereCollider>().enabled = false;
        }

        if (gameObject.GetComponent<MeshCollider>())
        {
            gameObject.GetComponent<MeshCollider>().enabled = false;
        }

        if (gameObject.GetComponent<MeshRenderer>())
        {
            gameObject.GetComponent<MeshRenderer>().enabled = false;
        }

        // Enumerating a Transform yields only direct children; deeper descendants stop being
        // active in the hierarchy because their parent is inactive.
        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(false);
        }

        On_State = 0;
    }

    /// <summary>
    /// Arms the item for interaction. UseButtonState is raised only on the step from not controlled
    /// to controlled while new gamepad input is on. A repeat call while Control is already true
    /// leaves it unchanged.
    /// </summary>
    public void On(bool _PlayerFree)
    {
        Player_Free = _PlayerFree;

        if (Player_Controller.KeyManager.NewGamepadInput && !Control) UseButtonState = true;

        Control = true;
    }

    /// <summary>
    /// Same setup as PhotoOn without the mail or photo branch. It registers this component as the
    /// player's current book item, moves the item with ItemTeleport and caches and disables the
    /// camera animator. It turns off depth-of-field animation and ends in
    /// InventarController.Game35MM.
    /// </summary>
    public void Game35MMOn()
    {
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);

        Do_Controller.Player_Controller.TakeItem_BookComponent = gameObject.GetComponent<TakeItem>();

        ItemTeleport();

        // The cache must be read before the disable on the next line; reversing the two would
        // always store false.
        AnimatorCamera_Cash = Do_Controller.Player_Controller.AnimatorCamera.enabled;
        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;

        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();

        PhotoLook = true;

        // Index 1 of InGame_Inteface is the prompt shared by the photo, 35MM, book and terminal
        // modes; the metal box puzzle uses index 2.
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];

        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

        Do_Controller.Player_Controller.InventarController.Game35MM();
    }

    public void PhotoOn()
    {
        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.3f);

        Do_Controller.Player_Controller.TakeItem_BookComponent = gameObject.GetComponent<TakeItem>();

        ItemTeleport();

        AnimatorCamera_Cash = Do_Controller.Player_Controller.AnimatorCamera.enabled;
        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;

        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();

        PhotoLook = true;

        // Only BookEvent 1 does anything here. Unlike BookOn, this method does not reset
        // BookEvent, so the call repeats on every opening.
        if(BookEvent >= 1)
        {
            if(BookEvent == 1) Do_Controller.Player_Controller.CutSceneController.Ach_Activation(41, 1);
        }

        // MailText selects one of two displays: mail text on MailMaterial, or PhotoMaterial
        // showing the "_Photo" texture of this object's renderer material. Both branches end in
        // TakePhoto.
        if (MailText)
        {
            Do_Controller.Player_Controller.InventarController.CanvasMail_Enable();

            // The password is set to -1 first, so a mail whose MailText_Password is negative does
            // not keep the previous mail's value. For example, -1 leaves -1 and 2 gives 2.
            Do_Controller.Player_Controller.InventarController.MailText_Password = -1;
            if(MailText_Password >= 0) Do_Controller.Player_Controller.InventarController.MailText_Password = MailText_Password;
            // The text component is shared by all mail items, so its size is set on each opening:
            // 41 by default, or 39 when LangID is 3.
            Do_Controller.Player_Controller.InventarController.MailText.fontSize = 41;
            if (Do_Controller.Player_Controller.Menu_Script.LangID == 3) Do_Controller.Player_Controller.InventarController.MailText.fontSize = 39;
            Do_Controller.Player_Controller.InventarController.MailText.text = Do_Controller.Player_Controller.Menu_Script.Subtitles_InGame.BookText[BookTextID];
            Do_Controller.Player_Controller.InventarController.Mail_Photo_Mesh.material = Do_Controller.Player_Controller.InventarController.MailMaterial;
            Do_Controller.Player_Controller.InventarController.UpdateMailCamera();
        }
        else
        {
            Do_Controller.Player_Controller.InventarController.Mail_Photo_Mesh.material = Do_Controller.Player_Controller.InventarController.PhotoMaterial;
            Do_Controller.Player_Controller.InventarController.PhotoTexture = gameObject.GetComponent<Renderer>().material.GetTexture("_Photo");
        }

        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];

        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

        Do_Controller.Player_Controller.InventarController.TakePhoto();
    }

    /// <summary>
    /// The gate is true when ItemsAll[7] is set with CondensatorPower at least 0.5, or when
    /// Player_ID is 1, or when Book_Autoload is set. It controls both the one-time BookScore and
    /// the BookEvent actions below. It is evaluated twice with the same inputs, once before and
    /// once after the book is displayed.
    /// </summary>
    public void BookOn()
    {
        //~~~~~ FOR EWM CONDENSER ~~~~~
        if((Do_Controller.Player_Controller.InventarController.ItemsAll[7] && Do_Controller.Player_Controller.InventarController.CondensatorPower >= 0.5f) || Do_Controller.Player_Controller.Player_ID == 1 || Book_Autoload)
        {
            // BookScore fires only on the first gated read. On_State stays 1000 after that until
            // Go_Deactive resets it to 0.
            if(On_State != 1000)
            {
                On_State = 1000;
                Do_Controller.Player_Controller.CutSceneController.BookScore();
            }

            On_State = 1000;
        }
        //~~~~~ FOR EWM CONDENSER ~~~~~

        BookRead = true;

        ItemTeleport();

        // Book_GUI_Mat is a shared material, so its colour is set again from this book's
        // Book_GUI_Color on each opening.
        Book_GUI_Mat.SetColor("_Color", Book_GUI_Color);

        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_On(0.9f, 0.5f);

        Do_Controller.Player_Controller.TakeItem_BookComponent = gameObject.GetComponent<TakeItem>();

        AnimatorCamera_Cash = Do_Controller.Player_Controller.AnimatorCamera.enabled;
        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;

        // While reading, the camera field of view is forced to FOV_FromMenu_Fin.
        Do_Controller.Player_Controller.PlayerCamera.fieldOfView = Do_Controller.Player_Controller.FOV_FromMenu_Fin;

        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();

        // Only Socyal_Work 2 or 3 copies this book's first two Photos, so Photos needs at least
        // two entries in those cases. With any other value, the inventory keeps whatever an
        // earlier book left there.
        if (Socyal_Work == 3 || Socyal_Work == 2)
        {
            Do_Controller.Player_Controller.InventarController.Photos[0] = Photos[0];
            Do_Controller.Player_Controller.InventarController.Photos[1] = Photos[1];
        }

        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];

        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

        // The book's id and flags reach InventarController before the colour calls and TakeBook
        // run.
        Do_Controller.Player_Controller.InventarController.BookTextID = BookTextID;
        Do_Controller.Player_Controller.InventarController.Socyal_Work = Socyal_Work;
        Do_Controller.Player_Controller.InventarController.Book_Autoload = Book_Autoload;

        // Default colouring only when neither flag is set. If both Book_Dorveno and Book_Work are
        // true, the Work colour is applied last and wins.
        if (!Book_Dorveno && !Book_Work)
        {
            Do_Controller.Player_Controller.InventarController.Book_Def_Col();
        }

        if (Book_Dorveno)
        {
            Do_Controller.Player_Controller.InventarController.Book_Dorveno_Col();
        }
        if (Book_Work)
        {
            Do_Controller.Player_Controller.InventarController.Book_Work_Col();
        }

        Do_Controller.Player_Controller.InventarController.TakeBook();

        // BookEvent is consumed only when the gate passes. A value of 1 starts
        // KolobokRailStationOn, while 2 and 3 pass different arguments to Ach_Activation. Any
        // value, including one above 3, is then cleared to 0, so the action runs once. If the gate
        // fails, BookEvent is kept and is tried again on the next read.
        if(BookEvent >= 1)
        {
            if ((Do_Controller.Player_Controller.InventarController.ItemsAll[7] && Do_Controller.Player_Controller.InventarController.CondensatorPower >= 0.5f) || Do_Controller.Player_Controller.Player_ID == 1 || Book_Autoload)
            {
                if (BookEvent == 1)
                    Do_Controller.Player_Controller.CutSceneController.KolobokRailStationOn();
                if (BookEvent == 2)
                    Do_Controller.Player_Controller.CutSceneController.Ach_Activation(15, 3);
                if (BookEvent == 3)
                    Do_Controller.Player_Controller.CutSceneController.Ach_Activation(24, 3);

                BookEvent = 0;
            }
        }
    }

    /// <summary>
    /// Undoes BookOn. It calls CanAction_Func, resets the item pose and clears BookRead, Exit and
    /// Control. It hides the prompt and condenser indicator, plays the put-down sound and then
    /// clears the player's reference to this book before turning the book components off.
    /// </summary>
    public void BookOFF()
    {
        Do_Controller.Player_Controller.InventarController.CanAction_Func();

        ItemPoseReset();

        BookRead = false;
        
        Do_Controller.Player_Controller.InventarController.BookOff();
        
        Exit = 0;

        Control = false;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);
        Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_OFF();

        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);

        Do_Controller.Player_Controller.TakeItem_BookComponent = null;
        Do_Controller.Player_Controller.InventarController.BookComponentsOff();
    }

    /// <summary>
    /// Same sequence as BookOFF, with photo calls on InventarController and PhotoLook cleared
    /// instead of BookRead.
    /// </summary>
    public void PhotoOFF()
    {
        Do_Controller.Player_Controller.InventarController.CanAction_Func();

        PhotoLook = false;

        ItemPoseReset();

        Do_Controller.Player_Controller.InventarController.PhotoOff();
        
        Exit = 0;

        Control = false;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);

        Do_Controller.Player_Controller.InventarController.PhotoComponentsOff();
    }

    /// <summary>
    /// Same sequence as PhotoOFF, with the 35MM calls on InventarController.
    /// </summary>
    public void Game35MMOFF()
    {
        Do_Controller.Player_Controller.InventarController.CanAction_Func();

        PhotoLook = false;

        ItemPoseReset();

        Do_Controller.Player_Controller.InventarController.Game35MMOff();

        Exit = 0;

        Control = false;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        Do_Controller.Player_Controller.Player_SoundController.Take_Item_Base_Off(0.8f, 0.5f);

        Do_Controller.Player_Controller.InventarController.Game35MMComponentsOff();
    }

    /// <summary>
    /// Shows the terminal's blue screen, hides the glitch game, plays Music[18] and then hands over
    /// to the timed shutdown below.
    /// </summary>
    public void TerminalBlueScreen()
    {
        Do_Controller.Player_Controller.InventarController.TerminalController.Blue_Screen.SetActive(true);
        Do_Controller.Player_Controller.InventarController.TerminalController.GlitchGame.SetActive(false);
        CutScene_ContComp.Music[18].Play();

        StartCoroutine(TerminalBlueScreen_Corut());
    }

    /// <summary>
    /// After 5 s, the coroutine closes the terminal, untags the object, clears Control and passes
    /// 35 and 1 to Ach_Activation. Then, at 2, 3, 4 and 5 s after that, it multiplies
    /// Music[11].volume by 1.3. AudioSource volume is clamped to 0..1, so a start of 0.3 gives
    /// 0.39, 0.507, 0.659 and then 0.857, which is about 2.86 times the start.
    /// </summary>
    IEnumerator TerminalBlueScreen_Corut()
    {
        yield return new WaitForSeconds(5f);

            TerminalOFF();
            gameObject.tag = "Untagged";
            Control = false;

            CutScene_ContComp.Ach_Activation(35, 1);

            yield return new WaitForSeconds(2f);

            CutScene_ContComp.Music[11].volume *= 1.3f;
            Do_Controller.Player_Controller.Player_SoundController.Voice_HMM_Play_Concret(0, 0.6f);

            yield return new WaitForSeconds(1f);

            CutScene_ContComp.Music[11].volume *= 1.3f;

            yield return new WaitForSeconds(1f);

            CutScene_ContComp.Music[11].volume *= 1.3f;

            yield return new WaitForSeconds(1f);

            CutScene_ContComp.Music[11].volume *= 1.3f;
    }

    /// <summary>
    /// Locks the player into the terminal view. It disables controller, CameraControl and
    /// PlayerPoseControl, sets both lerp speeds to 1 and points the pose and camera at this item's
    /// targets. FOV_Ref is cached in CameraFOV_Cash and replaced with DronFOV times 1.3; for
    /// example, 60 gives 78. ID is only passed to TerminalScreenOn.
    /// </summary>
    public void TerminalOn(int ID)
    {
        // The inventory is reset before anything else, while the player still has normal control.
        Do_Controller.Player_Controller.InventarController.InventarReset();

        // MeshContur[0] stays hidden while the terminal is in use; TerminalOFF shows it again.
        Do_Controller.MeshContur[0].gameObject.SetActive(false);

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;

        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();
        
        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[1];
        
        Do_Controller.Player_Controller.controller.enabled = false;
        Do_Controller.Player_Controller.CameraControl = false;
        Do_Controller.Player_Controller.PlayerPoseControl = false;
        
        Do_Controller.Player_Controller.CameraLerpSpeed = 1;
        Do_Controller.Player_Controller.PoseLerpSpeed = 1;
        Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
        Do_Controller.Player_Controller.CameraTarget = PlayerTarget;
        
        Do_Controller.Player_Controller.SitState = false;
        
        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.InventarController.DronFOV * 1.3f;
        
        Do_Controller.Player_Controller.InventarController.PlayerBusy = true;
        Do_Controller.Player_Controller.InventarController.BlurScreen.SetActive(true);

        StartCoroutine(TerminalScreenOn(ID));

        // Same one-time pattern as BookOn, but here the score call is TerminalScore and it is not
        // gated.
        if(On_State != 1000) {
            On_State = 1000;
            Do_Controller.Player_Controller.CutSceneController.TerminalScore();
        }

        On_State = 1000;
    }

    /// <summary>
    /// Applies the same lockdown as TerminalOn without the blur screen and with prompt index 2. It
    /// also sets MetallBox_Puzzle_State; the QTE then starts after the coroutine's delays.
    /// </summary>
    public void MetallBox_PuzzleOn()
    {
        Do_Controller.Player_Controller.SitState = false;
        MetallBox_Puzzle_State = true;

        Do_Controller.Player_Controller.InventarController.InventarReset();

        Do_Controller.MeshContur[0].gameObject.SetActive(false);

        Do_Controller.Player_Controller.AnimatorCamera.enabled = false;

        Do_Controller.Player_Controller.InventarController.DOF_Animator_Off();

        Do_Controller.Player_Controller.E_Button_Text_Descript.text = Do_Controller.Player_Controller.SubtitlesInterface.InGame_Inteface[2];

        Do_Controller.Player_Controller.controller.enabled = false;
        Do_Controller.Player_Controller.CameraControl = false;
        Do_Controller.Player_Controller.PlayerPoseControl = false;

        Do_Controller.Player_Controller.CameraLerpSpeed = 1;
        Do_Controller.Player_Controller.PoseLerpSpeed = 1;
        Do_Controller.Player_Controller.PlayerPoseTarget = PlayerPoseTarget;
        Do_Controller.Player_Controller.CameraTarget = PlayerTarget;

        CameraFOV_Cash = Do_Controller.Player_Controller.FOV_Ref;
        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.InventarController.DronFOV * 1.3f;

        Do_Controller.Player_Controller.InventarController.PlayerBusy = true;

        StartCoroutine(MetallBox_PuzzleOn_Corut());
    }

    /// <summary>
    /// At 0.4 s, ActionGO[0] appears and the hand animation starts. At 1.0 s, the condenser
    /// indicator, the prompt and ActionGO[3] appear and the rotation QTE starts.
    /// </summary>
    IEnumerator MetallBox_PuzzleOn_Corut()
    {
        yield return new WaitForSeconds(0.4f);

        ActionGO[0].SetActive(true);

        Local_HandsAnimator.SetFloat("Shitok_Condensator_Speed", 1.5f);
        Local_HandsAnimator.SetBool("Shitok_Condensator", true);

        yield return new WaitForSeconds(0.6f);

        Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_ON(0);

        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

        ActionGO[3].SetActive(true);

        // The arguments are RotationTask_Win_Score, 1 and QTE_RotationVar. GO_Message is set to
        // this object only after the QTE has started.
        Do_Controller.Player_Controller.QTERotation_On(RotationTask_Win_Score, 1, QTE_RotationVar);

        Do_Controller.Player_Controller.QTERotationComp.GO_Message = gameObject;
    }

    /// <summary>
    /// Ends the puzzle. It clears state, hides the prompt and RotBlock, stops the QTE, returns
    /// movement and camera control and sets FOV_Ref to FOV_FromMenu. It clears PlayerBusy and shows
    /// MeshContur[0] again. ActionGO[0] is hidden 0.3 s after the hand animator bool is cleared.
    /// </summary>
    public void MetallBox_PuzzleOFF()
    {
        MetallBox_Puzzle_State = false;

        Control = false;

        Exit = 0;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        Do_Controller.Player_Controller.RotBlock.SetActive(false);

        Do_Controller.Player_Controller.QTERotation_Off();

        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;

        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;

        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;

        Do_Controller.MeshContur[0].gameObject.SetActive(true);

        ActionGO[3].SetActive(false);

        Local_HandsAnimator.SetBool("Shitok_Condensator", false);

        Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_OFF();

        StartCoroutine(MetallBox_PuzzleOFF_Corut());
    }

    IEnumerator MetallBox_PuzzleOFF_Corut()
    {
        yield return new WaitForSeconds(0.3f);

        ActionGO[0].SetActive(false);
    }

    /// <summary>
    /// Runs the win at once: it ends input and sets On_State to 15, then untags the object. It also
    /// sets Open on ActionGO[1]'s Animator, plays Sound[1], hides ActionGO[2] and ActionGO[3],
    /// disables the BoxCollider and activates MetallBox_Puzzle_GOOn if it is assigned. Sound[0]
    /// plays at 0.4 s, and at 1.2 s MetallBox_PuzzleOFF returns the player's control.
    /// </summary>
    IEnumerator MetallBox_Puzzle_Win()
    {
        Control = false;

        Exit = 0;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        Do_Controller.Player_Controller.RotBlock.SetActive(false);

        On_State = 15;

        gameObject.tag = "Untagged";

        ActionGO[1].GetComponent<Animator>().SetBool("Open", true);

        Sound[1].Play();

        ActionGO[2].SetActive(false);
        ActionGO[3].SetActive(false);

        gameObject.GetComponent<BoxCollider>().enabled = false;

        if (MetallBox_Puzzle_GOOn)
        {
            MetallBox_Puzzle_GOOn.SetActive(true);
        }

        yield return new WaitForSeconds(0.4f);

        Sound[0].Play();

        yield return new WaitForSeconds(0.8f);

        MetallBox_PuzzleOFF();
    }

    /// <summary>
    /// Applies the final scene state of a win (untagged, Open set, ActionGO[2] and ActionGO[3]
    /// hidden, collider off, optional object shown). It skips the sounds, delays, On_State change
    /// and any control changes.
    /// </summary>
    public void MetallBoxPuzzle_FastWin()
    {
        gameObject.tag = "Untagged";

        ActionGO[1].GetComponent<Animator>().SetBool("Open", true);

        ActionGO[2].SetActive(false);
        ActionGO[3].SetActive(false);

        gameObject.GetComponent<BoxCollider>().enabled = false;

        if (MetallBox_Puzzle_GOOn)
        {
            MetallBox_Puzzle_GOOn.SetActive(true);
        }
    }

    /// <summary>
    /// Clears Terminal_NeedCondens and shows ActionGO[1] and ActionGO[2].
    /// </summary>
    public void Terminal_PowerOn()
    {
        Terminal_NeedCondens = false;

        ActionGO[1].SetActive(true);
        ActionGO[2].SetActive(true);
    }

    /// <summary>
    /// After LoadTerminal and 0.3 s, the shared TerminalController is filled from this item: menu,
    /// expo, utility, game and none states, the expo name and photo, category, id and references.
    /// TerminalOn is then called on it, so the same controller is configured afresh for each
    /// opening.
    /// </summary>
    IEnumerator TerminalScreenOn(int ID)
    {
        Do_Controller.Player_Controller.InventarController.LoadTerminal();

        yield return new WaitForSeconds(0.3f);

        Do_Controller.Player_Controller.InventarController.TerminalController.MainMenu_State = MainMenu_State;
        Do_Controller.Player_Controller.InventarController.TerminalController.Expo_State = Expo_State;
        Do_Controller.Player_Controller.InventarController.TerminalController.Util_State = Util_State;
        Do_Controller.Player_Controller.InventarController.TerminalController.Game_State = Game_State;
        Do_Controller.Player_Controller.InventarController.TerminalController.None_State = None_State;
        Do_Controller.Player_Controller.InventarController.TerminalController.ExpoItemName = ExpoItemName;
        Do_Controller.Player_Controller.InventarController.TerminalController.ExpoItem_Photo = ExpoItem_Photo;

        if(Terminal_Broken) Do_Controller.Player_Controller.InventarController.TerminalController.Terminal_Broken = true;

        Do_Controller.Player_Controller.InventarController.TerminalController.Terminal_Category = Terminal_Category;
        Do_Controller.Player_Controller.InventarController.TerminalController.TerminalID = TerminalID;
        Do_Controller.Player_Controller.InventarController.TerminalController.KeyManager = Do_Controller.Player_Controller.KeyManager;
        Do_Controller.Player_Controller.InventarController.TerminalController.Player_Controller = Do_Controller.Player_Controller;
        Do_Controller.Player_Controller.InventarController.TerminalController.Take_Item = gameObject.GetComponent<TakeItem>();
        Do_Controller.Player_Controller.InventarController.TerminalController.TerminalOn();

        // When MainMenu_State[2] is true, both mini-game prefabs are created at (-5000, 5000,
        // 5000) and deactivated at once. Each is then wired to the terminal controller with
        // KeyManager and the cut-scene controller; the first also gets this item and its two saved
        // scores.
        if(MainMenu_State[2])
        {
            KrestikNolik_GO = Instantiate(KrestikNolik_Prefab, new Vector3(-5000, 5000, 5000), Quaternion.identity);
            KrestikNolik_GO.SetActive(false);
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().Take_Item = gameObject.GetComponent<TakeItem>();
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScorePlayer = KrestNul_Score_Player;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().ScoreComputer = KrestNul_Score_Computer;
            Do_Controller.Player_Controller.InventarController.TerminalController.KrestikNolik_GO = KrestikNolik_GO;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().KeyManager = KeyManager;
            KrestikNolik_GO.GetComponent<Krestik_Nolik_New>().CutScene_ContComp = Do_Controller.Player_Controller.CutSceneController;
            Do_Controller.Player_Controller.InventarController.TerminalController.KrestikNolik_Set();
        }

        if (MainMenu_State[2])
        {
            Game_Pepelac_GO = Instantiate(Game_Pepelac_Prefab, new Vector3(-5000, 5000, 5000), Quaternion.identity);
            Game_Pepelac_GO.SetActive(false);
            Do_Controller.Player_Controller.InventarController.TerminalController.Game_Pepelac_GO = Game_Pepelac_GO;
            Game_Pepelac_GO.GetComponent<Game_Pepelac>().KeyManager = KeyManager;
            Game_Pepelac_GO.GetComponent<Game_Pepelac>().CutScene_ContComp = Do_Controller.Player_Controller.CutSceneController;
            Do_Controller.Player_Controller.InventarController.TerminalController.Pepelac_Set();
        }

        // An ID of 0 adds ActionGO[0] and the hand animation now and the condenser indicator after
        // the next wait; other IDs skip all three.
        if(ID == 0)
        {
            ActionGO[0].SetActive(true);

            Local_HandsAnimator.SetFloat("Shitok_Condensator_Speed", 1.5f);
            Local_HandsAnimator.SetBool("Shitok_Condensator", true);
        }

        yield return new WaitForSeconds(0.4f);

        // About 0.7 s after TerminalOn, the screen, glitch effect and prompt appear.
        TerminalScreen.SetActive(true);

        if (ID == 0) Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_ON(0);

        Do_Controller.Player_Controller.InventarController.Terminal_ScreenGlitch();

        Do_Controller.Player_Controller.E_Button_Block.SetActive(true);

        // The individual subtitle plays at most once per item, because Subtitles_Individ is set to
        // -1 afterwards. It also needs a CutSceneController to be present.
        if(Subtitles_Individ >= 0 && Do_Controller.Player_Controller.CutSceneController)
        {
            Do_Controller.Player_Controller.CutSceneController.Partner_Timer_Text(Subtitles_Individ, Subtitles_IndividTimer);
            Subtitles_Individ = -1;
        }
    }

    /// <summary>
    /// Reverses TerminalOn: it restores movement and camera control, sets FOV_Ref to FOV_FromMenu,
    /// clears PlayerBusy and the blur and tells TerminalController to shut down. It hides the
    /// screen, shows MeshContur[0] and stops the hand animation. ActionGO[0] and TerminalGO are
    /// hidden 0.3 s later. The blue-screen coroutine also calls this method.
    /// </summary>
    public void TerminalOFF()
    {
        Control = false;

        Exit = 0;

        Do_Controller.Player_Controller.E_Button_Block.SetActive(false);

        Do_Controller.Player_Controller.controller.enabled = true;
        Do_Controller.Player_Controller.CameraControl = true;
        Do_Controller.Player_Controller.PlayerPoseControl = true;

        Do_Controller.Player_Controller.FOV_Ref = Do_Controller.Player_Controller.FOV_FromMenu;

        Do_Controller.Player_Controller.InventarController.PlayerBusy = false;
        Do_Controller.Player_Controller.InventarController.BlurScreen.SetActive(false);

        Do_Controller.Player_Controller.InventarController.TerminalController.TerminalOff();

        TerminalScreen.SetActive(false);

        Do_Controller.MeshContur[0].gameObject.SetActive(true);

        Local_HandsAnimator.SetBool("Shitok_Condensator", false);

        StartCoroutine(TerminalScreenOff());

        Do_Controller.Player_Controller.InventarController.Condens_Power_Indikator_OFF();
    }

    /// <summary>
    /// Hides the screen and any mini-game instances without ending the interaction. The checks
    /// cover terminals where MainMenu_State[2] never created them.
    /// </summary>
    public void Terminal_PowerOff()
    {
        TerminalScreen.SetActive(false);

        if(KrestikNolik_GO)
        {
            KrestikNolik_GO.SetActive(false);
        }

        if (Game_Pepelac_GO)
        {
            Game_Pepelac_GO.SetActive(false);
        }
    }

    IEnumerator TerminalScreenOff()
    {
        yield return new WaitForSeconds(0.3f);

        ActionGO[0].SetActive(false);

        Do_Controller.Player_Controller.InventarController.TerminalGO.SetActive(false);
    }

    public void Dorveno_EWM_Default()
    {
        // Index 0 is the default look; 1 and 2 are shown by Dorveno_EWM_FirstCut; 3 is hidden in
        // both.
        Dorveno_EWM_GO[0].SetActive(true);
        Dorveno_EWM_GO[1].SetActive(false);
        Dorveno_EWM_GO[2].SetActive(false);
        Dorveno_EWM_GO[3].SetActive(false);
    }

    public void Dorveno_EWM_FirstCut()
    {
        Dorveno_EWM_GO[0].SetActive(false);
        Dorveno_EWM_GO[1].SetActive(true);
        Dorveno_EWM_GO[2].SetActive(true);
        Dorveno_EWM_GO[3].SetActive(false);
    }

    /// <summary>
    /// Only the two flags change; the Dorveno_EWM_GO objects are left as they are.
    /// </summary>
    public void Dorveno_EWM_Done()
    {
        EWM_FirstCut = false;
        EWM_BaseState = true;
    }

    public void Dorveno_EWM_SetLang()
    {
        // Entries 37 to 39 of Subtitles_EWM go to the text meshes at indices 4 to 6, so
        // Dorveno_EWM_GO needs at least seven elements.
        Dorveno_EWM_GO[4].GetComponent<TextMesh>().text = SubtitlesInterface.Subtitles_EWM[37];
        Dorveno_EWM_GO[5].GetComponent<TextMesh>().text = SubtitlesInterface.Subtitles_EWM[38];
        Dorveno_EWM_GO[6].GetComponent<TextMesh>().text = SubtitlesInterface.Subtitles_EWM[39];
    }
}
