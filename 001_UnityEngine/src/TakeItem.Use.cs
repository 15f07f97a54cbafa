/*
 * Runs when the player uses this interactive object. Use_Func checks a set of gates and then goes
 * through a long list of independent flag checks on this component. Every branch whose flag is set
 * runs in source order, so one call can fire several of them. Pickup branches usually do four
 * things: write a slot flag or counter on the shared InventarController, show an icon through
 * Player_Controller, play the take sound, and call Go_Deactive. Other branches hand off to
 * coroutines, cutscene methods or other scripts. A second block has its own gate and drives the
 * car-interior controls through SendMessage on Car_Component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public partial class TakeItem : MonoBehaviour
{

	/// <summary>
	/// Has two gated blocks that are checked one after the other. The first covers pickups and
	/// world interactions. The second covers car controls. Because its gate is separate, the second
	/// block can run in the same call even when the first block was skipped.
	/// </summary>
	public void Use_Func ()
    {	
    
        // Re-reads the controller from the player on every use. The gate below and both blocks
        // then work on the player's current inventory, not on a cached reference.
        InventarController = Player_Controller.InventarController;
        // Every condition must be true for any first-block branch to run. Each Check_ helper
        // counts as passing only when it returns true. A dead player or photo mode blocks all
        // pickups and puzzles.
        if (Check_PlayerBusy() && Check_MenuPause() && InventarController.CanAction && !Player_Controller.DamageController.Dead && !Player_Controller.Photomode_Mode && Check_Simple_Free() && Check_InventBusy())
        {

            // The drone is only taken while drone mode is off, so using the object while already
            // controlling the drone does nothing here.
            if (Dron_Control && !InventarController.DronState)
            {
                TakeDron();
            }


            if (GunPatron)
            {
                // The slot index is written as 2+6, which is 8. SetColor_Item and IconItem_Patron
                // use the same 8, so all three must change together. Ammo is added with no cap: 10
                // held plus a GunPatronInt of 6 gives 16.
                InventarController.ItemsAll[2+6] = true;
                InventarController.GunBulletsAll += GunPatronInt;
                InventarController.SetColor_Item(2+6, 1);
                Sound_Take_Play();
                Player_Controller.IconItem_Patron(0, 2+6, 52, GunPatronInt);
                Player_Controller.Bullet_GUI_Set();
                Go_Deactive();
            }
            if (UziPatron)
            {
                // The same pattern as gun ammo on slot 2+15, which is 17. UziBulletsAll grows by
                // UziPatronInt with no upper limit.
                InventarController.ItemsAll[2 + 15] = true;
                InventarController.UziBulletsAll += UziPatronInt;
                InventarController.SetColor_Item(2 + 15, 1);
                Sound_Take_Play();
                Player_Controller.IconItem_Patron(0, 2 + 15, 53, UziPatronInt);
                Player_Controller.Bullet_GUI_Set();
                Go_Deactive();
            }
            if (Gun)
            {

                // Clears InventPause and marks slot 5 before LeftItemTake runs, so that call
                // already sees the gun as owned.
                Player_Controller.InventarController.InventPause = false;
                Player_Controller.InventarController.ItemsAll[5] = true;

                // Only a Gun_Var of 0 loads the starting magazine. Other values leave GunBullets
                // as it was.
                if (Gun_Var == 0)
                {
                    Player_Controller.InventarController.GunBullets= GunPatronIntStart;
                }

                Player_Controller.InventarController.LeftItemTake();


                // A Gun_Var of 2 also runs the door-closing cutscene after the gun is equipped.
                if (Gun_Var == 2)
                {
                    Player_Controller.CutSceneController.TakeGun_Muravey_CloseDoors();
                }


                Sound_Take_Play();
                Go_Deactive();
            }
            // Starts the melody coroutine only while PhoneMelody_Act is false, so repeated presses
            // do not stack playbacks while that flag is set.
            if (PhoneMelody && !PhoneMelody_Act)
            {
                StartCoroutine(PhoneMelody_Play());
            }

            if (Uzi)
            {
                // A Subtitles_Individ of 1013 is consumed by setting it to -1. The UZI_OGO
                // cutscene therefore fires only on the first pickup of this object.
                if (Subtitles_Individ == 1013)
                {
                    Player_Controller.CutSceneController.UZI_OGO();
                    Subtitles_Individ = -1;
                }
                // Slot 2+14 is 16. UziBullets is assigned, not added, so the loaded count becomes
                // UziPatronIntStart whatever it was before.
                Player_Controller.InventarController.ItemsAll[2 + 14] = true;

                Player_Controller.InventarController.UziBullets= UziPatronIntStart;
                Player_Controller.IconItem_On(0, 2+14, 66);

                // The achievement call goes through CutScene_ContComp on this component, not
                // through Player_Controller.
                if (Uzi_Ach)
                {
                    CutScene_ContComp.Ach_Activation(42, 1);

                }

                Sound_Take_Play();
                Go_Deactive();
            }
            if (Detector)
            {
                // Sets the detector slot silently, with no icon and no take sound.
                Player_Controller.InventarController.ItemsAll[4] = true;
                
                Go_Deactive();
            }
            if (DetectorForSale)
            {
                Player_Controller.IconItem_On(1, 1, 47);
                Player_Controller.InventarController.Items_Quest[1] = true;
                Sound_Take_Play();
                Go_Deactive();
            }

            if (Magnitola_Roof)
            {
            
                // Quest slot 1+7 is 8, and the icon call below uses the same index. Taking the
                // item also enables the collider on element 34, so that element becomes usable.
                Player_Controller.InventarController.Items_Quest[1 + 7] = true;
                Player_Controller.CutSceneController.Elements_Act[34].GetComponent<BoxCollider>().enabled = true;
                Sound_Take_Play();
                // Element 37's collider is only enabled when element 38 is active at pickup time.
                if (Player_Controller.CutSceneController.Elements_Act[38].activeSelf)
                {
                    Player_Controller.CutSceneController.Elements_Act[37].GetComponent<BoxCollider>().enabled = true;

                }

                Player_Controller.IconItem_On(1, 1 + 7, 50);

                Player_Controller.CutSceneController.Sound[6].Play();
                // Picks one of two remarks by condenser charge: 1 or more gives remark 6, and 0.99
                // or less gives remark 7. A charge strictly between the two, for example 0.995,
                // gives neither remark.
                if (Player_Controller.InventarController.CondensatorPower >= 1)
                {
                    Player_Controller.CutSceneController.Dorveno_Mind(6, 1);
                }

                if (Player_Controller.InventarController.CondensatorPower <= 0.99f)
                {
                    Player_Controller.CutSceneController.Dorveno_Mind(7, 1);
                    

                }

                Player_Controller.MagnitolaPausaWalk();

                Go_Deactive();


            }
            if (AudioUsilitel_Prop)
            {

                // Sets both the quest flag and its variant value to 1 for slot 9. Code that reads
                // Items_Quest_2Var[9] sees this pickup as variant 1.
                Player_Controller.InventarController.Items_Quest[9] = true;
                Player_Controller.InventarController.Items_Quest_2Var[9] = 1;
                Player_Controller.IconItem_On_AudioUsil();
                Sound_Take_Play();


                Go_Deactive();
            }
            // Unlike most pickups, this branch does not call Go_Deactive. It hides ActionGO[0] and
            // changes the tag, so the object itself stays in the scene.
            if (Elevator_Predohr)
            {
                Player_Controller.InventarController.Items_Quest[15] = true;
                Player_Controller.InventarController.Items_Quest_2Var[15] = 1;
                Player_Controller.IconItem_On_Var(1, 15, 29, 1);
                ActionGO[0].SetActive(false);
                Sound_Take_Play();

                gameObject.tag = "Untagged";


            }
            if (Elevator_Predohr_Shitok)
            {
                // If the fuse is missing, a hint plays once, keyed by 1011, which is reset to -1.
                // If the fuse is held, it is consumed by clearing quest slot 15. Then ActionGO[0]
                // is shown, the glow trigger and sounds play, and Music[13] fades out.
                if (!Player_Controller.InventarController.Items_Quest[15] && Subtitles_Individ == 1011)
                {
                    Player_Controller.CutSceneController.Dorveno_Mind_Start(3);
                    Subtitles_Individ = -1;
                }
                if(Player_Controller.InventarController.Items_Quest[15])
                {
                    Player_Controller.InventarController.Items_Quest[15] = false;
                    ActionGO[0].SetActive(true);
                    Player_Controller.CutSceneController.Elements_Act[56].GetComponent<Animator>().SetTrigger("TextGlow");
                    Player_Controller.CutSceneController.Sound[16].Play();
                    Sound_Take_Play();
                    gameObject.tag = "Untagged";
                    Player_Controller.CutSceneController.Music[13].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
                }
            }
            // Writes quest slot 15, the same slot Elevator_Predohr uses. It also clears task state
            // 2 and enables element 10's collider before playing the door-crush sound.
            if (CarPredohl)
            {
                Player_Controller.IconItem_On(1, 15, 29);
                Player_Controller.InventarController.Items_Quest[15] = true;
                Player_Controller.InventarController.Tasks_Add_State[2] = 0;
                if (Player_Controller.CutSceneController)
                {

                    Player_Controller.CutSceneController.Elements_Act[10].GetComponent<BoxCollider>().enabled = true;
                }

                Player_Controller.CutSceneController.Predohl_DoorCrushSound();

                Sound_Take_Play();
                Go_Deactive();


            }
            if (Elevator_Podval)
            {

                Elevator_Podval_Start();
            }
            if (CascadeTube)
            {
                StartCoroutine(CascadeTube_Act());
                
            }
            if (Cascade_Richag)
            {
                StartCoroutine(Cascade_Richag_Act());
            }
            if (Neuro_Book)
            {
                StartCoroutine(Neuro_Book_Act());
                Go_Deactive();
            }
            if (Biblioteka_Puzzle)
            {
                StartCoroutine(Biblioteka_Puzzle_Act());
            }
            if (RAN_Capsula)
            {
                StartCoroutine(RAN_Capsula_Act());
            }
            if (RAN_Shlem)
            {
                StartCoroutine(RAN_Shlem_Act());
            }
            // Clears its own flag right after starting the coroutine, so later uses of this object
            // do not restart the megaphone comment.
            if (MegafonController)
            {
                StartCoroutine(MegafonController_Comment());
                MegafonController = false;
            }
            if (GraviPuzzle)
            {
                StartCoroutine(GraviPuzzle_Act());
            }
            if (Cerkov_Gate)
            {
                Cerkov_Gate_Func();
            }
            if (MelodyPuzzle)
            {
                // Plays the sound for this object's button index. If Music[0] is still playing,
                // its fader is told to turn the music off, so the puzzle tones are not drowned
                // out.
                MelodyPuzzleComp.PlaySound(MelodyPuzzle_Button);
                if(MelodyPuzzleComp.CutScene_ContComp.Music[0].isPlaying)
                {
                    MelodyPuzzleComp.CutScene_ContComp.Music[0].gameObject.GetComponent<Sound_FadeLevel>().SoundOff = true;
                }

            }
            if (Obogrevatel && !Player_Controller.InventarController.InventarOn)
            {
                StartCoroutine(Obogrevatel_On());
            }
            if (Slotmashine)
            {
                StartCoroutine(Slotmashine_On());
            }
            if (Slotmashine_Coin)
            {

               
                // Coins live in slot 16+3, which is 19. The hint path uses OR and the insert path
                // uses AND on the same two tests, so only one of them applies per press. The hint
                // plays once, keyed by 1012.
                if (!Player_Controller.InventarController.ItemsAll[16+3] || Player_Controller.InventarController.Coins == 0)
                {
                    if (Subtitles_Individ == 1012)
                    {
                        Player_Controller.CutSceneController.Dorveno_Mind_Start(7);
                        Subtitles_Individ = -1;
                    }

                }

                if (Player_Controller.InventarController.ItemsAll[16+3] && Player_Controller.InventarController.Coins >= 1)
                {
                    // StartCoroutine runs the coroutine up to its first yield straight away. Any
                    // code before that yield therefore sees Coins before the decrement on the next
                    // line.
                    StartCoroutine(Slotmashine_Coin_Done());
                    Player_Controller.InventarController.Coins--;
                }
            }
            if (Tros_Kreplenie)
            {
                Tros_Kreplenie_Func();

            }
            // Car_Toy_Phrase 1 starts the toy only while Car_Toy_Can is set. Phrase 2 plays remark
            // 45 and resets the phrase to 0, so that remark happens once.
            if (Car_Toy && !Car_Toy_State)
            {
                if (Car_Toy_Phrase == 1 && Car_Toy_Can)
                {
                    StartCoroutine(Car_Toy_Func());
                }
                if (Car_Toy_Phrase == 2)
                {
                    Player_Controller.CutSceneController.Dorveno_Mind_Uni(45, 0);
                    Car_Toy_Phrase = 0;
                }
            }
            if (BoatStarter)
            {
                Player_Controller.IconItem_On(1, 12, 71);
                Player_Controller.InventarController.Items_Quest[12] = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (BenzCan)
            {
                Player_Controller.IconItem_On(1, 13, 72);
                Player_Controller.InventarController.Items_Quest[13] = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (Propusk)
            {
                Player_Controller.InventarController.Propusk = true;
                Player_Controller.CutSceneController.CardHave = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (LebedkaRuchka)
            {
                Player_Controller.IconItem_On(1, 0, 43);
                Player_Controller.InventarController.Items_Quest[0] = true;
                Sound_Take_Play();
                Go_Deactive();

            }
            if (LebedkaPuzzle)
            {
                // On the first attempt, with LebedkaPuzzle_FirstDone at 0 and no handle in quest
                // slot 0, a hint is shown. The winch opens if the handle is held, if the puzzle
                // was done once (FirstDone is 1), or if LebedkaPuzzle_NoRuchka is set.
                if (LebedkaPuzzle_FirstDone == 0)
                {
                    if (!Player_Controller.InventarController.Items_Quest[0])
                    {
                        Lebedka_NoSubtitle();
                    }
                }
                if (Player_Controller.InventarController.Items_Quest[0] || LebedkaPuzzle_FirstDone == 1 || LebedkaPuzzle_NoRuchka)
                {
                    LebedkaOn();
                }
            }
            if (Velobike_Rul)
            {
                Velobike_Rul_PuzzleOn();

            }
            if (Mina_Lipuchka)
            {

                Mina_Lipuchka_PuzzleOn();

            }
            if (Bag_Diafilm)
            {
                StartCoroutine(Bag_Diafilm_Start());
            }
            if (Diafilm)
            {
                StartCoroutine(Diafilm_Start());
            }
            if (Plotina_Ventil)
            {
                // Without the NeedVD requirement the valve puzzle opens at once. With it, quest
                // slot 10 decides between the failure feedback and WD_Use.
                if (!Plotina_Ventil_NeedVD)
                {
                    Plotina_Ventil_PuzzleOn();
                }
                if (Plotina_Ventil_NeedVD)
                {
                    if (!Player_Controller.InventarController.Items_Quest[10])
                    {
                        // The missing-item text shows only once, keyed by 1005. The squeak sound
                        // after it plays on every press that finds it silent.
                        if (Subtitles_Individ == 1005)
                        {
                            StartCoroutine(Need_WD_Text());
                            Subtitles_Individ = -1;
                        }
                        if (!Sound[0].isPlaying)
                        {
                            // The pitch is randomised between 0.9 and 1.1 before each play so
                            // repeated squeaks do not sound identical. The isPlaying check stops
                            // them overlapping.
                            Sound[0].pitch = Random.Range(0.9f, 1.1f);
                            Sound[0].Play();
                        }
                    }
                    if (Player_Controller.InventarController.Items_Quest[10])
                    {

                        StartCoroutine(WD_Use());
                        Sound[1].Play();
                    }
                }
            }
            if (Dron)
            {
                // Marks drone slot 3 and removes the object, with no sound or icon.
                Player_Controller.InventarController.ItemsAll[3] = true;
                Go_Deactive();
            }
            if (Key)
            {
                Player_Controller.IconItem_On(0, 6, 38);
                Player_Controller.InventarController.ItemsAll[6] = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (Medic_Shpritz)
            {
                                
                // With whole counts this allows a pickup while MedicPack is below MedicShpric_Max.
                // For a maximum of 3, counts 0, 1 and 2 accept a syringe. At 3, NoMesto runs and
                // the syringe stays in the world.
                if (Player_Controller.InventarController.MedicPack <= Player_Controller.MedicShpric_Max-1)
                {
                    Player_Controller.InventarController.MedicPack++;
                    Sound_Take_Play();
                    Player_Controller.IconItem_On(2, 0, 33);

                    // Only the syringe with Medic_Shpritz_ID 1 sets FirstMedic and runs the
                    // first-medic cutscene.
                    if (Medic_Shpritz_ID == 1)
                    {
                        Player_Controller.InventarController.FirstMedic = true;
                        Player_Controller.CutSceneController.First_MedicAct();
                    }

                    Go_Deactive();
                }
                else
                {
                    NoMesto();
                }
                
            }
            if (KeyClassic)
            {

                // The icon is shown only when both Player_ID and Kurtka_Kofta_ID are 0. The quest
                // flag and sound below apply in every case.
                if (Player_Controller.Player_ID == 0 && Player_Controller.Kurtka_Kofta_ID == 0)
                {
                    Player_Controller.IconItem_On(1, 3, 37);
                }

                Player_Controller.InventarController.Items_Quest[3] = true;
                Sound_Take_Play();
                On_State = 0;
                // A negative KeyClassic_ID skips KeyClassic_Act. Zero and above run it before the
                // object is deactivated.
                if (KeyClassic_ID >= 0)
                {
                    KeyClassic_Act();
                }
                Go_Deactive();
            }
            if (Cepochka_Item)
            {
                // Picking up the chain resets task states 8 and 17 to 0. Cepochka_Item_ID 1 also
                // activates a save trigger.
                Player_Controller.InventarController.Items_Quest[4] = true;
                Player_Controller.InventarController.Tasks_Add_State[8] = 0;
                Player_Controller.InventarController.Tasks_Add_State[17] = 0;
                Sound_Take_Play();
                Player_Controller.IconItem_On(1, 4, 46);
                if (Cepochka_Item_ID == 1)
                {
                    Player_Controller.CutSceneController.Activate_SaveTrigger();
                }
                Go_Deactive();
            }
            if (Cepochka)
            {
                if (!Sound[1].isPlaying)
                {
                    Sound[1].Play();
                }
                // Without the chain item, task state 8 is set to 1 and the attempt is aborted.
                // With it, the attach coroutine starts and both colliders are disabled, so the
                // spot cannot be used twice. The SphereCollider is optional and is only touched if
                // present.
                if (!Player_Controller.InventarController.Items_Quest[4])
                {
                    Player_Controller.InventarController.Tasks_Add_State[8] = 1;
                    Cepochka_Abort();

                }
                if (Player_Controller.InventarController.Items_Quest[4])
                {
                    StartCoroutine(Cepochka_Set_1());
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    if (gameObject.GetComponent<SphereCollider>())
                    {
                        gameObject.GetComponent<SphereCollider>().enabled = false;
                    }
                }
            }
            if (Flashlight)
            {
                Player_Controller.InventarController.Phonar_Base = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (BabkaZamokPredohr)
            {
                StartCoroutine(BabkaZamokPredohr_Act());
            }
            if(Safe)
            {
                StartCoroutine(Safe_On());
            }

            if (Condens)
            {
                // The plain pickup path marks condenser slot 7 and clears both PhonarAutomat and
                // PhonarMusey.
                if (!Condens_Anim)
                {
                    Player_Controller.InventarController.ItemsAll[7] = true;
                    Player_Controller.InventarController.PhonarAutomat = false;
                    Player_Controller.InventarController.PhonarMusey = false;
                    // CondensPower is copied only when it is 1 or more. A lower value leaves the
                    // player's existing CondensatorPower unchanged.
                    if (CondensPower >= 1)
                    {
                        Player_Controller.InventarController.CondensatorPower = CondensPower;
                    }
                    Sound_Take_Play();
                    Go_Deactive();
                }
                if (Condens_Anim)
                {
                    StartCoroutine(Condensator_Anim_Start());
                }
            }
            if(Condens_Battery)
            {

                // Uses the same capacity rule as syringes: below Battery_Max the battery is taken
                // and the object removed, and otherwise NoMesto runs and it stays.
                if(Player_Controller.InventarController.Battery <= Player_Controller.Battery_Max - 1)
                {
                    TakeBattery();
                    Sound_Take_Play();
                    Go_Deactive();

                }
                else
                {
                    NoMesto();
                }
            }
            if (ToolUp)
            {
                Player_Controller.InventarController.ItemsAll[9] = true;
                Player_Controller.IconItem_On(0, 9, 65);

                // The two ifs are nested without braces, so ToolUp_Text runs only when the flag is
                // set and CutSceneController is assigned.
                if(ToolUp_Text)
                if (Player_Controller.CutSceneController)
                {
                    Player_Controller.CutSceneController.ToolUp_Text();
                }

                Sound_Take_Play();
                Go_Deactive();
            }
            if (DronUp)
            {
                Player_Controller.InventarController.ItemsAll[10] = true;
                Player_Controller.IconItem_On(0, 10, 57);
                Sound_Take_Play();
                Go_Deactive();
            }
            if (DetectorUp)
            {
                Player_Controller.InventarController.ItemsAll[11] = true;
                Player_Controller.IconItem_On(0, 11, 56);

                Sound_Take_Play();
                Go_Deactive();
            }
            if (GunUp)
            {
                Player_Controller.InventarController.ItemsAll[12] = true;
                Player_Controller.IconItem_On(0, 12, 63);

                Sound_Take_Play();
                Go_Deactive();
            }
            if (KeyUp)
            {
                Player_Controller.InventarController.ItemsAll[13] = true;
                Go_Deactive();
            }
            if (DedMoroz)
            {
                // Adds one food directly, with no check against Eat_Max, and also unlocks
                // achievement 40.
                Player_Controller.CutSceneController.Ach_Activation(40, 1f);
                Player_Controller.IconItem_On_Var(1, 14, 31, 1);
                Player_Controller.InventarController.ItemsAll[14] = true;
                Player_Controller.InventarController.Eat += 1;
                Player_Controller.InventarController.SetColor_Item(14, 1);
                Sound_Take_Play();
                Go_Deactive();
            }
            if (CrowBar)
            {
                Player_Controller.CutSceneController.TakeCrowbar();
                Sound_Take_Play();
                Go_Deactive();
            }
            if (TowerController)
            {
                Player_Controller.CutSceneController.TowerController_Done();
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            if(KeyUp_FastSet)
            {
                // Sets the same slot 13 as KeyUp, and also sets KeyUpgrade to 1 and KeyHacker in a
                // single step.
                Player_Controller.InventarController.ItemsAll[13] = true;
                Player_Controller.InventarController.KeyUpgrade = 1;
                Player_Controller.InventarController.KeyHacker = true;

                Go_Deactive();
            }
            if (Coin)
            {
                Player_Controller.IconItem_On(0, 16+3, 44);
                Player_Controller.InventarController.ItemsAll[16+3] = true;
                Player_Controller.InventarController.Coins++;
                Sound_Take_Play();
                Go_Deactive();
            }
            if (Eat)
            {
                // Food follows the capacity rule: it is taken only while Eat is below Eat_Max, and
                // otherwise it stays with NoMesto.
                if(Player_Controller.InventarController.Eat <= Player_Controller.Eat_Max - 1)
                {
                Player_Controller.IconItem_On(0, 14, 31);
                Player_Controller.InventarController.ItemsAll[14] = true;
                Player_Controller.InventarController.Eat += 1;
                Player_Controller.InventarController.SetColor_Item(14, 1);

                Sound_Take_Play();
                Go_Deactive();
                }
                else
                {
                    NoMesto();
                }

            }
            if(Details_Base)
            {
                // Only the count before the pickup is checked, and then the whole Details_Base_ID
                // is added. For Det_Max 10, a held count of 9 and an ID of 3, the result is 12.
                if (Player_Controller.InventarController.Details_Base <= Player_Controller.Det_Max - 1)
                {
                    Player_Controller.InventarController.Details_Base += Details_Base_ID;
                    // An ID of 1 or less shows the single-item icon. Larger IDs show the icon with
                    // the amount.
                    if (Details_Base_ID <= 1)
                    {
                        Player_Controller.IconItem_On(2, 1, 35);
                    }
                    else
                    {
                        Player_Controller.IconItem_Patron(2, 1, 35, Details_Base_ID);
                    }


                    Sound_Take_Play();
                    Go_Deactive();
                }
                else
                {
                    NoMesto();
                }

            }
            if(Himoz)
            {

                if (Player_Controller.InventarController.Himoz_Craft <= Player_Controller.Himoz_Max - 1)
                {
                    Player_Controller.InventarController.Himoz_Craft ++;
                    Player_Controller.IconItem_On(2, 2, 36);
                    Sound_Take_Play();
                    Go_Deactive();
                }
                else
                {
                    NoMesto();
                }

            }
            // These branches are checked only when SecondPartVar is set. The same flags have no
            // effect on objects without it.
            if (SecondPartVar)
            {

                if (TakeUziToilet)
                {
                    StartCoroutine(TakeUziToilet_Scene());
                }

                if (CardPort)
                {
                    StartCoroutine(CardPort_Set());
                }

                if (Card)
                {
                    StartCoroutine(Card_Take());
                }

                if (Lift_Final)
                {
                    StartCoroutine(Lift_Final_Scene());
                }

                if (Lift_Final2)
                {
                    StartCoroutine(Lift_Final_Scene2());
                }
                if (Fleshka_Read_Final)
                {
                    StartCoroutine(Fleshka_Read_Final_Scene());
                }

                if (Pogruzchik)
                {
                    StartCoroutine(PogruzchikFunc());
                    gameObject.GetComponent<BoxCollider>().enabled = false;

                }
                // The light, locker and bricket branches are nested under SCP_Block, so each needs
                // that flag as well as its own.
                if (SCP_Block)
                {
                    if(SCP_Light)
                    {
                        StartCoroutine(SCP_Light_On());
                    }
                    if (SCP_Locker)
                    {
                        StartCoroutine(SCP_Locker_Act());
                    }
                    if (MedicDoor_Bricket)
                    {
                        Player_Controller.InventarController.Items_Quest[14] = true;
                        Player_Controller.IconItem_On(1, 14, 39);
                        Sound_Take_Play();
                        Go_Deactive();
                    }
                }
                if (Plita)
                {
                    StartCoroutine(Plita_Start());
                }
                if (PlitaKofe)
                {
                    StartCoroutine(DrinkKofe());
                }

            }
            if (Drova)
            {
                Player_Controller.IconItem_On(1, 11, 69);
                Sound_Take_Play();

                Player_Controller.InventarController.Items_Quest[11] = true;
                Go_Deactive();
            }

            if (Pechka_Set)
            {
                // Hands this player to the stove script before CheckPechka, so the check runs
                // against the current player.
                Pechka_Script.Player_Controller = Player_Controller;
                Pechka_Script.CheckPechka();
            }


            if (Pechka_Zaslonka)
            {

                // Sets On_State to 16 and opens the damper. It enables the animator on ActionGO[0]
                // and disables this collider so it cannot be used again. It plays SoundTake
                // directly instead of through Sound_Take_Play.
                On_State = 16;
                Pechka_Script.Zaslonka_On();
                ActionGO[0].GetComponent<Animator>().enabled = true;
                gameObject.GetComponent<BoxCollider>().enabled = false;
                SoundTake.Play();
            }

            if (Zashigalka)
            {
                // Slot 18 decides the path. If a lighter is already held, the failure handler runs
                // and the object stays. Otherwise the icon is shown, the lighter is taken and the
                // object is removed.
                if (Player_Controller.InventarController.ItemsAll[18])
                {
                    
                        TakeZashigalka_Fail();
                    


                }

                if (!Player_Controller.InventarController.ItemsAll[18])
                {

                    Player_Controller.IconItem_On(0, 18, 32);

                    TakeZashigalka();

                    Go_Deactive();
                }


            }
            if (Zashigalka_Gaz)
            {
                Sound_Take_Play();
                // Gas sets Zashigalka_Level to 1, shows the gas icon and plays remark 8.
                Player_Controller.InventarController.Zashigalka_Level = 1;
                Player_Controller.CutSceneController.Dorveno_Mind_Uni(8, 1);
                Player_Controller.Icon_GAZ();
                Go_Deactive();
            }

            if(WDShka)
            {
                Player_Controller.IconItem_On(1, 10, 68);

                Player_Controller.InventarController.Items_Quest[10] = true;
                Sound_Take_Play();
                Go_Deactive();
            }
            if(Escalator_Controller)
            {

                StartCoroutine(Escalator_Controller_Corut());
            }

            if(Magnitola)
            {
                Magnitola_Off();
            }
            if(BabkaMayak)
            {

                StartCoroutine(BabkaMayak_Corut());
            }
            if(Tool_Perehodnik)
            {
                Player_Controller.InventarController.Items_Quest[5] = true;
                Player_Controller.IconItem_On(1, 5, 58);
                Sound_Take_Play();
                Go_Deactive();
            }
            if(Tool_Perehodnik_Broken)
            {
                // The broken adapter only plays a remark and changes the tag. It adds nothing to
                // the inventory.
                CutScene_ContComp.Dorveno_Mind(10, 0);
                gameObject.tag = "Untagged";
            }


            if (Door_Glazok)
            {
                // The unbraced if makes the peephole coroutine start only while Door_Glazok_State
                // is false.
                if(!Door_Glazok_State)
                StartCoroutine(Door_Glazok_On());
            }
            if(Books_And_Computers)
            {
                // The unbraced ifs mean that photo, book and 35MM need drone mode off as well as
                // the inventory closed. Terminal and metal box below only require the inventory to
                // be closed.
                if(!Player_Controller.InventarController.DronState)
                if (Photo && !Player_Controller.InventarController.InventarOn)
                {
                    PhotoOn();
                }
                if(!Player_Controller.InventarController.DronState)
                if (Book && !Player_Controller.InventarController.InventarOn)
                {
                    BookOn();
                }

                if (!Player_Controller.InventarController.DronState)
                if (Game35MM && !Player_Controller.InventarController.InventarOn)
                {
                    Game35MMOn();

                    // A nonzero comment id is passed to the coroutine and then set to 0, so the
                    // comment plays on the first use only.
                    if(Game35MMComment >= 1)
                    {
                        StartCoroutine(Game35MMCommentFunc(Game35MMComment));
                        Game35MMComment = 0;
                    }
                }

                if (Terminal && !Player_Controller.InventarController.InventarOn)
                {
                    // A powered terminal needs condenser slot 7 and CondensatorPower at or above
                    // PREDEL_To_On, and then opens with argument 0. If not, the no-power line
                    // shows only when NoEnergy_Message is set. A terminal without that requirement
                    // opens with argument 1.
                    if (Terminal_NeedCondens)
                    {
                        if (Player_Controller.InventarController.ItemsAll[7] && Player_Controller.InventarController.CondensatorPower >= Player_Controller.InventarController.PREDEL_To_On)
                        {
                            TerminalOn(0);
                        }
                        else if (Player_Controller.NoEnergy_Message)
                        {
                            Shitok_NoPower_Subtitle();
                        }
                    }
                    if(!Terminal_NeedCondens)
                    {
                        TerminalOn(1);
                    }

                }

                if(MetallBox_Puzzle && !Player_Controller.InventarController.InventarOn)
                {
                    // Uses the same power rule as the terminal. Here the no-power subtitle shows
                    // on every failed attempt, with no message flag.
                    if (Player_Controller.InventarController.ItemsAll[7] && Player_Controller.InventarController.CondensatorPower >= Player_Controller.InventarController.PREDEL_To_On)
                    {
                        MetallBox_PuzzleOn();
                    }
                    else
                    {
                        MetallBox_NoPower_Subtitle();
                    }
                }
                if (Dorveno_EWM)
                {
                    Dorveno_EWM_On_Func();
                }


            }


            if (Puzzle_Sborka)
            {

                // UslovieGO is an optional precondition object. When it is assigned, assembly runs
                // only while it is active, and otherwise remark 3 plays. When it is unassigned,
                // assembly runs directly. In both paths Puzzle_Sborka_Pause blocks the check.
                if (UslovieGO)
                {
                    if(UslovieGO.activeSelf)
                    {
                        if(!Puzzle_Sborka_Pause)
                        Puzzle_Sborka_On_Func_CheckDetail();
                    }
                    else
                    {
                        Player_Controller.CutSceneController.Dorveno_Mind_Start_Uni(3);   

                    }
                }
                else if (!Puzzle_Sborka_Pause)
                    Puzzle_Sborka_On_Func_CheckDetail();
            }

            if (Take_Karburator)
            {
                Take_Karburator_On();

            }

            if(Take_Karburator_Fin)
            {
                Player_Controller.IconItem_On_Var(1, 2, 45, 0);

                Take_Karburator_Fin_On();
                Sound_Take_Play();
                Go_Deactive();
            }

            if(Start_EWM_Translator)
            {
                StartCoroutine(Start_EWM_Translator_Func());
            }
            if(EWM_Translator)
            {
                StartCoroutine(EWM_Translator_On());
            }

            if(RAN_Terminal)
            {
                    StartCoroutine(RAN_Terminal_On());
            }

            if(Wheel_Set)
            {
                // Uses the same optional UslovieGO gate as assembly, but shows no message when the
                // object is inactive.
                if(UslovieGO)
                {
                    if(UslovieGO.activeSelf)
                    {
                        StartCoroutine(Wheel_Set_On());

                    }

                }
                else
                {

                    StartCoroutine(Wheel_Set_On());
                }
            }




            if(CarFastDone)
            {
                StartCoroutine(CarFastDone_Func());
            }


            if(AudioCasseta)
            {
                Player_Controller.IconItem_On(1, 6, 30);

                StartCoroutine(AudioCasseta_Take());
            }

            if(Domkrat)
            {
                // Uses the same optional UslovieGO gate: the jack runs only while the precondition
                // object is active, or always if none is assigned.
                if (UslovieGO)
                {
                    if (UslovieGO.activeSelf)
                    {
                        StartCoroutine(Domkrat_Func());
                    }
                }
                else
                {
                    StartCoroutine(Domkrat_Func());
                }
            }

            if(CarComputer)
            {
                Sound_Take_Play();
                Player_Controller.IconItem_On_Var(1, 2, 45, 1);

                CarComputerTake();

            }


            if (NivaKapot)
            {
                // The hood only closes when the TakeItem on ActionGO[1] reports On_State 5.
                if (ActionGO[1].GetComponent<TakeItem>().On_State == 5)
                {

                    NivaKapot_Close();
                }

            }
            if (NivaCar)
            {

                // An assigned UslovieGO triggers CarGarage_Activate before the entry check.
                if(UslovieGO)
                {
                    Player_Controller.CutSceneController.CarGarage_Activate();
                }
                

                // Entry happens on a passing door raycast or when CarGarage is set. CarGarage is
                // cleared after entry, so the garage route works once per set.
                if (CheckDoorRaycast(false) || CarGarage)
                {

                    StartCoroutine(NivaCarEnter());
                    CarGarage = false;
                }

            }

            if(Kachalka_Main)
            {
                // The swing activates only while ActionGO[0] is inactive.
                if(!ActionGO[0].activeSelf)
                {
                    KachalkaEnable();
                }

            }

            if(Kachalka_Sit)
            {
                Kachalka_Sit_Func();
                if(Kachalka_Stat)
                {
                    Player_Controller.CutSceneController.Stats_Activation_Kid_Gorka();

                }
            }

            if (Elevator_Button)
            {
                Elevator_Button_Func();
            }

            if(Gift)
            {
                StartCoroutine(Gift_Func());
            }

            // A value of -1 means this object has no subtitle. Any other value starts the subtitle
            // coroutine after all the branches above have run.
            if (Subtitles != -1)
            {

                StartCoroutine(SubtitlesStart());
            }


        }

        // This gate does not include the busy, death, photo-mode or free checks of the first
        // block. It needs the inventory closed, the menu check to pass and NivaInteractive on the
        // object.
        if (InventarController.CanAction && !InventarController.InventarOn && Check_MenuPause() && NivaInteractive)
        {
            if(Niva_Start)
            {
                StartCoroutine(Niva_Start_Corut());
            }

            if (Niva_Light)
            {
                // SendMessage looks up methods by their string name on Car_Component. With default
                // options, Unity reports an error if no receiver has that method, so renaming the
                // car methods breaks these calls.
                Car_Component.SendMessage("Sound_Tumbler_Play");
                Car_Component.SendMessage("Light_On_Off");
            }
            if (Niva_Radio && ActionGO[1].activeSelf)
            {
                // The unbraced if plays the tumbler click only when Audio_State[0] is set. The
                // radio toggle itself always runs.
                if(Player_Controller.Menu_Script.Audio_State[0])
                Car_Component.SendMessage("Sound_Tumbler_Play");

                Car_Component.SendMessage("Niva_Radio");
            }
            if (Niva_Radio_Vol_Plus)
            {
                // Raises volume in steps of 0.1 and caps it at 1, so 0.95 becomes 1. The higher
                // click pitch of 1.3 tells the player it went up, against 1.1 for down.
                Niva_Radio_Vol.volume += 0.1f;
                SoundTake.pitch = 1.3f;
                SoundTake.Play();
                if (Niva_Radio_Vol.volume >= 1)
                {
                    Niva_Radio_Vol.volume = 1;
                }
                Car_Component.SendMessage("Niva_Radio_Vol");
            }
            if (Niva_Radio_Vol_Minus)
            {
                // Lowers volume in steps of 0.1 with a floor of 0.1, so 0.15 would drop to 0.05
                // and is raised back to 0.1. The radio never goes fully silent.
                Niva_Radio_Vol.volume -= 0.1f;
                SoundTake.pitch = 1.1f;
                SoundTake.Play();
                if (Niva_Radio_Vol.volume <= 0.1f)
                {
                    Niva_Radio_Vol.volume = 0.1f;
                }
                Car_Component.SendMessage("Niva_Radio_Vol");

            }
            if (Niva_Radio_Plus && ActionGO[1].activeSelf)
            {
                Car_Component.SendMessage("Niva_Radio_Plus");
            }
            if (Niva_Radio_Minus && ActionGO[1].activeSelf)
            {
                Car_Component.SendMessage("Niva_Radio_Minus");
            }
            if (Niva_Dvornik)
            {
                Car_Component.SendMessage("Sound_Tumbler_Play");
                Car_Component.SendMessage("Dvornik");
            }

            if (NivaCar_Exit)
            {

                // Exit needs both NivaCar_Can_Exit and a passing door raycast.
                if (NivaCar_Can_Exit && CheckDoorRaycast(true))
                {
                    StartCoroutine(NivaCarExit());
                }
                if (!NivaCar_Can_Exit && !NivaCar_Can_Exit_Pause)
                {
                    // When exit is not allowed and no pause is set, remark 21 is queued only if
                    // the thought text is empty or null, so it does not replace a line already on
                    // screen.
                    if (Player_Controller.SubTextController.Dorveno_Mind_Text.text == null || Player_Controller.SubTextController.Dorveno_Mind_Text.text == "")
                    {
                        Player_Controller.CutSceneController.Dorveno_Mind_Uni(21, 0);
                        StartCoroutine(NivaCar_Can_Exit_Timer());
                    }
                }
            }


            if (NivaPredohlDoor)
            {
                StartCoroutine(NivaPredohlDoor_Open());
            }
            // The fuse puzzle in the car starts only while NivaPredohl_Puzzle_State is false.
            if (NivaPredohl && !NivaPredohl_Puzzle_State)
            {
                StartCoroutine(NivaPredohl_Puzzle());
            }

        }

    }
}
