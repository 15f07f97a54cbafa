/*
 * Drives the player's presentation layer: screen effects, the item pickup popup, the ammo counter,
 * flashlight poses, audio low-pass sweeps, the damage overlay and fall readouts. Most methods are
 * thin switches over serialized components, and timed sequences run as coroutines paced by shared
 * wait objects. IconItem_Patron leaves a bullet count and flag in fields, and IconItem_On displays
 * and then clears them. Each sweep coroutine holds AudioLowPass_Mode true while it runs, which
 * makes InventarLowPass and InventarLowPass_Off skip their cutoff writes. The flashlight pose
 * methods either snap the values at once or start lerp coroutines toward the same light settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Waits wfs_1 and shows the guide hint. After wfs_01 it fills in the button prompt. Null and
    /// death are checked again after each wait because either can change while the coroutine is
    /// suspended. The two GamepadID branches exclude each other, so exactly one prompt style is
    /// set: a sprite for a gamepad, or text for the keyboard.
    /// </summary>
    IEnumerator CarTransmission_Gide_Corut()
    {
        yield return wfs_1;
        if (CutSceneController != null && !DamageController.Dead)
        {
            CutSceneController.ButtonGide = true;
            CutSceneController.Dorveno_Mind_Uni(12, 0);
        }

        yield return wfs_01;
        if (CutSceneController != null && !DamageController.Dead)
        {
            if (KeyManager.GamepadID != 0)
            {
                SubTextController.Dorveno_Mind_Button.sprite = Player_Controller.Buttons_Controller.ButtonImageFin[7];
                SubTextController.Dorveno_Mind_Button.enabled = true;
                SubTextController.Dorveno_Mind_Button_Text.enabled = false;
            }

            if (KeyManager.GamepadID == 0)
            {
                // When the minus key is Alpha1 the prompt reads "<plus key name>,1" with a literal
                // 1; any other key gives "<plus key name>,<minus key name>".
                if (KeyManager.Trans_Minus_Key.ToString() == "Alpha1")
                {
                    CutSceneController.Invent_Button_Text_Str = KeyManager.GetKeyName(KeyManager.Trans_Plus_Key.ToString(), 0) + ",1";
                }
                else
                {
                    CutSceneController.Invent_Button_Text_Str = KeyManager.GetKeyName(KeyManager.Trans_Plus_Key.ToString(), 0) + "," + KeyManager.GetKeyName(KeyManager.Trans_Minus_Key.ToString(), 0);
                }

                SubTextController.Dorveno_Mind_Button_Text.text = CutSceneController.Invent_Button_Text_Str;
                SubTextController.Dorveno_Mind_Button_Text.enabled = true;
                SubTextController.Dorveno_Mind_Button.enabled = false;
            }
        }
    }

    public void ScatteringFog_On()
    {
        ScatteringFog.enabled = true;
        ScatteringFogBlur.enabled = true;
    }

    public void ScatteringFog_Off()
    {
        ScatteringFog.enabled = false;
        ScatteringFogBlur.enabled = false;
    }

    /// <summary>
    /// Volume 0 picks a random level from 0.1 to 0.3 and Volume 1 plays at full level. Any other
    /// value keeps the volume from the previous play. The integer Random.Range excludes its upper
    /// bound, so clip IDs run from 0 to 3 and SoundGlitch needs at least four clips. Pitch varies
    /// between 0.9 and 1.3 on each play.
    /// </summary>
    public void Pixelation_Glitch_Sound(int Volume)
    {
        if (Glitch_Sound_Can)
        {
            if (Volume == 0)
            {
                SoundAct_Universal.volume = Random.Range(0.1f, 0.3f);
            }

            if (Volume == 1)
            {
                SoundAct_Universal.volume = 1f;
            }

            SoundGlitch_ID = Random.Range(0, 4);
            SoundAct_Universal.clip = SoundGlitch[SoundGlitch_ID];
            SoundAct_Universal.pitch = Random.Range(0.9f, 1.3f);
            SoundAct_Universal.Play();
        }
    }

    /// <summary>
    /// SendMessage calls the named method on every component of the fog object; only the main fog
    /// gets the tower call, not the blur.
    /// </summary>
    public void ScatteringFog_Tower()
    {
        ScatteringFog.gameObject.SendMessage("Fog_Tower");
    }

    public void ScatteringFog_Cascade()
    {
        // Cascade and FadeOff are sent to both the fog and its blur so the two stay in matching
        // states.
        ScatteringFog.gameObject.SendMessage("ScatteringFog_Cascade");
        ScatteringFogBlur.gameObject.SendMessage("ScatteringFog_Cascade");
    }

    public void ScatteringFog_River()
    {
        ScatteringFog.gameObject.SendMessage("ScatteringFog_River");
    }

    public void BlurFogFadeOff()
    {
        ScatteringFog.gameObject.SendMessage("FadeOff");
        ScatteringFogBlur.gameObject.SendMessage("FadeOff");
    }

    /// <summary>
    /// Intensity is stored even when the effect is switched off. For example, 0.005 disables the
    /// component and 0.02 enables it.
    /// </summary>
    public void BrokenGlass_on_Max(float _level)
    {
        BrokenGlass.Intense = _level;
        if (_level <= 0.01f)
        {
            BrokenGlass.enabled = false;
            return;
        }

        BrokenGlass.enabled = true;
    }

    public void KashelAct(int _Variant)
    {
        Player_SoundController.KashelAct(_Variant);
    }

    public void FrostSignal()
    {
        Player_SoundController.FrostSignal();
    }

    public void HungrySignal()
    {
        Player_SoundController.HungrySignal();
    }

    public void PlayerTrailOn()
    {
        PlayerTrail.enabled = true;
    }

    public void PlayerTrailOff()
    {
        PlayerTrail.enabled = false;
    }

    public void PlayerTrailClear()
    {
        PlayerTrail.Clear();
    }

    /// <summary>
    /// Emitting controls whether new trail points are added; points already laid down stay visible
    /// and fade, unlike PlayerTrailOff, which stops rendering.
    /// </summary>
    public void PlayerTrail_Draw()
    {
        if (!PlayerTrail.emitting)
        {
            PlayerTrail.emitting = true;
        }
    }

    public void PlayerTrail_Off()
    {
        if (PlayerTrail.emitting)
        {
            PlayerTrail.emitting = false;
        }
    }

    public void ConturMaterial_NoiseOff()
    {
        ConturMaterial.SetFloat("_NoiseLevel", 0f);
    }

    public void BloodDecalSet()
    {
        // Setting the parent to null keeps the decal's world position, so it stays where it was
        // placed while the player moves on.
        BloodDecal.GetComponent<Transform>().parent = null;
        BloodDecal.SetActive(true);
    }

    public void Glitch_Effect_Part_Play()
    {
        Glitch_Effect_Part.Play();
    }

    // BODY _________________________
    public void PlayerCamera_Root_Up()
    {
        // Each call moves the camera root by unscaledDeltaTime times 0.1, so calling it every
        // frame raises it 0.1 units per second even when timeScale is 0. It stops once y passes
        // 0.1, and can overshoot by up to one step. At 60 fps each step is about 0.0017.
        PlayerCamera_RootCash = PlayerCamera_Root.localPosition;
        if (PlayerCamera_RootCash.y <= 0.1f)
        {
            PlayerCamera_RootCash.y += Time.unscaledDeltaTime * 0.1f;
        }

        PlayerCamera_Root.localPosition = PlayerCamera_RootCash;
    }

    public void PlayerCamera_Root_Down()
    {
        // Mirrors the raise: lowers by the same rate per call until y drops below -0.2.
        PlayerCamera_RootCash = PlayerCamera_Root.localPosition;
        if (PlayerCamera_RootCash.y >= -0.2f)
        {
            PlayerCamera_RootCash.y -= Time.unscaledDeltaTime * 0.1f;
        }

        PlayerCamera_Root.localPosition = PlayerCamera_RootCash;
    }

    public void PlayerCamera_Root_Def()
    {
        PlayerCamera_RootCash = new Vector3(0f, 0f, 0f);
        PlayerCamera_Root.localPosition = PlayerCamera_RootCash;
    }

    /// <summary>
    /// The attribute adds this copy of DolayerMask into DolayerMask_Reserve to the component's
    /// context menu in the Unity editor.
    /// </summary>
    [ContextMenu("_DolayerMask_Reserve")]
    void DolayerMask_Reserve_Set()
    {
        DolayerMask_Reserve = DolayerMask;
    }

    public void VignetScreenOn()
    {
        VignetScreen.SetActive(true);
        VignetScreenAnim.SetBool("VignetOn", true);
    }

    public void VignetScreenOff()
    {
        // The animator bool is cleared first so its off transition can play; the object is
        // deactivated only after the wfs_1 wait.
        VignetScreenAnim.SetBool("VignetOn", false);
        StartCoroutine(VignetScreenOff_Corut());
    }

    IEnumerator VignetScreenOff_Corut()
    {
        yield return wfs_1;
        VignetScreen.SetActive(false);
    }

    public void InventarDorvenoOff()
    {
        if (InventarController.InventarOn)
        {
            InventarController.Invent_Off_Func();
            InventarController.Inventar_GO_Off();
            InventarController.CameraInventar[0].enabled = false;
        }
    }

    /// <summary>
    /// The count and flag are consumed and reset by IconItem_On. If IconItem_On's player check
    /// fails, they stay set and show with the next popup that passes.
    /// </summary>
    public void IconItem_Patron(int _Category, int _ItemID_Image, int _ItemID_Text, int _Patron)
    {
        ShowPatron_Int = _Patron;
        ShowPatronText = true;
        IconItem_On(_Category, _ItemID_Image, _ItemID_Text);
    }

    // ПОКАЗЫАЕМ ITEM ____________________________________________
    public void IconItem_On(int _Category, int _ItemID_Image, int _ItemID_Text)
    {
        // The popup appears only when Player_ID and Kurtka_Kofta_ID are both 0. Categories 0, 1
        // and 2 choose the sprite source. Any other category keeps the previous text and sprite
        // but still shows the popup.
        if (Player_ID == 0 && Kurtka_Kofta_ID == 0)
        {
            IconItem_BulletText.gameObject.SetActive(false);
            if (_Category == 0)
            {
                IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[_ItemID_Text];
                IconItem_Image.sprite = InventarController.RightInventar[_ItemID_Image].GetComponent<SpriteRenderer>().sprite;
                // Only category 0 sets the scale. After image 16, whose negative x mirrors it, a
                // later category 1 or 2 icon keeps the mirrored scale.
                IconItem_Image.gameObject.GetComponent<Transform>().localScale = new Vector3(0.26f, 0.26f, 0.26f);
                if (_ItemID_Image == 16)
                {
                    IconItem_Image.gameObject.GetComponent<Transform>().localScale = new Vector3(-0.26f, 0.26f, 0.26f);
                }
            }

            if (_Category == 1)
            {
                IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[_ItemID_Text];
                IconItem_Image.sprite = InventarController.RightInventarQuest[_ItemID_Image].GetComponent<SpriteRenderer>().sprite;
            }

            if (_Category == 2)
            {
                IconItem_Image.sprite = InventarController.OtherItem_Icon[_ItemID_Image].sprite;
                IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[_ItemID_Text];
            }

            if (ShowPatronText)
            {
                IconItem_BulletText.gameObject.SetActive(true);
                IconItem_BulletText.text = " + " + ShowPatron_Int;
            }

            StartCoroutine(IconItem_DelayShow());
            // The bullet fields are cleared after each shown popup, so a plain IconItem_On call
            // never shows a stale count.
            ShowPatron_Int = 0;
            ShowPatronText = false;
        }
    }

    IEnumerator IconItem_DelayShow()
    {
        // Hiding and then reshowing after wfs_01 makes the popup go through a disable and enable
        // cycle even when it is already showing, so anything that runs on activation starts again.
        IconItem.SetActive(false);
        yield return wfs_01;
        IconItem.SetActive(true);
    }

    public void IconItem_On_Var(int _Category, int _ItemID_Image, int _ItemID_Text, int _Var)
    {
        if (Player_ID == 0 && Kurtka_Kofta_ID == 0)
        {
            IconItem_BulletText.gameObject.SetActive(false);
            IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[_ItemID_Text];
            // _Var 0 or 1 picks the sprite list; any other value updates the text but leaves the
            // old sprite.
            if (_Var == 0)
            {
                IconItem_Image.sprite = InventarController.Items_Quest_1Var_Sprite[_ItemID_Image];
            }

            if (_Var == 1)
            {
                IconItem_Image.sprite = InventarController.Items_Quest_2Var_Sprite[_ItemID_Image];
            }

            StartCoroutine(IconItem_DelayShow());
        }
    }

    public void IconItem_On_AudioUsil()
    {
        IconItem_BulletText.gameObject.SetActive(false);
        IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[81];
        IconItem_Image.sprite = InventarController.Items_Quest_2Var_Sprite[9];
        StartCoroutine(IconItem_DelayShow());
    }

    public void IconNoMesto()
    {
        // The popup is skipped when the no-space sprite is already showing and active, so repeated
        // calls do not restart it. activeInHierarchy is also false while the parent IconItem is
        // hidden, and in that case the popup is shown again.
        if (IconItem_Image.sprite != InventarController.IconNoMesto_Sprite || !IconItem_Image.gameObject.activeInHierarchy)
        {
            IconItem_BulletText.gameObject.SetActive(false);
            IconItem_Text.text = "";
            IconItem_Image.sprite = InventarController.IconNoMesto_Sprite;
            StartCoroutine(IconItem_DelayShow());
        }
    }

    public void Icon_GAZ()
    {
        IconItem_BulletText.gameObject.SetActive(false);
        IconItem_Text.text = SubtitlesInterface.Subtitles_Inventar_Item_Settings[73];
        IconItem_Image.sprite = InventarController.Icon_GAZ;
        StartCoroutine(IconItem_DelayShow());
    }

    // BULLET ОБСЕРВЕР _______________________
    public void Bullet_GUI_On()
    {
        // Only with HudID 1 and a hidden counter: the counts are refreshed first, then the text is
        // written, then the counter is shown, so it never appears with old numbers.
        if (Menu_Script.HudID == 1 & !Bullet_GUI_GO.activeSelf)
        {
            InventarController.GunBulletsTextUpdate();
            Bullet_GUI_Set();
            Bullet_GUI_GO.SetActive(true);
        }
    }

    public void Bullet_GUI_Off()
    {
        if (Bullet_GUI_GO.activeSelf)
        {
            Bullet_GUI_GO.SetActive(false);
        }
    }

    // ДЕЛАЕМ ФОНАРЬ СУЖАЮЩИЙСЯ ________________________
    public void Phonar_Book_Pose(bool Fast)
    {
        // The fast path snaps x to 0.15 with range 5 and angle 80. The slow path lerps x to 0.2
        // and the light to the same range and angle over 0.3. The two paths therefore end at
        // different x values.
        if (Fast)
        {
            InventarController.PhonarLight.range = 5f;
            InventarController.PhonarLight.spotAngle = 80f;
            FlexPhonarCash = FlexPhonar.localPosition;
            FlexPhonarCash.x = 0.15f;
            FlexPhonar.localPosition = FlexPhonarCash;
        }

        FlexPhonarOffset = -0.3f;
        if (!Fast)
        {
            StartCoroutine(MovePhonarX(FlexPhonar, FlexPhonar.localPosition.x, 0.2f, 0.3f));
            StartCoroutine(ChangeLight(0.3f, 5f, 80f));
        }
    }

    public void Phonar_Def_Pose(bool Fast)
    {
        if (Fast)
        {
            InventarController.PhonarLight.range = 12f;
            InventarController.PhonarLight.spotAngle = 62f;
            FlexPhonarCash = FlexPhonar.localPosition;
            FlexPhonarCash.x = 0.05f;
            FlexPhonar.localPosition = FlexPhonarCash;
        }

        // The default pose is 0.05 on both paths, with range 12 and angle 62. The offset field is
        // set whichever path runs.
        FlexPhonarOffset = 0f;
        if (!Fast)
        {
            StartCoroutine(MovePhonarX(FlexPhonar, FlexPhonar.localPosition.x, 0.05f, 0.3f));
            StartCoroutine(ChangeLight(0.3f, 12f, 62f));
        }
    }

    IEnumerator PhonarOffset_1()
    {
        // A stepped version of the move to the book or drone x: 0.1, then 0.15, then 0.2, with a
        // wfs_005 wait between steps. PhonarOffset_2 steps back down to 0.05.
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.1f;
        FlexPhonar.localPosition = FlexPhonarCash;
        yield return wfs_005;
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.15f;
        FlexPhonar.localPosition = FlexPhonarCash;
        yield return wfs_005;
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.2f;
        FlexPhonar.localPosition = FlexPhonarCash;
    }

    public void Phonar_Pose_Dron()
    {
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.2f;
        FlexPhonar.localPosition = FlexPhonarCash;
    }

    public void Phonar_Pose_Def()
    {
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.05f;
        FlexPhonar.localPosition = FlexPhonarCash;
    }

    /// <summary>
    /// y and z are captured once at the start, so only x changes, and any y or z change made during
    /// the move is overwritten each frame. t advances by the scaled Time.deltaTime, so the move
    /// stalls while timeScale is 0. Example: from 0.05 to 0.2 over 0.3 gives x = 0.125 at t = 0.15.
    /// </summary>
    IEnumerator MovePhonarX(Transform flexPhonar, float fromX, float toX, float duration)
    {
        Vector3 startPos = flexPhonar.localPosition;
        startPos.x = fromX;

        Vector3 targetPos = flexPhonar.localPosition;
        targetPos.x = toX;

        for (float t = 0f; t < duration; t += Time.deltaTime)
        {
            float normalizedTime = t / duration;
            flexPhonar.localPosition = Vector3.Lerp(startPos, targetPos, normalizedTime);
            yield return null;
        }

        // The loop ends with normalizedTime below 1, so the final assignment lands exactly on the
        // target. A duration of 0 skips the loop and snaps straight there.
        flexPhonar.localPosition = targetPos;
    }

    IEnumerator PhonarOffset_2()
    {
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.15f;
        FlexPhonar.localPosition = FlexPhonarCash;
        yield return wfs_005;
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.1f;
        FlexPhonar.localPosition = FlexPhonarCash;
        yield return wfs_005;
        FlexPhonarCash = FlexPhonar.localPosition;
        FlexPhonarCash.x = 0.05f;
        FlexPhonar.localPosition = FlexPhonarCash;
    }

    /// <summary>
    /// Follows the same timing pattern as MovePhonarX for the range and the angle together.
    /// Example: a book pose from range 12 and angle 62 reaches range 8.5 and angle 71 at t = 0.15
    /// of 0.3.
    /// </summary>
    IEnumerator ChangeLight(float duration, float target_Range, float target_Angle)
    {
        float startRange = InventarController.PhonarLight.range;
        float startAngle = InventarController.PhonarLight.spotAngle;
        float targetRange = target_Range;
        float targetAngle = target_Angle;

        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            float normalizedTime = t / duration;
            InventarController.PhonarLight.range = Mathf.Lerp(startRange, targetRange, normalizedTime);
            InventarController.PhonarLight.spotAngle = Mathf.Lerp(startAngle, targetAngle, normalizedTime);
            yield return null;
        }

        InventarController.PhonarLight.range = targetRange;
        InventarController.PhonarLight.spotAngle = targetAngle;
    }

    public void Bullet_GUI_Set()
    {
        // Text is "loaded/total". If both weapon states are true the Uzi line wins, and with
        // neither the previous text stays.
        if (InventarController.GunState)
        {
            Bullet_GUI.text = InventarController.GunBullets + "/" + InventarController.GunBulletsAll;
        }

        if (InventarController.UziState)
        {
            Bullet_GUI.text = InventarController.UziBullets + "/" + InventarController.UziBulletsAll;
        }
    }

    public void ResetAttackState()
    {
        HandsAnimator.SetBool("ToolAttackState1", false);
        HandsAnimator.SetBool("ToolAttackState2", false);
        HandsAnimator.SetBool("ToolAttackState3", false);
        HandsAnimator.SetBool("ToolAttackState_Hard", false);
    }

    public void ZahvatStartFunc()
    {
        // The flag is set and the controller cleared before any book, photo or film view and any
        // open safe is closed. Unlike the book branch, the safe branch first checks that the book
        // component exists.
        ZahvatStart = true;
        DoControllerGO_Cleeeeeeeeeear();
        if (InventarController.BookState)
        {
            if (TakeItem_BookComponent.Book)
            {
                TakeItem_BookComponent.BookOFF();
            }

            if (TakeItem_BookComponent.Photo)
            {
                TakeItem_BookComponent.PhotoOFF();
            }

            if (TakeItem_BookComponent.Game35MM)
            {
                TakeItem_BookComponent.Game35MMOFF();
            }
        }

        if (TakeItem_BookComponent && TakeItem_BookComponent.Safe_State)
        {
            TakeItem_BookComponent.Safe_OFF_FromZahvat();
        }

        ResetAttackState();
        // Records the held item as 1 for a tool, 2 for a gun or 3 for an Uzi, with later checks
        // overriding earlier ones. With none held, the previous value stays.
        if (InventarController.ToolState)
        {
            Zahvat_ItemCash = 1;
        }

        if (InventarController.GunState)
        {
            Zahvat_ItemCash = 2;
        }

        if (InventarController.UziState)
        {
            Zahvat_ItemCash = 3;
        }
    }

    public void PhotomodeWarning_On()
    {
        // Turning the warning off and on again restarts it when it is already visible.
        PhotomodeWarning.gameObject.SetActive(false);
        PhotomodeWarning.gameObject.SetActive(true);
    }

    public void IconItem_Off()
    {
        IconItem.SetActive(false);
    }

    public void SoundAction_Mute()
    {
        // Muting silences both sources without stopping them, so playback keeps its position.
        Player_SoundController.ActionBase.mute = true;
        Player_SoundController.Walk_Loop.mute = true;
    }

    public void WaterDeadSound()
    {
        Player_SoundController.WaterDeadSound();
    }

    public void ChangePosteffectAnimatorForVHS(GameObject NewCamera)
    {
        // Passes the new camera object to the VHS effect by SendMessage.
        VHS_Effect_New.SendMessage("ChangePosteffectAnimatorForVHS", NewCamera);
    }

    public void DamageScreen_Set()
    {
        // Heal of 20 or more hides the overlay. Heal of 19 or less sets level 0.5, raised to 0.6
        // for 12 to 15, 0.7 for 8 to 12 and 0.8 for 8 or less. At a shared edge the later check
        // wins: 12 gives 0.7 and 8 gives 0.8. Example: Heal 10 gives 0.7. A Heal between 19 and
        // 20, such as 19.5, leaves the overlay as it was.
        if (Player_ID == 0 && Kurtka_Kofta_ID == 0)
        {
            if (InventarController.Heal >= 20f)
            {
                DamageScreen.SetActive(false);
            }

            if (InventarController.Heal <= 19f)
            {
                DamageScreenMaterial.SetFloat("_Level", 0.5f);
                if (InventarController.Heal <= 15f & InventarController.Heal >= 12f)
                {
                    DamageScreenMaterial.SetFloat("_Level", 0.6f);
                }

                if (InventarController.Heal <= 12f & InventarController.Heal >= 8f)
                {
                    DamageScreenMaterial.SetFloat("_Level", 0.7f);
                }

                if (InventarController.Heal <= 8f)
                {
                    DamageScreenMaterial.SetFloat("_Level", 0.8f);
                }

                DamageScreen.SetActive(true);
            }
        }

        // With the other jacket the overlay is always hidden. Other Player_ID values change
        // nothing.
        if (Player_ID == 0 && Kurtka_Kofta_ID == 1)
        {
            DamageScreen.SetActive(false);
        }
    }

    public void BlurFogOff()
    {
        ScatteringFog_Off();
    }

    public void FOV_FastSet(float _FOV)
    {
        PlayerCamera.fieldOfView = _FOV;
    }

    public void FixedDeltaTime_InBoat()
    {
    }

    public void FixedDeltaTime_Def()
    {
    }

    public void InventarLowPass()
    {
        // Skipped while a sweep coroutine holds AudioLowPass_Mode. Otherwise it cuts straight to
        // 500 Hz, and the inequality test avoids rewriting the same cutoff.
        if (!AudioLowPass_Mode & Audio_Listener_LowPass.cutoffFrequency != 500f)
        {
            Audio_Listener_LowPass.cutoffFrequency = 500f;
        }
    }

    IEnumerator InventarLowPass_Corut()
    {
        yield return wfs_008;
        Audio_Listener_LowPass.cutoffFrequency = 10000f;
        yield return wfs_008;
        Audio_Listener_LowPass.cutoffFrequency = 5000f;
        yield return wfs_008;
        Audio_Listener_LowPass.cutoffFrequency = 1000f;
        yield return wfs_008;
        Audio_Listener_LowPass.cutoffFrequency = 500f;
    }

    public void InventarLowPass_Off()
    {
        // Restores the 22000 Hz cutoff under the same mode guard.
        if (!AudioLowPass_Mode & Audio_Listener_LowPass.cutoffFrequency != 22000f)
        {
            Audio_Listener_LowPass.cutoffFrequency = 22000f;
        }
    }

    public void AudioListener_LowPassStart()
    {
        StartCoroutine(AudioListener_LowPassStart_Cor());
    }

    IEnumerator AudioListener_LowPassStart_Cor()
    {
        // Opens the filter in steps from 100 Hz to 22000 Hz. The mode flag stays set throughout so
        // inventory calls cannot interrupt the sweep, and it is cleared at the end.
        AudioLowPass_Mode = true;
        Audio_Listener_LowPass.cutoffFrequency = 100f;
        yield return wfs_03;
        Audio_Listener_LowPass.cutoffFrequency = 500f;
        yield return wfs_03;
        Audio_Listener_LowPass.cutoffFrequency = 1000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 3000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 6000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 22000f;
        AudioLowPass_Mode = false;
    }

    public void AudioListener_LowPass_On()
    {
        StartCoroutine(AudioListener_LowPass_On_Cor());
    }

    IEnumerator AudioListener_LowPass_On_Cor()
    {
        // Closes the filter from 6000 Hz down to 100 Hz over four wfs_01 steps, then releases the
        // mode flag with 100 Hz still in place.
        AudioLowPass_Mode = true;
        Audio_Listener_LowPass.cutoffFrequency = 6000f;
        yield return wfs_01;
        Audio_Listener_LowPass.cutoffFrequency = 3000f;
        yield return wfs_01;
        Audio_Listener_LowPass.cutoffFrequency = 1000f;
        yield return wfs_01;
        Audio_Listener_LowPass.cutoffFrequency = 500f;
        yield return wfs_01;
        Audio_Listener_LowPass.cutoffFrequency = 100f;
        AudioLowPass_Mode = false;
    }

    public void AudioListener_LowPass_Dead()
    {
        StartCoroutine(AudioListener_LowPass_Dead_Cor());
    }

    IEnumerator AudioListener_LowPass_Dead_Cor()
    {
        // After a wfs_03 delay it steps down to 1000 Hz and leaves AudioLowPass_Mode true, so
        // later InventarLowPass and InventarLowPass_Off calls write nothing.
        AudioLowPass_Mode = true;
        yield return wfs_03;
        Audio_Listener_LowPass.cutoffFrequency = 6000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 4000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 3000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 2000f;
        yield return wfs_02;
        Audio_Listener_LowPass.cutoffFrequency = 1000f;
    }

    public void Mouse_L_Or_R_On(int _L_R)
    {
        // Values other than 0 and 1 activate the hint with whatever sprite it already had.
        Mouse_L_Or_R.SetActive(true);

        //Left
        if (_L_R == 0)
        {
            Mouse_L_Or_R.GetComponent<Image>().sprite = Mouse_LR_L;
        }

        //Right
        if (_L_R == 1)
        {
            Mouse_L_Or_R.GetComponent<Image>().sprite = Mouse_LR_R;
        }
    }

    public void Bonus_Anim_Play()
    {
        // Joins two menu strings with " - " before showing the bonus banner.
        Bonus_Anim_Text.text = SubtitlesInterface.MenuAnyKeys[47] + " - " + SubtitlesInterface.MenuAnyKeys[48];
        Bonus_Anim.SetActive(true);
    }

    public void AlternativeFinal()
    {
        Bonus_Anim_Text.text = SubtitlesInterface.MenuAnyKeys[46];
        Bonus_Anim.SetActive(true);
    }

    public void MagnitolaPausaWalk()
    {
        StartCoroutine(MagnitolaPausaWalk_Corut());
    }

    IEnumerator MagnitolaPausaWalk_Corut()
    {
        // The speed is set before the wait and nothing follows it, so the walk speed stays at 0.5
        // until other code changes it.
        Walk_Speed_Base = 0.5f;
        yield return wfs_2;
    }

    public void PlayerTrail_LongTime(float _TimeLevel)
    {
        // The trail time is multiplied, not set, so repeated calls compound: two calls with 2 give
        // four times the time, and 0 reduces it to nothing.
        PlayerTrail.time *= _TimeLevel;
    }

    public void RestartButtonSet()
    {
        // The keyboard shows the Enter key's name as text, and a gamepad shows button sprite 14
        // instead; exactly one of the two is active.
        if (KeyManager.GamepadID == 0)
        {
            Restart_Button_Text.gameObject.SetActive(true);
            Restart_Button_Image.gameObject.SetActive(false);
            Restart_Button_Text.text = KeyManager.GetKeyName(KeyManager.EnterKey.ToString(), 0);
        }

        if (KeyManager.GamepadID != 0)
        {
            Restart_Button_Text.gameObject.SetActive(false);
            Restart_Button_Image.gameObject.SetActive(true);
            Restart_Button_Image.sprite = Buttons_Controller.ButtonImageFin[14];
        }
    }

    // ПАДЕНИЕ
    public void PlayerSpeedFall_Dead()
    {
        // Sets a downward speed of -20 with fly time 2. FallPower_Marker shows this fly time in
        // red, since it is at or above 0.3.
        Speed_ForJump = -20f;
        FlyTime = 2f;
        Speed_ForJump_First = -20f;
    }

    public void PlayerSpeedFall_Null()
    {
        Speed_ForJump = 0f;
        FlyTime = 0f;
        Speed_ForJump_First = 0f;
    }

    public void FallPower_Marker_Set()
    {
        // Builds a three-line readout with one decimal, for example "Grounded - False", "Fly_Time
        // - 0.4", "Vert Speed - -5.2". That example shows red, because 0.4 is at least 0.3.
        FallPower_Marker.text =
        "Grounded - " + controller.isGrounded.ToString() + "\n" +
        "Fly_Time - " + FlyTime.ToString("F1") + "\n" +
        "Vert Speed - " + Speed_ForJump.ToString("F1");
        if (FlyTime >= 0.3f)
        {
            FallPower_Marker.color = Color.red;
        }
        else
        {
            FallPower_Marker.color = Color.green;
        }
    }

    public void ClearMesh_Killer()
    {
        ClearMesh.ClearGO_Mesh_Killer();
    }
}
