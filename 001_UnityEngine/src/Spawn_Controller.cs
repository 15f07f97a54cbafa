/*
 * Builds each level's enemy roster. Every Spawn_ method instantiates prefabs at the matching spawn
 * transforms and tunes their Buratino_Controller or Spider_Enemy fields. It then stores them in
 * Bot_List or Bot_List_Simple and mostly leaves them inactive, so other scripts can switch them on
 * later. Health is mostly set through Set_Life_Level, which scales a base value by the difficulty
 * in CutScene_ContComp.DifID. Per-index branches give chosen slots different settings, so the
 * order of the Inspector arrays matters. Most Buratino spawners end by starting NPC_Off, which
 * deactivates the whole Bot_List again 0.1 seconds later, and BotGO is scratch state that every
 * instantiation overwrites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Spawn_Controller : MonoBehaviour
{
    /// <summary>
    /// Source of DifID, which every spawner reads through Set_Life_Level and some read directly to
    /// switch behaviour or speed. Spawn_Ran_Podval_Spiders also reaches the player controller
    /// through it.
    /// </summary>
    public CutScene_Controller CutScene_ContComp;

    public GameObject BotPrefab;
    /// <summary>
    /// Indexed in step with BotPrefab_Uni and Bot_List. Its length fixes how many Buratino bots a
    /// loop spawns, and Spawn_Toilet_Bot needs at least five entries because it reads slots 3 and
    /// 4.
    /// </summary>
    public Transform[] Spawn_Point;
    /// <summary>
    /// Optional per-slot prefab overrides. A null entry falls back to BotPrefab, and a non-null
    /// entry also gets the large health and the bar setup. The array must be at least as long as
    /// Spawn_Point in the methods that read it, or indexing throws.
    /// </summary>
    public GameObject[] BotPrefab_Uni;

    /// <summary>
    /// Overwritten by each Instantiate call, so after a spawner returns it holds the last bot
    /// created. TargetPointsSet reads it rather than its parameter.
    /// </summary>
    public GameObject BotGO;
    /// <summary>
    /// Reallocated by every Buratino spawner, so a new call drops the references from the previous
    /// one. Those earlier objects stay in the scene.
    /// </summary>
    public GameObject[] Bot_List;

    /// <summary>
    /// Indexed in step with Spawn_Point_Simple. Every spider or drone spawner reads
    /// BotPrefab_Simple[i] for each simple spawn point, so this array must be at least that long.
    /// </summary>
    public GameObject[] BotPrefab_Simple;
    public Transform[] Spawn_Point_Simple;

    public GameObject Bot_Simple_GO;
    public GameObject[] Bot_List_Simple;

    /// <summary>
    /// An existing bot in the scene, not one spawned here. Spawn_Podval_Bots and
    /// Spawn_RAN_Slushanki only re-tune its health, its bar values and a few speeds.
    /// </summary>
    public Buratino_Controller BuratinoController;
    public RandomPointsBuratino Random_Points_Buratino;

    /// <summary>
    /// Bot_List gets one bot per spawn point, all from BotPrefab with base health 37 and Uvorot_Can
    /// off. For example, at DifID 0 each bot gets 29.6 health. Slot-specific tweaks follow the
    /// deactivation, and they still apply because fields on an inactive object stay writable.
    /// </summary>
    public void Spawn_Robot_Kid_Tunnel()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);

              BotGO.GetComponent<Buratino_Controller>().Target_Autolook();

            BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(37);

            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.8f;
            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;


            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = false;

            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = false;

            BotGO.SetActive(false);

            // Slot 3 appears in both index checks, so it gets Uvorot_Can as well as the aggressive
            // settings. Slot 4 only gets the aggressive settings.
            if (i == 2 || i == 3)
            {
                BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
            }


            if (i == 3 || i == 4)
            {
                BotGO.GetComponent<Buratino_Controller>().StopWhenAttack = false;
                BotGO.GetComponent<Buratino_Controller>().Agression = true;
                BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;
            }
        }

        // Started by name, so renaming NPC_Off without updating these strings stops the delayed
        // pass from running.
        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Every slot gets the same setup: base health 85 and difficulty-gated Attack_Phasa_Score. Each
    /// bot is also switched to ShkalaMode with LifeForShkala equal to its scaled health, so at
    /// DifID 2 both are 110.5.
    /// </summary>
    public void Spawn_Robot_SCP()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);

                  BotGO.GetComponent<Buratino_Controller>().Variants_Bot = 2;
             BotGO.GetComponent<Buratino_Controller>().Target_Autolook();

            BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(85);
            // Copied after Set_Life_Level, so the bar value matches the difficulty-scaled health
            // rather than the base 85.
            BotGO.GetComponent<Buratino_Controller>().LifeForShkala = BotGO.GetComponent<Buratino_Controller>().Life;
            BotGO.GetComponent<Buratino_Controller>().ShkalaMode = true;

            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.9f;
            BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.8f;
            // Multiplies the value the prefab already holds. Because each bot is a fresh instance,
            // the factor applies once per bot.
            BotGO.GetComponent<Buratino_Controller>().Dist_Predel_Fast *= 0.8f;
            BotGO.GetComponent<Buratino_Controller>().RandomRun = false;
            BotGO.GetComponent<Buratino_Controller>().Can_Zahvat = true;

            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;


            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;

            // Also true for DifID 0, so this covers both of the two lower difficulty levels.
            if (CutScene_ContComp.DifID <= 1)
            {
                BotGO.GetComponent<Buratino_Controller>().Attack_Phasa_Score = true;
            }


            BotGO.GetComponent<Buratino_Controller>().Agression = true;
            BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;
             BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

            BotGO.GetComponent<Buratino_Controller>().ZahvatPoint_Up();

            BotGO.GetComponent<Buratino_Controller>().Zahvat_Veroyatnost = 4;
            BotGO.GetComponent<Buratino_Controller>().Zahvat_Absolute = true;

            BotGO.GetComponent<Buratino_Controller>().StopWhenAttack = false;

            BotGO.GetComponent<Buratino_Controller>().SoundStepsScript.SecontMetallStep = true;
            BotGO.GetComponent<Buratino_Controller>().StepDust_Can = true;
            BotGO.GetComponent<Buratino_Controller>().CanAttack_InAgregat = true;

            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = true;
            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;
            BotGO.GetComponent<Buratino_Controller>().DetailParticleOn = true;


            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Deactivates the simple list at once and the Buratino list after the NPC_Off delay. Each list
    /// must be filled with non-null objects first, because a null element throws inside the
    /// foreach.
    /// </summary>
    public void NPC_OffFast()
    {
        StartCoroutine("NPC_Off");

        foreach (GameObject Bot_GO in Bot_List_Simple)
        {
            Bot_GO.SetActive(false);
        }
    }


    /// <summary>
    /// Runs as a coroutine. It waits 0.1 seconds, then deactivates every Bot_List entry as it
    /// stands at that moment. If another spawner reallocates Bot_List during the wait, the pass
    /// acts on the new array. A null slot, such as those Spawn_Toilet_Bot leaves empty, throws
    /// here.
    /// </summary>
    IEnumerator NPC_Off()
    {
        yield return new WaitForSeconds(0.1f);


        foreach (GameObject Bot_GO in Bot_List)
        {
            Bot_GO.SetActive(false);
        }
    }

    /// <summary>
    /// One BotPrefab bot per spawn point with base health 60 and running enabled. The component's
    /// navAgent is filled from the same object before NavMesh_Offset(0.15f) is called on it. Only
    /// slot 1 keeps moving while it attacks.
    /// </summary>
    public void Spawn_Robot_RailStation()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);

                  BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(60f);

            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
            BotGO.GetComponent<Buratino_Controller>().RunSpeed = 3.2f;

            if (i == 1)
            {
                BotGO.GetComponent<Buratino_Controller>().StopWhenAttack = false;
            }

            // CanRunGlobal is set here and again after the bot is stored in Bot_List. Both writes
            // hit the same component, so the value ends up true.
            BotGO.GetComponent<Buratino_Controller>().CanRunGlobal = true;
            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.0f;
            BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.8f;

            BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;

            BotGO.GetComponent<Buratino_Controller>().Can_Zahvat = true;
            BotGO.GetComponent<Buratino_Controller>().RandomRun = false;

            BotGO.GetComponent<Buratino_Controller>().Spontann_Run = true;
             BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

            BotGO.GetComponent<Buratino_Controller>().navAgent = BotGO.GetComponent<NavMeshAgent>();
            BotGO.GetComponent<Buratino_Controller>().NavMesh_Offset(0.15f);

            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = true;
            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Grows the bot by adding 0.1 to every scale axis. A unit-scale bot becomes 1.1, and the
    /// callers that then multiply by 1.05 bring it to 1.155.
    /// </summary>
    public void Dark_kid(Buratino_Controller Buratino_Controller_Comp)
    {
        Buratino_Controller_Comp.gameObject.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
    }

    /// <summary>
    /// For each slot, a BotPrefab_Uni entry (if present) replaces BotPrefab. That entry also gets
    /// base health 200 and the bar setup. Slots 0 and 1 are then re-tuned with Dark_kid and base
    /// health 70.
    /// </summary>
    public void Spawn_Robot_Kid_Home()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            // The two checks are exclusive and together cover null and non-null, so BotGO is
            // assigned on every pass.
            if (BotPrefab_Uni[i] == null)
            {
                BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);
            }

            if (BotPrefab_Uni[i] != null)
            {
                BotGO = Instantiate(BotPrefab_Uni[i], Spawn_Point[i].position, Quaternion.identity);
      
                // Life
            BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(200);
            Debug.Log(" !!!!!!!!!!!!!!!!!!!!!!!             EnemyLife  " +  BotGO.GetComponent<Buratino_Controller>().Life + "  !!!!!!!!!!!!!!!!!!  ");
      
            BotGO.GetComponent<Buratino_Controller>().Spontann_Run_Max = 4;
            BotGO.GetComponent<Buratino_Controller>().Spontann_Run = true;

            BotGO.GetComponent<Buratino_Controller>().RunSpeed = 2.3f;

                BotGO.GetComponent<Buratino_Controller>().ChangeRobotVoice.ChangeSounds();
                BotGO.GetComponent<Buratino_Controller>().LifeForShkala = BotGO.GetComponent<Buratino_Controller>().Life;
                BotGO.GetComponent<Buratino_Controller>().Life_Ref_2 = BotGO.GetComponent<Buratino_Controller>().Life;
                BotGO.GetComponent<Buratino_Controller>().ShkalaMode = true;
                if (CutScene_ContComp.DifID <= 1)
                {
                    BotGO.GetComponent<Buratino_Controller>().Attack_Phasa_Score = true;
                }
            }

            BotGO.GetComponent<Buratino_Controller>().Target_Autolook();
            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

            if (i == 0 || i == 1)
            {
                Dark_kid(BotGO.GetComponent<Buratino_Controller>());

                BotGO.GetComponent<Buratino_Controller>().Variants_Bot = 2;

                   // This overwrites the 200-based health for slots 0 and 1. On a slot that also
                   // has a Uni prefab, LifeForShkala and Life_Ref_2 keep the earlier value because
                   // they were set before this line.
                   BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(70);

                BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = false;
                BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.9f;

                BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

                if (CutScene_ContComp.DifID <= 1)
                {
                    BotGO.GetComponent<Buratino_Controller>().Attack_Phasa_Score = true;
                }



                // Applied after Dark_kid, so the growth compounds. A scale of 1 becomes 1.1 and
                // then 1.155.
                BotGO.transform.localScale *= 1.05f;
            }

            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = false;
            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Spawns exactly two BotPrefab bots, at spawn points 3 and 4, and fills only those Bot_List
    /// slots. The other slots stay null. No NPC_Off pass is started here; each bot is deactivated
    /// directly instead.
    /// </summary>
    public void Spawn_Toilet_Bot()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        //0
        BotGO = Instantiate(BotPrefab, Spawn_Point[3].position, Quaternion.identity);
        BotGO.GetComponent<Buratino_Controller>().Target_Autolook();
        BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

        Dark_kid(BotGO.GetComponent<Buratino_Controller>());

        // Base health 90, for example 117 at DifID 2.
        BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(90);

        BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = false;
        BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.9f;
        BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.9f;

        BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

        BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;
        BotGO.GetComponent<Buratino_Controller>().Agression = true;

        BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

        Bot_List[3] = BotGO;

        Bot_List[3].GetComponent<Buratino_Controller>().CanRunGlobal = false;
        Bot_List[3].transform.localScale *= 1.05f;
        BotGO.SetActive(false);

        //1
        BotGO = Instantiate(BotPrefab, Spawn_Point[4].position, Quaternion.identity);
        BotGO.GetComponent<Buratino_Controller>().Target_Autolook();
        BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

        Dark_kid(BotGO.GetComponent<Buratino_Controller>());

        BotGO.GetComponent<Buratino_Controller>().Variants_Bot = 2;

          BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(90);

        BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
        BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.9f;
        BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.9f;

        BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

        BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;
        BotGO.GetComponent<Buratino_Controller>().Agression = true;

        BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

        Bot_List[4] = BotGO;

        Bot_List[4].GetComponent<Buratino_Controller>().CanRunGlobal = false;
        Bot_List[4].transform.localScale *= 1.05f;
        BotGO.SetActive(false);
    }

    /// <summary>
    /// Refills both lists in one call: Bot_List from the Buratino spawn points, then
    /// Bot_List_Simple from the simple ones.
    /// </summary>
    public void Spawn_Cascade_Bots()
    {
        Spawn_Cascade_Bots_OldVersion();
        Spawn_Cascade_Slushanki();
    }

    /// <summary>
    /// Gives Uni-prefab slots base health 500, with the bar set to that value and the NavMeshAgent
    /// base offset lowered to -0.05. Every bot then gets running, Spontann_Run and Jump_to_Player,
    /// and has CanLost turned off.
    /// </summary>
    public void Spawn_Cascade_Bots_OldVersion()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            if (BotPrefab_Uni[i] == null)
            {
                BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);
            }

            if (BotPrefab_Uni[i] != null)
            {
                BotGO = Instantiate(BotPrefab_Uni[i], Spawn_Point[i].position, Quaternion.identity);

                BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(500);

                BotGO.GetComponent<NavMeshAgent>().baseOffset = -0.05f;

                BotGO.GetComponent<Buratino_Controller>().LifeForShkala = BotGO.GetComponent<Buratino_Controller>().Life;
                BotGO.GetComponent<Buratino_Controller>().Life_Ref_2 = BotGO.GetComponent<Buratino_Controller>().Life;

                BotGO.GetComponent<Buratino_Controller>().ShkalaMode = true;
            }


            if (i == 0 || i == 1)
            {
                Dark_kid(BotGO.GetComponent<Buratino_Controller>());

                BotGO.GetComponent<Buratino_Controller>().Variants_Bot = 1;

                // A flat 5, not passed through Set_Life_Level, so these two slots have the same
                // health at every difficulty. It also overrides the 500 of a Uni prefab placed in
                // slot 0 or 1.
                BotGO.GetComponent<Buratino_Controller>().Life = 5;

                BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
                BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.2f;

                BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

                BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.8f;

            }

            // Only slot 2 gets Target_Autolook and the 30 look distance. Other slots keep the
            // prefab's look settings.
            if (i == 2)
            {
                BotGO.GetComponent<Buratino_Controller>().Target_Autolook();
                BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;
            }


            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = true;
            Bot_List[i].GetComponent<Buratino_Controller>().RandomRun = false;

            Bot_List[i].GetComponent<Buratino_Controller>().Spontann_Run = true;

            Bot_List[i].GetComponent<Buratino_Controller>().Jump_to_Player = true;
            Bot_List[i].GetComponent<Buratino_Controller>().CanLost = false;

            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// One Spider_Enemy per simple spawn point with base health 80, for example 64 at DifID 0. The
    /// difficulty is passed on through Diff, and the prefab's NavMeshAgent speed is cut by 20
    /// percent, so a speed of 5 becomes 4.
    /// </summary>
    public void Spawn_Cascade_Slushanki()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(80);
            BotGO.GetComponent<Spider_Enemy>().Diff = CutScene_ContComp.DifID;
            BotGO.GetComponent<Spider_Enemy>().navAgent.speed *= 0.8f;

            BotGO.SetActive(false);

            Bot_List_Simple[i] = BotGO;
        }
    }

    /// <summary>
    /// Simple slots 3 and 4 get base health 100, and every other slot gets 20. It then chains into
    /// Spawn_Road8_Kid, so one call fills both lists and starts an NPC_Off pass.
    /// </summary>
    public void Spawn_Road8_Drones()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            if (i != 3 && i != 4)
            {
                BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(20);

                BotGO.SetActive(false);

                Bot_List_Simple[i] = BotGO;
            }


            if (i == 3 || i == 4)
            {
                BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(100);

                BotGO.SetActive(false);

                Bot_List_Simple[i] = BotGO;
            }
        }

        Spawn_Road8_Kid();
    }

    /// <summary>
    /// Same tuning as the rail station bots, with base health 80 and without the NavMesh offset or
    /// the slot-1 exception.
    /// </summary>
    public void Spawn_Road8_Kid()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);

              BotGO.GetComponent<Buratino_Controller>().Target_Autolook();

             BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(80);

            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;

            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
            BotGO.GetComponent<Buratino_Controller>().RunSpeed = 3.2f;

            BotGO.GetComponent<Buratino_Controller>().CanRunGlobal = true;
            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.0f;
            BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.8f;

            BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;

            BotGO.GetComponent<Buratino_Controller>().Can_Zahvat = true;
            BotGO.GetComponent<Buratino_Controller>().RandomRun = false;

            BotGO.GetComponent<Buratino_Controller>().Spontann_Run = true;

             BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

            BotGO.GetComponent<Buratino_Controller>().navAgent = BotGO.GetComponent<NavMeshAgent>();

            Bot_List[i] = BotGO;

            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = true;
            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Every bot uses material 3, Shoot_Trash and AgentType_River, and has global running turned
    /// off. Only slot 0 is deactivated, and no NPC_Off pass is started, so the other bots stay
    /// active in the scene. Slots 1 and 2 additionally get FreezeStart_Function.
    /// </summary>
    public void Spawn_Forest_Kid()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);
            BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(100);
            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 3;
            BotGO.GetComponent<Buratino_Controller>().ChangeMat(3);

            BotGO.GetComponent<Buratino_Controller>().Shoot_Trash = true;
            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;

            BotGO.GetComponent<Buratino_Controller>().RunSpeed = 3.2f;
            BotGO.GetComponent<Buratino_Controller>().CanRunGlobal = false;
            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 1.0f;
            BotGO.GetComponent<Buratino_Controller>().Anim_WalkSpeed_Base = 0.8f;

            BotGO.GetComponent<Buratino_Controller>().Attack_Alwaise = true;

             BotGO.GetComponent<Buratino_Controller>().Damage_FromNPC *= 1.2f;

            BotGO.GetComponent<Buratino_Controller>().navAgent = BotGO.GetComponent<NavMeshAgent>();

            BotGO.GetComponent<Buratino_Controller>().NavMesh_Offset(0.15f);

            Bot_List[i] = BotGO;

            // Called after the bot is stored, on the same component, so Bot_List[i] and BotGO
            // refer to one object here.
            Bot_List[i].GetComponent<Buratino_Controller>().AgentType_River();

            if (i == 1 || i == 2)
            {
                BotGO.GetComponent<Buratino_Controller>().FreezeStart_Function();
            }

            if (i == 0)
            {
                BotGO.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Simple slots 5, 6 and 7 get base health 100 and a difficulty speed boost. Every other slot
    /// gets base health 20.
    /// </summary>
    public void Spawn_DeadCity_Drones()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            if (i != 5 && i != 6 && i != 7)
            {
                BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(20);

                BotGO.SetActive(false);

                Bot_List_Simple[i] = BotGO;
            }

            if (i == 5 || i == 6 || i == 7)
            {
                BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(100);

                    // The speed factor is 1.2 at DifID 1 and 1.5 at DifID 2, so a speed of 4
                    // becomes 4.8 or 6. At DifID 0, or any other value, the prefab speed is kept.
                    if (CutScene_ContComp.DifID == 1)
                {
                    BotGO.GetComponent<Spider_Enemy>().navAgent.speed *= 1.2f;
                }

                if (CutScene_ContComp.DifID == 2)
                {
                    BotGO.GetComponent<Spider_Enemy>().navAgent.speed *= 1.5f;
                }
                
                    BotGO.SetActive(false);

                Bot_List_Simple[i] = BotGO;
            }
        }
    }

    /// <summary>
    /// Uni-prefab slots get base health 650 with the bar set to match. Every bot gets a 40 look
    /// distance. Slot 2 is given a point list to follow, and slots 0 and 1 are re-tuned with
    /// Dark_kid and base health 100.
    /// </summary>
    public void Spawn_Robot_Village()
    {
        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            if (BotPrefab_Uni[i] == null)
            {
                BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Quaternion.identity);
            }

            if (BotPrefab_Uni[i] != null)
            {
                BotGO = Instantiate(BotPrefab_Uni[i], Spawn_Point[i].position, Quaternion.identity);

                BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(650);
                BotGO.GetComponent<Buratino_Controller>().LifeForShkala = BotGO.GetComponent<Buratino_Controller>().Life;
                BotGO.GetComponent<Buratino_Controller>().Life_Ref_2 = BotGO.GetComponent<Buratino_Controller>().Life;

                BotGO.GetComponent<Buratino_Controller>().ShkalaMode = true;
            }

            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 40;

            // Runs while BotGO still holds this slot's bot, which is the object TargetPointsSet
            // edits.
            if (i == 2)
            {
                TargetPointsSet(BotGO.GetComponent<Buratino_Controller>());
            }

            if (i == 0 || i == 1)
            {
                Dark_kid(BotGO.GetComponent<Buratino_Controller>());

                BotGO.GetComponent<Buratino_Controller>().Variants_Bot = 1;

                BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(100);

                BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = false;
                BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.9f;

                BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 1;
            }

            Bot_List[i] = BotGO;
            BotGO.SetActive(false);
        }

        StartCoroutine("NPC_Off");
    }

    /// <summary>
    /// Works on the BotGO field, not on the parameter. It turns Target_Point on and assigns
    /// BuratinoPoints from Random_Points_Buratino as that bot's Target_Point_List.
    /// </summary>
    public void TargetPointsSet(Buratino_Controller BuratinoController)
    {
        BotGO.GetComponent<Buratino_Controller>().Target_Point = true;
        BotGO.GetComponent<Buratino_Controller>().Target_Point_List = Random_Points_Buratino.BuratinoPoints;
    }


    /// <summary>
    /// Fills both lists: deactivated Spider_Enemy units with base health 20, then BotPrefab bots
    /// that use each spawn point's rotation. Those bots are left active with FreezeStart_Function
    /// called, and no NPC_Off pass is started.
    /// </summary>
    public void Spawn_River_Bots()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(20);

            BotGO.SetActive(false);

            // KomarSpeed_Var is set only for DifID 0 and 1. At DifID 2 the prefab's value stays.
            if (CutScene_ContComp.DifID == 0)
            {
                BotGO.GetComponent<Spider_Enemy>().KomarSpeed_Var = 0.6f;
            }

            if (CutScene_ContComp.DifID == 1)
            {
                BotGO.GetComponent<Spider_Enemy>().KomarSpeed_Var = 0.82f;
            }

            Bot_List_Simple[i] = BotGO;
        }

        Bot_List = new GameObject[Spawn_Point.Length];

        for (int i = 0; i < Spawn_Point.Length; i++)
        {
            BotGO = Instantiate(BotPrefab, Spawn_Point[i].position, Spawn_Point[i].rotation);

                BotGO.GetComponent<Buratino_Controller>().Life = Set_Life_Level(70);

            BotGO.GetComponent<Buratino_Controller>().WalkSpeed_Base_Main = 0.8f;
            BotGO.GetComponent<Buratino_Controller>().LookTarget_dist = 30;

            BotGO.GetComponent<Buratino_Controller>().Other_Material_ID = 3;
            BotGO.GetComponent<Buratino_Controller>().ChangeMat(3);

            BotGO.GetComponent<Buratino_Controller>().Shoot_Trash = true;
            BotGO.GetComponent<Buratino_Controller>().Uvorot_Can = true;
            BotGO.GetComponent<Buratino_Controller>().RunSpeed = 3.2f;

            BotGO.GetComponent<Buratino_Controller>().navAgent = BotGO.GetComponent<NavMeshAgent>();
            BotGO.GetComponent<Buratino_Controller>().NavMesh_Offset(0.15f);

            Bot_List[i] = BotGO;
            Bot_List[i].GetComponent<Buratino_Controller>().CanRunGlobal = true;

            BotGO.GetComponent<Buratino_Controller>().FreezeStart_Function();
        }
    }

    /// <summary>
    /// Re-tunes the existing BuratinoController for one of two phases. _Var 1 sets base health
    /// 1,000,000 (800,000 at DifID 0) and spawns the spiders. _Var 2 sets base health 700 with the
    /// bar values copied from it. Any other _Var changes nothing.
    /// </summary>
    public void Spawn_Podval_Bots(int _Var)
    {
        if (_Var == 1)
        {
            BuratinoController.Life = Set_Life_Level(1000000);
            Spawn_Ran_Podval_Spiders();
        }

        if (_Var == 2)
        {
            BuratinoController.Life = Set_Life_Level(700);
            BuratinoController.LifeForShkala = BuratinoController.Life;
            BuratinoController.Life_Ref_2 = BuratinoController.Life;

            BuratinoController.ShkalaMode = true;
        }
    }

    /// <summary>
    /// Scales a base health by difficulty: DifID 0 multiplies by 0.8, DifID 1 by 1.0 and DifID 2 by
    /// 1.3. Any other DifID returns the base value unchanged. For example, 60 becomes 48, 60 or 78.
    /// </summary>
    float Set_Life_Level(float Life_Ref)
    {
        if (CutScene_ContComp.DifID == 0)
        {
            Life_Ref *= 0.8f;
        }

        if (CutScene_ContComp.DifID == 1)
        {
            Life_Ref *= 1.0f;
        }

        if (CutScene_ContComp.DifID == 2)
        {
            Life_Ref *= 1.3f;
        }

        return Life_Ref;
    }

    /// <summary>
    /// Each spider is handed the player controller and runs LookDetect. CanLost is turned off, the
    /// laser distance is 3 and the speed is set to 3. Slots 4 and 5 are raised to speed 5 instead
    /// of calling Spider_FootRays_06.
    /// </summary>
    public void Spawn_Ran_Podval_Spiders()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(60);

            BotGO.GetComponent<Spider_Enemy>().TranslatePlayer
                (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller);

            BotGO.GetComponent<Spider_Enemy>().LookDetect();

            BotGO.GetComponent<Spider_Enemy>().CanLost = false;
            BotGO.GetComponent<Spider_Enemy>().LaserCanDist = 3;
            BotGO.GetComponent<Spider_Enemy>().navAgent.speed = 3;

            if (i == 4 || i == 5)
            {
                BotGO.GetComponent<Spider_Enemy>().navAgent.speed = 5;
            }

            else
            {
                BotGO.GetComponent<Spider_Enemy>().Spider_FootRays_06();
            }

            BotGO.SetActive(false);

            Bot_List_Simple[i] = BotGO;
        }
    }

    /// <summary>
    /// Every slot gets base health 60 and a fixed speed of 5, and is stored deactivated.
    /// </summary>
    public void Spawn_Spiders_Battle_0()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(60);
            BotGO.GetComponent<Spider_Enemy>().navAgent.speed = 5;
            BotGO.SetActive(false);

            Bot_List_Simple[i] = BotGO;
        }
    }

    /// <summary>
    /// Spawns every simple prefab twice. The list is twice the number of spawn points, and the
    /// second pass stores its spiders from index Spawn_Point_Simple.Length onward.
    /// </summary>
    public void Spawn_Spiders_Battle()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length * 2];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(40);

            // In this first pass, slots 2 and 5 keep the prefab's CanLost, and all other slots get
            // it turned off.
            switch (i)
            {
                case 2:
                    break;

                case 5:
                    break;

                default:

                    BotGO.GetComponent<Spider_Enemy>().CanLost = false;
                    break;
            }

            // Only non-Komar spiders are set to speed 5. Komar units keep their prefab speed.
            if (BotGO.GetComponent<Spider_Enemy>().Komar == false)
            {
                BotGO.GetComponent<Spider_Enemy>().navAgent.speed = 5;
            }

            BotGO.SetActive(false);

            Bot_List_Simple[i] = BotGO;
        }

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(40);

            // In the second pass the exempt slots are 3 and 5 instead of 2 and 5.
            switch (i)
            {
                case 3:
                    break;

                case 5:
                    break;

                default:

                    BotGO.GetComponent<Spider_Enemy>().CanLost = false;
                    break;
            }

            if (BotGO.GetComponent<Spider_Enemy>().Komar == false)
            {
                BotGO.GetComponent<Spider_Enemy>().navAgent.speed = 5;
            }

            BotGO.SetActive(false);

            Bot_List_Simple[i + Spawn_Point_Simple.Length] = BotGO;
        }


        // Fixed indices that need at least nine simple spawn points, or indexing throws. With
        // exactly nine, index 8 is the last spider of the first pass and index 17 the last of the
        // second.
        Bot_List_Simple[8].GetComponent<Spider_Enemy>().Komar_Shoot = true;
        Bot_List_Simple[17].GetComponent<Spider_Enemy>().Komar_Shoot = true;

    }


    /// <summary>
    /// Tunes simple slots 0 to 3 one by one. Slots 4 and higher keep their prefab health and are
    /// not deactivated here. The method then turns the existing BuratinoController into a boss with
    /// base health 2200, which is 2860 at DifID 2.
    /// </summary>
    public void Spawn_RAN_Slushanki()
    {
        Bot_List_Simple = new GameObject[Spawn_Point_Simple.Length];

        for (int i = 0; i < Spawn_Point_Simple.Length; i++)
        {
            BotGO = Instantiate(BotPrefab_Simple[i], Spawn_Point_Simple[i].position, Quaternion.identity);

            if (i == 0)
            {
                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(60);
                BotGO.SetActive(false);
                // Called after SetActive(false), so the material change is made on an already
                // inactive object.
                BotGO.GetComponent<Spider_Enemy>().ChangeMaterial();
            }

            if (i == 1 || i == 2 || i == 3)
            {
                BotGO.GetComponent<Spider_Enemy>().Life = Set_Life_Level(30);

                BotGO.GetComponent<Spider_Enemy>().CanLost = false;

                BotGO.GetComponent<Spider_Enemy>().MinaExplode_EnemyDamage = 0.3f;
                BotGO.GetComponent<Spider_Enemy>().MinaExplode_PlayerDamage = 0.6f;

                BotGO.SetActive(false);
            }

            // Slots 2 and 3 also fall in the previous check, so they get the mine damage values as
            // well as Komar_Shoot.
            if (i == 2 || i == 3)
            {
                BotGO.GetComponent<Spider_Enemy>().Komar_Shoot = true;
            }


            Bot_List_Simple[i] = BotGO;
        }

        BuratinoController.Life = Set_Life_Level(2200);
        BuratinoController.LifeForShkala = BuratinoController.Life;
        BuratinoController.Life_Ref_2 = BuratinoController.Life;
        BuratinoController.ShkalaMode = true;
        // These multiply the controller's current values. Calling this method again compounds
        // them, so run speed becomes 1.44 times the original.
        BuratinoController.RunSpeed *= 1.2f;
        BuratinoController.Damage_FromNPC_Shoot *= 0.6f;

        BuratinoController.CanLost = false;
        BuratinoController.Anim_WalkSpeed_Base *= 1.2f;
    }
}
