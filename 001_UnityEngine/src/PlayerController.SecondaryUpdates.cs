/*
 * Handles the player's secondary per-call work: grabbing and releasing physics props with a magnet
 * holder, aborting reloads and tool states, syncing the HUD, crosshair, subtitles, FOV and head
 * bob with the menu, and running stamina for sprinting. A grab starts in PlayerActionFunc, which
 * toggles PhysicGO_Magnet and then either calls MagnetGOFuncNew to take DoControllerGO's Rigidbody
 * into PhysicGO_RB, or calls MagnetGOFunc_Off to release it. While a prop is held, MagnetGOUpdate
 * moves the holder target and MagnetGO_Walk_Baze drives the camera animator. TankEsh is copied
 * from the prop's DoController and marks a heavy prop that slows walking and keeps gravity.
 * Vtorostepennye_Updates is a periodic pass that calls ThirdUpdates_Func on every fifth call, and
 * VFX_Update_Func handles menu-driven visibility and effects. StayTimer, Timer_Kashel,
 * ToolIdle_Uni3_Timer and Pixelation_Glitch_Int count calls rather than seconds, so their timing
 * follows how often their caller runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

public partial class PlayerController : MonoBehaviour
{
    //Магнит - Захват функции - SC_MagnetControll - MagnetAct(X)
    #region

    public void MagnetGOFunc()
    {
        // A previous grab is released before the new Rigidbody is taken.
        if (PhysicGO_RB) //Если до этого был захват предмета и он не null, то обнулить его
        {
            PhysicGO_RB.gameObject.transform.parent = null; //Удаление родителя объекта - релиз
            // AngularDrag holds the value cached further down during the previous grab, so the old
            // body gets back its own drag before PhysicGO_RB is overwritten.
            PhysicGO_RB.angularDrag = AngularDrag; //Перевод угол драга из кеша в норму
            PhysicGO_RB.useGravity = true;
            PhysicGO_RB.isKinematic = false;
        }
        //Действия при наведении на физ объект

        PhysicGO_RB = DoControllerGO.gameObject.GetComponent<Rigidbody>(); //Подключение Rigidbody объекта
        PhysicGO_RB.gameObject.layer = 13; //Устанавливаем объекту слой предмета в холдере

        // Once parented, the body follows PhysicGO_Target; because it is made kinematic below, it
        // moves only with the holder's transform and not through physics.
        PhysicGO_RB.gameObject.transform.parent = PhysicGO_Target; //Родителим объект к холдеру

        // The rotation is set after parenting, so it is relative to the holder: 180 degrees about
        // X.
        PhysicGO_RB.gameObject.transform.localEulerAngles = new Vector3(180, 0, 0);

        PhysicGO_RB.gameObject.GetComponent<DoController>().ConturGO_Off(); //Отображать обводку объекта у контроллера

        // The drag is cached only after the old body was restored above, so the next call's
        // release branch puts back this body's value. Only one value is kept, so it always belongs
        // to the last body grabbed here.
        AngularDrag = PhysicGO_RB.angularDrag; //Сохранение параметра угол драга
        PhysicGO_RB.angularDrag = 5; //Перевод угол драга в норму

        PhysicGO_RB.useGravity = false; //Анигилируем гравитацию объекта
        PhysicGO_RB.isKinematic = true; //Отключаем физику объекта
        // A sleeping body is left out of the simulation until something wakes it.
        PhysicGO_RB.Sleep(); //Режим сна у объекта, чтобы не мешаться другим
    }

    /// <summary>
    /// Release entry that does nothing unless PhysicGO_Magnet is set. Vtorostepennye_Updates calls
    /// it when camera control, pose control or the character controller is off.
    /// </summary>
    public void MagnetGOFunc_Off_AfterDead()
    {
        if (PhysicGO_Magnet)
        {
            MagnetGOFunc_Off();
        }
    }

    /// <summary>
    /// Releases only when the magnet is on and the held body has a DoController whose
    /// SaveInventarItem is false. Props flagged SaveInventarItem stay held, and so does a body
    /// without a DoController.
    /// </summary>
    public void MagnetGOFunc_Off_Detector()
    {
        if (PhysicGO_Magnet && PhysicGO_RB && PhysicGO_RB.gameObject.GetComponent<DoController>() && PhysicGO_RB.gameObject.GetComponent<DoController>().SaveInventarItem == false)
        {
            MagnetGOFunc_Off();
        }
    }
    /// <summary>
    /// Full release. In order, it restores the outline, disables Magnet_Object_Collision, returns
    /// light props to layer 12, makes the body dynamic with gravity, unparents it and calls OffFunc
    /// on the controller. It then restores the walk speed saved for a heavy prop, clears every held
    /// reference, disables the pull sphere and resets the camera triggers.
    /// </summary>
    public void MagnetGOFunc_Off()
    {
        // Clearing the flag first makes MagnetGOFunc_Off_AfterDead and MagnetGOFunc_Off_Detector
        // skip any further release until the next grab sets it again.
        PhysicGO_Magnet = false;

        if (PhysicGO_RB)
        {
            if ((PhysicGO_RB.gameObject.GetComponent<DoController>()))
            {
                PhysicGO_RB.gameObject.GetComponent<DoController>().ConturGO_On(); //Отображать обводку объекта у контроллера
                PhysicGO_RB.gameObject.GetComponent<DoController>().OnlyMeshOff();
            }

            if ((PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>()))
            {
                PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>().enabled = false;
            }

            // MagnetGOFuncNew moves only light props to layer 13, so only light props are moved
            // back here. A heavy prop keeps its layer.
            if (!TankEsh)
            {
                PhysicGO_RB.gameObject.layer = 12;
            }

            //Включаем гравитацию и физику объекту

            PhysicGO_RB.useGravity = true;
            PhysicGO_RB.isKinematic = false;

            // Bodies carrying Cepochka_Comp are dropped with zero linear and angular velocity
            // instead of keeping the motion they had while being pulled.
            if (PhysicGO_RB.TryGetComponent<Cepochka_Comp>(out _))
            {
                PhysicGO_RB.velocity = Vector3.zero;
                PhysicGO_RB.angularVelocity = Vector3.zero;
            }

            // A fixed 0.022 is used, not the cached AngularDrag. For a heavy prop this is
            // overwritten with 5 a few lines below.
            PhysicGO_RB.angularDrag = 0.022f; //Возвращаем нормальное состояние угол драга

            PhysicGO_RB.gameObject.transform.parent = null; //Удаление родителя объекта - релиз
        }

        if (DoControllerGO)
        {
            DoControllerGO.OffFunc();
        }

        //удаляем контроллер предмета в холдере

        DoControllerGO = null;

        // Walk_Speed_Base_Reserve is saved in MagnetGOFuncNew when a heavy prop is taken, for
        // example 3. That value is restored here. A reserve below 0.1 leaves Walk_Speed_Base as it
        // is.
        if (TankEsh && Walk_Speed_Base_Reserve >= 0.1f)
        {
            Walk_Speed_Base = Walk_Speed_Base_Reserve;
        }

        if (TankEsh)
        {
            PhysicGO_RB.angularDrag = 5;
        }

        //удаляем Rigidbody предмета в холдере
        PhysicGO_RB = null;

        DoControllerGO = null;
        DoControllerGOCash = null;
        // SphereRigidForMagnet is enabled in MagnetGOFuncNew to pull the prop, so disabling it
        // ends the pull.
        SphereRigidForMagnet.SetActive(false);

        if (TankEsh)
        {
            // TakeBigProp fires on release as well as on grab, but only while TankEsh is still
            // set, which is why TankEsh is cleared only afterwards.
            CameraAnimator.SetTrigger("TakeBigProp");
        }

        TankEsh = false;
        // WalkBigProp_Off is set and any pending WalkBigProp is reset, so a walk trigger queued by
        // MagnetGO_Walk_Baze does not play after the release.
        CameraAnimator.SetTrigger("WalkBigProp_Off");
        CameraAnimator.ResetTrigger("WalkBigProp");
    }
    /// <summary>
    /// Grab path used by PlayerActionFunc. It needs DoControllerGO to carry a Rigidbody and a
    /// DoController. Unlike MagnetGOFunc it does not parent the body. The pull comes from
    /// SphereRigidForMagnet, so the body stays dynamic. A light prop gets mass 8, drag 0.2 and
    /// layer 13. A heavy one gets drag 3, mass 200, angular drag 20 and a walk speed of 0.1.
    /// </summary>
    public void MagnetGOFuncNew()
    {
        PhysicGO_RB = DoControllerGO.gameObject.GetComponent<Rigidbody>(); //Подключение Rigidbody объекта

        if (PhysicGO_RB.gameObject.GetComponent<DoController>().MeshCollider_Big)
        {
            // The prop's large mesh collider is turned off for as long as it is held. The release
            // code shown does not turn it back on.
            PhysicGO_RB.gameObject.GetComponent<DoController>().MeshCollider_Big.enabled = false;
        }

        PhysicGO_RB.angularDrag = 0.2f;
        PhysicGO_RB.drag = 0.2f;

        if ((PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>()))
        {
            PhysicGO_RB.gameObject.GetComponent<Magnet_Object_Collision>().enabled = true;
        }

        PhysicGO_RB.gameObject.GetComponent<DoController>().ConturGO_Off(); //Отображать обводку объекта у контроллера

        // Every branch below depends on this value, so it has to be copied before them.
        TankEsh = PhysicGO_RB.gameObject.GetComponent<DoController>().TankEsh;

        if (TankEsh == false)
        {
            PhysicGO_RB.mass = 8;
        }

        if (TankEsh == false)
        {
            PhysicGO_RB.gameObject.layer = 13; //Устанавливаем объекту слой предмета в холдере
        }

        if (TankEsh)
        {
            // The current speed is saved before being forced down. For example, with a speed of 3
            // the reserve becomes 3 and the speed 0.1; on release 3 is at least 0.1, so it is
            // restored.
            Walk_Speed_Base_Reserve = Walk_Speed_Base;
            Walk_Speed_Base = 0.1f;

            PhysicGO_RB.drag = 3;
            PhysicGO_RB.mass = 200;

            PhysicGO_RB.angularDrag = 20;

            Player_SoundController.Gruz_Take();

            // A body left kinematic without gravity, as MagnetGOFunc leaves it, is made dynamic
            // again so a heavy prop can fall and be dragged.
            if (PhysicGO_RB.useGravity == false)
            {
                PhysicGO_RB.useGravity = true;
                PhysicGO_RB.isKinematic = false;
            }

            CameraAnimator.SetTrigger("TakeBigProp");
            // Taking a heavy prop while sitting makes the player stand up, but only when CanUp
            // allows it.
            if (SitState && CanUp)
            {
                SitState = false;
                SitOff();
            }
        }

        // For a light prop this is always true right after the assignment above. It turns gravity
        // off but keeps the body dynamic so the magnet sphere can pull it. A heavy prop keeps the
        // gravity set just above.
        if (!TankEsh && PhysicGO_RB && (PhysicGO_RB == DoControllerGO.gameObject.GetComponent<Rigidbody>()))
        {
            PhysicGO_RB.useGravity = false;
            PhysicGO_RB.isKinematic = false;
        }

        //Включаем возможность перетягиваний объекта

        SphereRigidForMagnet.SetActive(true);
    }

    /// <summary>
    /// Runs while a heavy prop is held. MagnetGO_Walk is called on every call in which either
    /// movement axis is at least 0.2 in magnitude. FactPlayerSpeedLerp then eases towards eight
    /// times the real speed at a rate of deltaTime × 3.
    /// </summary>
    public void MagnetGO_Walk_Baze()
    {
        if (TankEsh)
        {
            if (ForwWalk >= 0.2f || ForwWalk <= -0.2f || RightLeftWalk >= 0.2f || RightLeftWalk <= -0.2f)
            {
                MagnetGO_Walk();
            }
        }
        if (TankEsh)
        {
            // Worked example: with FactPlayerSpeed 0.1 the target is 0.8. At a deltaTime of 0.02
            // the factor is 0.06, so from 0 the first call gives 0.048.
            FactPlayerSpeedLerp = Mathf.Lerp(FactPlayerSpeedLerp, FactPlayerSpeed * 8f, Time.deltaTime * 3f);

            // Only the top is capped. A speed of 0.3 gives a target of 2.4, which is clamped to
            // 1.6.
            if (FactPlayerSpeedLerp >= 1.6f)
            {
                FactPlayerSpeedLerp = 1.6f;
            }

            CameraAnimator.SetFloat("WalkBigProp_Speed", FactPlayerSpeedLerp);

            BigPropTimer = BigPropTimer - Time.deltaTime;

            // BigPropTimer counts down in seconds and fires WalkBigProp about every 0.3 s while a
            // heavy prop is held.
            if (BigPropTimer <= 0)
            {
                CameraAnimator.SetTrigger("WalkBigProp");
                BigPropTimer = 0.3f;
            }
        }
    }

    public void MagnetGO_Walk()
    {
        if (TankEsh)
        {
            Player_SoundController.Dorveno_TakeBigProp_Sound();
        }
    }

    /// <summary>
    /// Needs PhysicGO_RB with a DoController. PhysicGO_Target is moved onto one of three anchors:
    /// the small pyramid anchor for SaveInventarItem props, the small anchor for other light props,
    /// and the big anchor for heavy props.
    /// </summary>
    public void MagnetGOUpdate()
    {
        if (!TankEsh)
        {
            if (PhysicGO_RB.gameObject.GetComponent<DoController>().SaveInventarItem)
            {
                PhysicGO_Target.position = PhysicGO_Target_small_Piramid.position;
            }

            if (PhysicGO_RB.gameObject.GetComponent<DoController>().SaveInventarItem == false)
            {
                PhysicGO_Target.position = PhysicGO_Target_small.position;

            }
        }
        else
        {
            PhysicGO_Target.position = PhysicGO_Target_big.position;
        }

        // While the player is nearly still (speed at most 0.1), each call adds a relative torque
        // of transform.right × deltaTime × 15 to the held body.
        if (FactPlayerSpeed <= 0.1f)
        {
            PhysicGO_RB.AddRelativeTorque(transform.right * Time.deltaTime * 15);
        }
    }
    #endregion
    //Прерывание перезарядки - релоада
    #region

    public void ReloadAbortTool()
    {
        // Acts only while the gun or the uzi is out. It puts both away, unpauses the inventory,
        // fires ReloadAbort, and clears the reload flags and every reload-related animator bool.
        if (InventarController.GunState || InventarController.UziState)
        {
            InventarController.GunState = false;
            InventarController.UziState = false;
            InventarController.InventPause = false;
            HandsAnimator.SetTrigger("ReloadAbort");
            InventarController.ReloadGunState = false;
            InventarController.ReloadUziState = false;

            HandsAnimator.SetBool("CanBigReload", false);
            HandsAnimator.SetBool("OneBullet", false);
            HandsAnimator.SetBool("CanBigReload_AfterNull", false);

            HandsAnimator.SetBool("ReloadUzi", false);
            CameraAnimator.SetBool("Reload_Gun", false);
        }
    }

    /// <summary>
    /// Clears the reload flags and reload animator bools without putting a weapon away or firing
    /// the abort trigger.
    /// </summary>
    public void SkipReload_States()
    {
        InventarController.ReloadGunState = false;
        InventarController.ReloadUziState = false;

        HandsAnimator.SetBool("CanBigReload", false);
        HandsAnimator.SetBool("OneBullet", false);
        HandsAnimator.SetBool("CanBigReload_AfterNull", false);

        HandsAnimator.SetBool("ReloadUzi", false);
        CameraAnimator.SetBool("Reload_Gun", false);
    }
    /// <summary>
    /// Runs three independent checks, so gun, drone and medic can all be aborted in one call.
    /// Unlike ReloadAbortTool, this gun branch leaves ReloadGunState and ReloadUziState unchanged.
    /// </summary>
    public void ReloadAbort()
    {
        if (InventarController.GunState || InventarController.UziState)
        {
            InventarController.GunState = false;
            InventarController.UziState = false;
            InventarController.InventPause = false;
            HandsAnimator.SetTrigger("ReloadAbort");

            HandsAnimator.SetBool("CanBigReload", false);
            HandsAnimator.SetBool("OneBullet", false);
            HandsAnimator.SetBool("CanBigReload_AfterNull", false);

            HandsAnimator.SetBool("ReloadUzi", false);
            CameraAnimator.SetBool("Reload_Gun", false);
        }

        if (InventarController.DronState)
        {
            // GrabDroneStandart is called while DronState is still true, before the flag and the
            // animator bool are cleared.
            InventarController.GrabDroneStandart();

            InventarController.DronState = false;
            HandsAnimator.SetBool("DronState", false);

            InventarController.InventPause = false;
        }

        if (InventarController.MedicState)
        {
            InventarController.MedicState = false;
            HandsAnimator.SetTrigger("MedicAbort");
        }
    }
    #endregion
    //NullIdle Анимации Иголки если делать действие - SetAttack
    #region

    public void StairsMode()
    {
    }

    /// <summary>
    /// Resets the idle alternation that VFX_Update_Func drives, so the counter starts again from
    /// zero.
    /// </summary>
    public void ToolIdle_Uni3_Null()
    {
        ToolIdle_Uni3_Timer = 0;
        ToolIdle_Uni3 = false;
    }

    public void UziShootFunc()
    {
        // UziTimer counts down in seconds. When it reaches zero and at least one bullet is left,
        // AttackFunc(0) fires and the timer restarts at UziShootSpeed. For example, a
        // UziShootSpeed of 0.1 gives about ten shots a second. With no ammo the timer stays at or
        // below zero, so the first call that finds a bullet fires at once.
        UziTimer = UziTimer - Time.deltaTime;

        if (UziTimer <= 0)
        {
            if (InventarController.UziBullets >= 1)
            {
                AttackFunc(0);
                UziTimer = UziShootSpeed;
            }
        }
    }
    #endregion
    //Update_VFX_WorkInMenu
    #region

    public void CentralPoint_OnOff_BySetting(int _State)
    {
        // A state of 1 selects the on colour; any other value selects the off colour.
        if (_State == 1)
        {
            CentralPoint.color = CentralPoint_colorOn;
        }

        else
        {
            CentralPoint.color = CentralPoint_colorOff;
        }

        // The sprite is chosen separately from the colour: Point_Off while the book or
        // CameraProjector is active, otherwise Point_On. It is assigned only when it differs.
        if (InventarController.BookState || InventarController.CameraProjector)
        {
            if (CentralPoint.sprite != Point_Off)
            {
                CentralPoint.sprite = Point_Off;
            }
        }
        else
        {
            if (CentralPoint.sprite != Point_On)
            {
                CentralPoint.sprite = Point_On;
            }
        }
    }

    public void HUD_OnOff_BySetting(int _State)
    {
        // A state of 1 shows the health block and any other value hides it. activeSelf is checked
        // so SetActive is called only on a change.
        if (_State == 1)
        {
            if (InventarController.HealAdd_Base_FromMenu.activeSelf == false)
            {
                InventarController.HealAdd_Base_FromMenu.SetActive(true);
            }
        }

        else
        {
            if (InventarController.HealAdd_Base_FromMenu.activeSelf)
            {
                InventarController.HealAdd_Base_FromMenu.SetActive(false);
            }
        }
    }

    public void CheckBlack()
    {
        if (!(Shader.GetGlobalFloat("_BlackStartScreen_Glob") <= 0.2f))
        {
            float AlphaBlackInMenu = Menu_Script.BlackScreen_Image.color.a;
        }
    }
    /// <summary>
    /// Returns true only when the global _BlackStartScreen_Glob is above 0.2 and the menu's
    /// black-screen alpha is below 0.8. Without Menu_Script the alpha stays 0.2, so the result
    /// follows the shader value alone. Example: with a global of 0.5, an alpha of 0.9 gives false
    /// and an alpha of 0.3 gives true.
    /// </summary>
    public bool CheckBlack_Proverka()
    {
        bool Proverka = false;

        if (!(Shader.GetGlobalFloat("_BlackStartScreen_Glob") <= 0.2f))
        {
            float AlphaBlackInMenu = 0.2f;

            if (Menu_Script != null)
            {
                AlphaBlackInMenu = Menu_Script.BlackScreen_Image.color.a;
            }

            bool _Bool = !(AlphaBlackInMenu >= 0.8f);

            Proverka = _Bool;
        }

        return Proverka;
    }

    public void VFX_Update_Func()
    {
        // Everything inside this block needs Menu_Script. The idle counter, terrain detection,
        // snow, glitch, head-bob and cutscene checks after it run either way.
        if (Menu_Script)
        {
            #region
            if (Menu_Script.Menu_On)
            {
                MenuPause = true;
            }

            if (Menu_Script.Menu_On == false)
            {
                MenuPause = false;
            }

            // The crosshair and HUD settings are applied only while the menu is closed, and both
            // are forced off unless Heal_Point_Show is set.
            if (Menu_Script.Menu_On == false)
            {
                if (Menu_Script.CPointID == 1 && Heal_Point_Show)
                {
                    CentralPoint_OnOff_BySetting(1);
                }

                else
                {
                    CentralPoint_OnOff_BySetting(0);
                }

                if (Menu_Script.HudID == 1 && Heal_Point_Show)
                {
                    HUD_OnOff_BySetting(1);
                }

                else
                {
                    HUD_OnOff_BySetting(0);
                }
            }

            // The two conditions are exact opposites, so exactly one alpha is set on each call: 0
            // while the menu, the inventory or photo mode is open.
            if (Menu_Script.Menu_On || InventarController.InventarOn || Photomode_Mode)
            {
                GUI_All_CanvasGroup.alpha = 0;
            }

            if (!(Menu_Script.Menu_On || InventarController.InventarOn || Photomode_Mode))
            {
                GUI_All_CanvasGroup.alpha = 1;
            }

            // LoadScreen must exist, because both conditions below read its activeSelf.
            if (Menu_Script.LoadScreen)
            {
                if (Menu_Script.Menu_On || InventarController.InventarOn || Menu_Script.CutSceneOn || Menu_Script.LoadScreen.activeSelf || Photomode_Mode || InventarController.DronState)
                {
                    if (CentralPoint.enabled == true)
                    {
                        CentralPoint.enabled = false;
                    }

                    if (BloodScreen_Image)
                    {
                        if (BloodScreen_Image.enabled)
                        {
                            BloodScreen_Image.enabled = false;
                        }
                    }

                    // While the drone is active, only the crosshair and blood image are hidden;
                    // subtitles and the dynamic health block keep their state.
                    if (InventarController.DronState == false)
                    {
                        if (SubTextController.TextCanvas.enabled)
                        {
                            SubTextController.TextCanvas.enabled = false;
                        }

                        if (InventarController.HealAdd_DinamicForHide.activeSelf)
                        {
                            InventarController.HealAdd_DinamicForHide.SetActive(false);
                        }
                    }
                }

                if (!(Menu_Script.Menu_On || InventarController.InventarOn || Menu_Script.CutSceneOn || Menu_Script.LoadScreen.activeSelf || Photomode_Mode || InventarController.DronState))
                {
                    if (CentralPoint.enabled == false)
                    {
                        CentralPoint.enabled = true;
                    }

                    if (BloodScreen_Image)
                    {
                        if (BloodScreen_Image.enabled == false)
                        {
                            BloodScreen_Image.enabled = true;
                        }
                    }


                    if (SubTextController.TextCanvas.enabled == false)
                    {
                        SubTextController.TextCanvas.enabled = true;

                    }

                    // The dynamic health block is shown again only for Player_ID 0 and
                    // Kurtka_Kofta_ID 0 outside a flashback.
                    if (Player_ID == 0 && Kurtka_Kofta_ID == 0 && Flashback == false && InventarController.HealAdd_DinamicForHide.activeSelf == false)
                    {
                        InventarController.HealAdd_DinamicForHide.SetActive(true);
                    }
                }

                // On every call that passes the checks, Hunger_Plus gets 1 while running or
                // carrying a heavy prop, and 0 otherwise.
                if (Player_ID == 0 && Kurtka_Kofta_ID == 0 && Flashback == false && CanSoundPlay && !(Menu_Script.Menu_On || Menu_Script.CutSceneOn || Menu_Script.LoadScreen.activeSelf || Photomode_Mode || DamageController.Dead))
                {
                    if (RunState || (PhysicGO_RB && TankEsh))
                    {
                        InventarController.Hunger_Plus(1);
                    }

                    else
                    {
                        InventarController.Hunger_Plus(0);
                    }
                }

                if (SKIP_Button_Block)
                {
                    if (Menu_Script.Menu_On == false)
                    {
                        SKIP_Canvas.enabled = true;
                    }

                    else
                    {
                        SKIP_Canvas.enabled = false;
                    }
                }
            }
            #endregion
        }

        #region
        // Counts calls while the player stands still. Every 50 calls ToolIdle_Uni3 flips; any
        // movement resets both the flag and the counter.
        if (FactPlayerSpeed <= 0.01f)
        {
            ToolIdle_Uni3_Timer++;

            if (ToolIdle_Uni3_Timer >= 50)
            {
                ToolIdle_Uni3 = !ToolIdle_Uni3;
                ToolIdle_Uni3_Timer = 0;
            }
        }

        else
        {
            ToolIdle_Uni3_Null();
        }
        #endregion

        //Проверка текстуры


        #region
        for (int i = 0; i <= 3; i++)
        {
            // Up to four detectors are polled. The length check comes first, so shorter arrays are
            // never indexed out of range, and empty entries are skipped.
            if (Terrain_TextureDetect.Length >= (i + 1) && Terrain_TextureDetect[i] && Terrain_TextureDetect[i] != null)
            {
                Terrain_TextureDetect[i].GetTerrainTexture(PlayerTR.position);
            }
        }
        #endregion

        if (SnowConnector_Component)
        {
            if (SnowConnector_Component.gameObject.activeSelf)
            {
                // Snow particles are tried at most every 0.1 s while the connector is active. The
                // timer restarts even when the angle, alpha or UnderObstacle_Big checks block the
                // play.
                VFX_Update_ForSnow = VFX_Update_ForSnow - Time.deltaTime;

                if (VFX_Update_ForSnow <= 0)
                {
                    if (MouseLook.CameraVert >= 250 && MouseLook.CameraVert <= 320 && SnowConnector_Component) //Проверка что не вверх смотрим
                    {
                        if (SnowConnector_Component.AlphaLevel >= 0.5f && UnderObstacle_Big != 1)
                        {
                            SnowEffect_Part_Play_Func();
                        }
                    }

                    VFX_Update_ForSnow = 0.1f;
                }
            }
        }

        //Признак битого стекла - работа
        #region
        if (PixelationGlitch.enabled)
        {
            // The counter runs from 1 to 20 and then wraps, so one cycle is 20 calls. It advances
            // only while the glitch is enabled and keeps its value while it is off.
            Pixelation_Glitch_Int++;

            if (PixelationGlitch_Hard == false)
            {
                // In light mode GlitchAct(0) fires on counts 2, 5, 11 and 17, which is four times
                // per cycle.
                if (Pixelation_Glitch_Int == 2 || Pixelation_Glitch_Int == 5 || Pixelation_Glitch_Int == 11 || Pixelation_Glitch_Int == 17)
                {
                    GlitchAct(0);
                }
            }
            if (PixelationGlitch_Hard)
            {
                if (Pixelation_Glitch_Int == 2 || Pixelation_Glitch_Int == 3 || Pixelation_Glitch_Int == 5 || Pixelation_Glitch_Int == 7 ||
                    Pixelation_Glitch_Int == 11 || Pixelation_Glitch_Int == 13 || Pixelation_Glitch_Int == 15 || Pixelation_Glitch_Int == 18)
                {
                    // In hard mode there are eight trigger counts, and each picks GlitchAct(1)
                    // when RedLevel is at least 0.6, otherwise GlitchAct(0).
                    if (PixelationGlitch.RedLevel >= 0.6f)
                    {
                        GlitchAct(1);
                    }

                    else
                    {
                        GlitchAct(0);
                    }
                }
            }

            if (Pixelation_Glitch_Int >= 20)
            {
                Pixelation_Glitch_Int = 0;
            }
        }


        // Without a menu, bob is full. HeadBobID 2 gives 1 and BobLevel 1, 1 gives 0.6 and 0.5,
        // and 0 gives 0.6 and 0. Any other ID leaves both unchanged.
        if (Menu_Script == false)
        {
            CameraAnimator.SetFloat("BobHead", 1);
        }

        if (Menu_Script)
        {
            if (Menu_Script.HeadBobID == 2)
            {
                CameraAnimator.SetFloat("BobHead", 1);
                BobLevel = 1;
            }

            if (Menu_Script.HeadBobID == 1)
            {
                CameraAnimator.SetFloat("BobHead", 0.6f);
                BobLevel = 0.5f;
            }

            if (Menu_Script.HeadBobID == 0)
            {
                CameraAnimator.SetFloat("BobHead", 0.6f);
                BobLevel = 0;
            }
        }
        #endregion

        // CutScenePlayer ends up true exactly when PlayerCamera is disabled.
        // Vtorostepennye_Updates reads it to mute the detector loop.
        if (PlayerCamera.enabled)
        {
            if (CutScenePlayer)
            {
                CutScenePlayer = false;
            }
        }

        if (PlayerCamera.enabled == false)
        {
            if (CutScenePlayer == false)
            {
                CutScenePlayer = true;
            }
        }
    }

    public void SnowEffect_Part_ColorLow()
    {
        var _MAIN = SnowEffect_Part.main;
        // Multiplying a Color by 0.2 scales all four channels, alpha included. Each call
        // compounds, so two calls leave 0.04 of the original.
        _MAIN.startColor = _MAIN.startColor.color * 0.2f;
    }

    public void SnowEffect_Part_Play_Func()
    {
        SnowEffect_Part.Play();
    }

    public void Uzi_FirstShoot()
    {
        // With ammo, it sets the camera kick value to 0.4 and triggers UziShoot. The shot tail
        // sound plays only when RoomSize, measured in ThirdUpdates_Func while a gun is out, is at
        // least 0.1. With an empty magazine only the dry-fire trigger runs.
        if (InventarController.UziState && InventarController.UziBullets >= 1)
        {
            cam_Uzi_Shoot_Ref = 0.4f;

            HandsAnimator.SetTrigger("UziShoot");

            if (RoomSize >= 0.1f)
            {
                Player_SoundController.GunShoot_HvostPlay(RoomSize);
            }
        }

        if (InventarController.UziState && InventarController.UziBullets <= 0)
        {
            HandsAnimator.SetTrigger("UziShoot_Holost");
        }
    }

    public void Uzi_AutoShoot_Stop()
    {
        HandsAnimator.SetBool("Uzi_Auto", false);
    }

    public void Player_Y_Cash_Save()
    {
        Player_Y_Cash = PlayerTR.position.y;
    }

    public void Uzi_FirstShoot_Func()
    {
        // The first shot goes through here only in automatic mode 1.
        if (InventarController.UziState && InventarController.Uzi_AutomaticMode == 1)
        {
            Uzi_FirstShoot();
        }
    }

    /// <summary>
    /// Blocks HardAttack_Can for the wait held in wfs_4. If two runs overlap, the first one to
    /// finish re-enables the flag while the second is still waiting.
    /// </summary>
    IEnumerator HardAttack_Can_Corut()
    {
        HardAttack_Can = false;
        yield return wfs_4;
        HardAttack_Can = true;
    }
    #endregion

    public void PlayerRunOff()
    {
        RunState = false;
    }

    public void Vtorostepennye_Updates()
    {

        //Задержка в стойкости положения
        #region
        if (FactPlayerSpeed <= 0.01f)
        {
            // StayTimer counts stationary calls and stops at 201, because the last increment
            // happens at 200. Any movement resets it to 0.
            if (StayTimer <= 200)
            {
                StayTimer += 1;
            }
        }

        if (FactPlayerSpeed > 0.01f)
        {
            if (StayTimer != 0)
            {
                StayTimer = 0;
            }
        }
        #endregion
        //Кашель при простое
        #region
        if (CanKashel)
        {
            Timer_Kashel -= 1;

            if (Timer_Kashel <= 0)
            {
                KashelAct(0);
                // The cough countdown is in calls. The int overload of Random.Range excludes its
                // upper bound, so the next cough comes after 60 to 159 calls.
                Timer_Kashel = UnityEngine.Random.Range(60, 160);
            }
        }
        #endregion
        //Проверка на Run
        #region
        if (RunState)
        {
            // Running stops when the controller or pose control is off, or when the player has
            // stood still for a call without holding the run key. Holding the key while standing
            // keeps RunState set.
            if (controller.enabled == false || PlayerPoseControl == false || (StayTimer >= 1 && Input.GetKey(KeyManager.RunKey) == false))
            {
                PlayerRunOff();
            }
        }
        #endregion

        #region
        // Running drains 0.6 per call and not running regenerates. Both checks are inclusive, so
        // the value can end slightly outside 0 to 100, for example 100 + 1 = 101.
        if (RunState)
        {
            if (PowerForRun >= 0)
            {
                PowerForRun_Minus(0.6f, false);
            }
        }

        else
        {
            if (PowerForRun <= 100)
            {
                PowerForRun_Plus();
            }
        }
        #endregion
        //Снижение экрана боли
        #region
        DamageScreen_Set();
        #endregion
        //Зарядка фонаря
        #region
        if (InventarController.PhonarGO.activeSelf && InventarController.PhonarAutomat == false)
        {
            InventarController.PhonarCheckPower();
        }
        #endregion
        //Индикатор здоровья и голода - обновление
        #region
        if (InventarController.HealAdd_Base_FromMenu.activeSelf)
        {
            InventarController.UpdateHealText(0);
        }
        #endregion

        //Изменение FOV
        #region
        FOV_UpdateParam();
        #endregion
        //Оптимизательные действия по рейкастам
        #region
        ThirdUpdates++;

        // ThirdUpdates_Func runs once every five calls of this method.
        if (ThirdUpdates >= 5)
        {
            ThirdUpdates_Func();
            ThirdUpdates = 0;
        }
        #endregion

        //Роль больших предметов
        #region
        if (TankEsh && PhysicGO_RB == null)
        {
            TankEsh = false;
        }

        if (PhysicGO_RB)
        {
            // Losing camera, pose or controller control while holding a body releases it through
            // the guarded AfterDead path.
            if (CameraControl == false || PlayerPoseControl == false || controller.enabled == false)
            {
                MagnetGOFunc_Off_AfterDead();
            }
        }

        // While no heavy prop is held, the walk triggers are reset on every call.
        if (!(PhysicGO_RB) || (PhysicGO_RB && TankEsh == false))
        {
            CameraAnimator.SetTrigger("WalkBigProp_Off");
            CameraAnimator.ResetTrigger("WalkBigProp");
        }
        #endregion
        //Настройки качества картинки - Shadow LOD - Улучшенный апдейт
        #region
        if (_ShadowRes)
        {
            currentQuality = QualitySettings.GetQualityLevel(); // Получаем текущий уровень качества

            // Shadow quality is pushed only when the quality level differs from the one last
            // applied.
            if (currentQuality != lastQualityLevel) //Если отличается от прошлого - поменять фунцию, иначе - ничего
            {
                _ShadowRes.Set_Quality_Shadow(currentQuality); // Передаем уровень качества в метод
                lastQualityLevel = currentQuality; // Обновляем последнее значение уровня качества
            }
        }
        #endregion
        //Детектор звук выключение - ССЫЛКА CutscenePlayer
        #region
        if (CutScenePlayer == false)
        {
            if (Player_SoundController.Detector_Loop_Sound.mute)
            {
                Player_SoundController.Detector_Loop_Sound.mute = false;
            }
        }

        if (CutScenePlayer)
        {
            if (Player_SoundController.Detector_Loop_Sound.mute == false)
            {
                Player_SoundController.Detector_Loop_Sound.mute = true;
            }
        }
        #endregion



        // The tool obstacle raycast runs whenever a tool is out, and also whenever the player is
        // not in a car.
        if (InventarController.ToolState || InCar == false) // Проверка что не в машине
        {
            ToolPregradaRaycast();
        }
    }

    public void FOV_UpdateParam_Hard()
    {
        // Applies the menu FOV immediately, skipping the state checks in FOV_UpdateParam.
        FOV_Ref = FOV_FromMenu_Fin;
    }

    public void FOV_UpdateParam()
    {
        if (Menu_Script)
        {
            #region
            FOV_FromMenu = Menu_Script.FOVFloat;

            // A menu FOV of 80 is replaced with 76, and other values pass through: 90 stays 90.
            // Without Menu_Script, FOV_FromMenu_Fin keeps its last value.
            if (FOV_FromMenu != 80)
            {
                FOV_FromMenu_Fin = FOV_FromMenu;
            }

            else
            {
                FOV_FromMenu_Fin = 76;
            }
            #endregion
        }

        // && binds tighter than ||, so being in a car or boat applies the FOV whatever the book,
        // drone, photo or controller state.
        if (!InventarController.BookState && !InventarController.DronState && !InventarController.PhotoState && controller.enabled || (InCar || InBoat))
        {
            FOV_Ref = FOV_FromMenu_Fin;
        }


    }

    void ThirdUpdates_Func()
    {
        //Подсветка красной грани на руках при потери здоровья
        #region
        HandsMaterial.SetFloat("_Blood", (100f - InventarController.Heal) / 100f);

        // Menu_Script is checked for null here, as in other methods.
        if (InCar || InBoat || (Menu_Script && Menu_Script.CutSceneOn))
        {
            PlayerTrail_Off();
        }

        else
        {
            PlayerTrail_Draw();
        }


        if (Menu_Script && Menu_Script.CutSceneOn)
        {
            if (InventarController.HungryIcon.activeSelf)
            {
                InventarController.HungryIcon.SetActive(false);
            }
        }
        #endregion
        //Проверки фотомода
        if (Photomode_Mode)
        {
            Menu_Script.Photomode_Abort();
        }
        //Настройки субтитров
        #region
        //Цвет только не сбросов (где индикатор - цвет = null). Присвоения цвета индикатору по визуальной системе. Только не сбросов
        if (Menu_Script)
        {
            // The subtitle colour is set only when subtitles are on and the text is non-empty, and
            // only when it differs from the workbench or normal colour.
            if (Menu_Script.SubID >= 1 && SubTextController.Sub_Text_Baze.text != null && SubTextController.Sub_Text_Baze.text != "")
            {
                if (InventarController.PlayerVerstak)
                {
                    if (SubTextController.Sub_Text_Baze.color != InventarController.Subtitles_Color_Verstak)
                    {
                        Subtitles_Color_Verstak_Set();
                    }
                }

                else
                {
                    if (SubTextController.Sub_Text_Baze.color != InventarController.Subtitles_Color_Norm)
                    {
                        Subtitles_Color_Norm_Set();
                    }
                }
            }
        }

        //Убрать подкладку субтитров с верстака

        if (Menu_Script)
        {
            // HudConfig 1 shows the subtitle background and any other value hides it.
            if (Menu_Script.HudConfig == 1)
            {
                if (SubtitlesBaseGO.activeSelf == false)
                {
                    SubtitlesBaseGO.SetActive(true);
                }
            }

            else
            {
                if (SubtitlesBaseGO.activeSelf)
                {
                    SubtitlesBaseGO.SetActive(false);
                }
            }
        }
        #endregion
        //Детектирование
        if (InventarController.GunState || InventarController.UziState)
        {
            // RoomSize is measured only while the gun or uzi is out; otherwise it keeps its last
            // value.
            RoomSizeCast();
        }
        //Обводка индикации инвентаря

        InventarController.Indication_Text_Invent_Update(false);

        //Настройка перспективы угла рук по скорости автомобиля
        if (InCar)
        {
            // The hands offset is 1 in a car and 0 everywhere else.
            HandMaterial.SetFloat("_Hands_Dorveno_Offset", 1);
        }

        if (InCar == false)
        {
            HandMaterial.SetFloat("_Hands_Dorveno_Offset", 0);
        }
    }

    void PowerForRun_Plus()
    {
        if (PowerForRun <= 100)
        {


            // Regeneration is halved while the exhausted breathing loop plays. From 0 that takes
            // 200 calls to reach 100 instead of 100.
            if (Player_SoundController.RunUstalost.isPlaying)
            {
                PowerForRun += 0.5f;
            }

            if (Player_SoundController.RunUstalost.isPlaying == false)
            {
                PowerForRun += 1f;
            }
        }
    }

    void TakeSnowFunc()
    {
        // fillAmount grows by deltaTime, so a full take from empty takes about 0.91 s.
        Snow_GUI_Image.fillAmount += Time.deltaTime;

        if (Snow_GUI_Image.fillAmount >= 0.91f)
        {
            TakeSnow();
        }
    }

    public bool Check_MenuPause()
    {
        bool State = false;

        // True when there is no menu, or when the menu is closed and shooting is not paused.
        if (!Menu_Script || (Menu_Script != null && !Menu_Script.Menu_On && !Menu_Script.PauseShoot))
        {
            State = true;
        }

        return State;
    }

    void SuperAttackFunc()
    {
        ToolIdle_Uni3_Null();

        // Attack_Press builds up in seconds and stops just past 1. After the first 0.1 s,
        // Y_Correct drops 0.3 per second. Holding for the full second lowers it by about 0.27.
        if (Attack_Press <= 1f)
        {
            Attack_Press += Time.deltaTime;

            if (Attack_Press >= 0.1f)
            {
                MouseLook.Y_Correct = MouseLook.Y_Correct - Time.deltaTime * 0.3f;
            }
        }
    }
    public void UstalostNull()
    {
        // Refills stamina and stops both breathing sounds.
        PowerForRun = 100;

        Player_SoundController.RunUstalost_Once.Stop();
        Player_SoundController.RunUstalost.Stop();
    }

    void PowerForRun_Minus(float MinusPower, bool AttackOrJump)
    {
        // Player_ID 1 never loses stamina or plays breathing sounds.
        if (Player_ID != 1)
        {
            if (PowerForRun >= 0)
            {
                PowerForRun -= MinusPower;
            }

            if (RunState || AttackOrJump == true)
            {
                // Between 2 and 15, a single breath plays, but only if neither breathing sound is
                // already playing. Its volume is 0.4 at 7 or above and 0.8 below, so 6 gives 0.8.
                if (PowerForRun <= 15 && PowerForRun >= 2)
                {


                    if (Player_SoundController.RunUstalost.isPlaying == false)
                    {
                        if (PowerForRun >= 7)
                        {
                            Player_SoundController.RunUstalost_Once.volume = 0.4f;
                        }

                        else
                        {
                            Player_SoundController.RunUstalost_Once.volume = 0.8f;
                        }


                        if (Player_SoundController.RunUstalost_Once.isPlaying == false)
                        {
                            Player_SoundController.RunUstalost_Once.Play();
                        }


                    }
                }



                // Once stamina runs out, the breathing loop starts and running is stopped.
                if (PowerForRun <= 0)
                {
                    //Файл с дыханием загнанным

                    Player_SoundController.RunUstalost.Play();

                    PlayerRunOff();
                }


            }
        }
    }

    void PlayerActionFunc()
    {
        // Interaction needs a looked-at controller with PhysicGO, an unpaused inventory and no
        // snow action in progress.
        if (DoControllerGO && InventarController.InventPause == false && DoControllerGO.PhysicGO && InventarController.SnowState == false)
        {
            #region
            if (InventarController.ToolState || InventarController.GunState || InventarController.DronState || InventarController.DetectorState)
            {
                // Held tools are put away before grabbing. For a SaveInventarItem prop, the
                // detector may stay out.
                if (DoControllerGO.SaveInventarItem == false)
                {
                    InventarController.InventarReset();
                }

                if (DoControllerGO.SaveInventarItem)
                {
                    if (InventarController.ToolState || InventarController.GunState || InventarController.DronState)
                    {
                        InventarController.InventarReset();
                    }
                }
            }
            #endregion

            bool Proverka = true;

            // The object in Rigid_Stend can never be grabbed or toggled.
            if (Rigid_Stend == DoControllerGO.gameObject)
            {
                Proverka = false;
            }

            if (Proverka)
            {


                PhysicGO_Magnet = !PhysicGO_Magnet;

                // A grab runs only when the controller's object is also DoLookGO.
                if (PhysicGO_Magnet == true && DoControllerGO.gameObject == DoLookGO)
                {
                    if (DoControllerGO.TakeSoundSimple)
                    {
                        DoControllerGO.TakeSoundSimple.Play();
                    }

                    MagnetGOFuncNew();
                }

                if (PhysicGO_Magnet == false)
                {
                    // RigidShoot runs before the release, while PhysicGO_RB still points at the
                    // held body.
                    RigidShoot(0.5f);
                    MagnetGOFunc_Off();
                }
            }
        }

        // The QTE push is checked on every call, independent of the grab.
        if (Zahvat && E_Button_Block.activeSelf)
        {
            Zahvat_QTE_Push();
        }
    }

    public void ToolHardAttackAnim_Null()
    {
        HandsGlobalAnim.SetLayerWeight(1, 0);
        Attack_Press_Lerp = 0;
    }

    public void Layer_IgnoreLight_Def()
    {
        // Layer 14's culling distance switches between 70 and 400. UpdateDistance applies the
        // change, and LayerCulling_Change records which setting is active.
        LayerCulling.distance[14] = 70;
        LayerCulling.UpdateDistance();

        LayerCulling_Change = false;
    }

    public void Layer_IgnoreLight_400()
    {
        LayerCulling.distance[14] = 400;
        LayerCulling.UpdateDistance();

        LayerCulling_Change = true;
    }

    public void RigidShoot_Func()
    {
        // Only light props without Cepochka_Comp can be thrown. The body is cached because
        // MagnetGOFunc_Off clears PhysicGO_RB.
        if (TankEsh == false && !PhysicGO_RB.TryGetComponent<Cepochka_Comp>(out _))
        {
            PhysicGO_RB_CashForShoot = PhysicGO_RB;
            MagnetGOFunc_Off();
            // Force is added after the release, once the body is dynamic again. An impulse of 10
            // gives a force of 600 along the camera's forward and a torque of 0.1.
            PhysicGO_RB_CashForShoot.AddForce(CameraPoseRay.TransformDirection(Vector3.forward) * ShootRigidImpulse * 60);
            PhysicGO_RB_CashForShoot.AddRelativeTorque(Vector3.right * ShootRigidImpulse * 0.01f);
        }
    }

    public void SuperAttackNull()
    {
        // Both the charge and its eased value are zeroed, and the attack layer weight follows.
        Attack_Press_Lerp = 0f;
        Attack_Press = 0f;
        HandsGlobalAnim.SetLayerWeight(1, Attack_Press_Lerp);
    }

    public void GunPricel_Off()
    {
        // gunPricelSet guards the animator call, so the bool is cleared only once per aim.
        if (gunPricelSet)
        {
            HandsGlobalAnim.SetBool("GunPricel", false);
            gunPricelSet = false;
        }
    }
}
