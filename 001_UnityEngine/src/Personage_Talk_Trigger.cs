/*
 * Plays a character's phrases through CutScene_Controller.Subtitles_Uni in three modes. The dialog
 * mode advances Fact_Phrase up to Phrase_End whenever the player is within DistTalk of
 * CenterTarget and the per-phrase wait has passed. The loop mode (Loop_ID 1) plays a random
 * Loop_Text_ID line every Loop_Interval seconds. The trigger mode (Trigger_ID 1) starts the dialog
 * on entry. TimerTo, ReadyToTalk, Fact_Phrase and Fact_Phrase_ID carry dialog progress between
 * calls.
 */
using UnityEngine;
using System.Collections;

public class Personage_Talk_Trigger : MonoBehaviour
{
    public string TargetName = "PlayerPrefab";

    public int Fact_Phrase;
    public int Fact_Phrase_ID;
    public float[] TimerToTalk;

    public string[] TextRef;

    public  Animator PersonageAnim;
    public string[] Animation_Set;

    private float TimerTo;

    public CutScene_Controller CutScene_ContComp;

    public Transform Player_TR;
    public Transform CenterTarget;

    public int Phrase_Start = 20;
    public int Phrase_End = 23;

    public float DistTalk = 2;
    public bool ReadyToTalk = true;

    private float TimerTo_Dist = 0.5f;




    [Header("   автоматический режим, когда есть 1, например, то перс кричит залупленно ________________________________________________________")]
    public int Loop_ID;
    private float TimerLoop = 4;
    public float Loop_Interval = 6;
    public int[] Loop_Text_ID;

    private int Loop_RandomText;


    public float Subtitles_Dist = 9;
    public bool ShowSubtitles = true;



    [Header("   Вариант триггера, что происходит когда заходим в него ________________________________________________________")]
    public int Trigger_ID;


    [Header("   источник звука ________________________________________________________")]
    public int Voice_Id;

    public bool PodvalTalk;
    public bool FirstDone;


    void Start()
    {

    }
    IEnumerator Test()
    {
        yield return new WaitForSeconds(3);

    }


    /// <summary>
    /// Setting Loop_ID to 0 stops loop lines; after two seconds the dialog restarts at
    /// Phrase_Start, and the collider is then disabled so entry cannot restart it.
    /// </summary>
    IEnumerator Sliper_Dialog_Start()
    {
        Loop_ID = 0;
        yield return new WaitForSeconds(2);
        Fact_Phrase = Phrase_Start;
        Fact_Phrase_ID = 0;
        Sliper_Dorveno_Dialog();

        gameObject.GetComponent<BoxCollider>().enabled = false;
    }


    void Update()
    {
        if (TimerTo >= 0)
        {
            TimerTo -= Time.deltaTime;
        }

        // The distance check runs every 0.5 seconds rather than every frame.
        TimerTo_Dist -= Time.deltaTime;
        if(TimerTo_Dist <= 0) 
        {

            Check_CanTalk();
            TimerTo_Dist = 0.5f;
        }

        // Типо Лупа ест каждые 6 секунд.
        if (Loop_ID == 1) 
        {

            TimerLoop -= Time.deltaTime;
            if (TimerLoop <= 0)
            {
                Loop_TextPlay();
                TimerLoop = Loop_Interval;

            }
        }
    }

    public void Loop_TextPlay()
    {
        // Integer Random.Range excludes the upper bound, so any index of Loop_Text_ID can be
        // picked; an empty array would fail at the lookup below.
        Loop_RandomText = Random.Range(0, Loop_Text_ID.Length);

        // здесь паказываем субтитры, если подходим близко 

        if (Vector3.Distance(Player_TR.position, CenterTarget.position) <= Subtitles_Dist)
        {
            ShowSubtitles = true;
        }
        else 
        {
            ShowSubtitles = false;
        }
        // This registers the trigger with the controller, with ShowSubtitles already set from the
        // distance, before the loop line is played.
        CutScene_ContComp.PersonageTalkTrigger = gameObject.GetComponent<Personage_Talk_Trigger>();
        CutScene_ContComp.Subtitles_Uni(Loop_Text_ID[Loop_RandomText], Voice_Id);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == TargetName) 
        {

            if (Trigger_ID == 1) 
            {
                StartCoroutine(Sliper_Dialog_Start());
            }
        }
    }

    public void Check_CanTalk()
    {
        // Comparing a Transform with false uses Unity's object-to-bool conversion, so this is true
        // when the field is unassigned or destroyed; the player is then found through the menu and
        // loader chain, each link checked first.
        if (Player_TR == false)
        {
            if (CutScene_ContComp.Scene_Loaded.Menu_Script)
            {
                if (CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script)
                {
                    Player_TR = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;
                }
            }
        }


        if (Player_TR)
        {
            // здесь идет расчет дистанции между игроком и центром
            if (Vector3.Distance(Player_TR.position, CenterTarget.position) <= DistTalk && ReadyToTalk && TimerTo <= 0.2f)
            {
                Sliper_Dorveno_Dialog();
            }
        }
    }


    public void Sliper_Dorveno_Dialog() 
    {
        if(PodvalTalk == false) 
        { 
            CutScene_ContComp.Subtitles_Uni(Fact_Phrase, Voice_Id);
        }

        // In PodvalTalk mode, phrase 20 plays only once (FirstDone) and phrases from 21 play every
        // time; a phrase below 20 plays nothing but still advances.
        if (PodvalTalk == true)
        {
            if (Fact_Phrase == 20 && FirstDone == false)
            {
                CutScene_ContComp.Subtitles_Uni(Fact_Phrase, Voice_Id);
                FirstDone = true;
            }
            if (Fact_Phrase >= 21) 
            {
                CutScene_ContComp.Subtitles_Uni(Fact_Phrase, Voice_Id);
            }
        }

        // ReadyToTalk blocks Check_CanTalk and is set true again only when a phrase remains, so
        // the dialog stops after Phrase_End plays.
        ReadyToTalk = false;
        if (PersonageAnim)
        {
            if(Animation_Set[Fact_Phrase_ID] != null) 
            {
                PersonageAnim.SetTrigger(Animation_Set[Fact_Phrase_ID]);
            }
            
        }


        // Example with Phrase_Start 20 and Phrase_End 23: phrases 20 to 22 each advance the ID to
        // 1, 2 and 3, and 23 plays last. TimerToTalk and Animation_Set therefore need four
        // entries. The next phrase waits until TimerTo falls to 0.2, which takes TimerToTalk minus
        // 0.2 seconds.
        if (Fact_Phrase <= Phrase_End - 1)
        {
            Fact_Phrase += 1;
            Fact_Phrase_ID += 1;
            TimerTo = TimerToTalk[Fact_Phrase_ID];
            Debug.Log("TimerToTalk - " + TimerTo);
            ReadyToTalk = true;
        }

    }

}
