/*
 * Runs the boss fight's music and switches the bot's Hard_Target_Mode on and off. While the fight
 * lasts, Update fades the loop track up unless the chorus track is playing, and counts how long
 * the loop has been loud. It also toggles the bot's mode on a random timer and calls CheckDist
 * every 0.3 seconds. CheckDist starts a chorus when the player is near the bot, and triggers a
 * cutscene once at a life threshold. Once SpiderDead is set, both tracks fade out at 0.2 per
 * second.
 */
using UnityEngine;

public class Spider_Battle_Controller : MonoBehaviour
{
    public float TimerMax = 8f;
    public float TimerUpdateState = 0.3f;
    public float NearBotDist = 100f;
    public bool SpiderDead;

    public CutScene_Controller CutScene_ContComp;
    public bool Check_2_Shkaf;

    public GameObject Bot;
    public Transform BotTr;
    public Transform PlayerTr;
    public float TimerUp;

    public AudioSource BattleMusicLoop;
    public AudioSource BattleMusicPripev;
    public AudioClip BattleMusicPripev1, BattleMusicPripev2;

    public bool PripevVar;

    public bool NearBot;

    public float LoopTime;

    void Start()
    {
        Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode = true;
    }

    void OnEnable()
    {
        Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode = true;

    }

    public void CheckDist()
    {
        NearBotDist = Vector3.Distance(PlayerTr.position, BotTr.position);

        if(NearBotDist <= 25f)
        {
            NearBot = true;
        }
        else
        {
            NearBot = false;
        }

        // A chorus starts only when none is playing, the player is within 25 units, the bot is out
        // of hard mode, and the loop has been loud for 20 seconds. Within 12 units, the second
        // clip is used.
        if(!BattleMusicPripev.isPlaying && NearBot && !Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode && LoopTime >= 20)
        {
            if (NearBotDist <= 12f)
            {
                BattleMusicPripev.clip = BattleMusicPripev2;
            }
            else
            {
                BattleMusicPripev.clip = BattleMusicPripev1;
            }

            BattleMusicPripev.Play();
            PripevVar = !PripevVar;
        }

        // Fires once, when Life drops to two thirds of LifeForShkala; for example, 300 gives a
        // threshold of 200.
        if (Check_2_Shkaf && Bot.GetComponent<Buratino_Controller>().Life <= Bot.GetComponent<Buratino_Controller>().LifeForShkala/1.5f)
        {
            CutScene_ContComp.PartnerFlyToShkaf2();
            Check_2_Shkaf = false;
        }
    }

    void Update()
    {
        if (SpiderDead)
        {
            if (BattleMusicLoop.volume >= 0.01f)
            {
                BattleMusicLoop.volume -= Time.deltaTime * 0.2f;
            }

            if (BattleMusicPripev.volume >= 0.01f)
            {
                BattleMusicPripev.volume -= Time.deltaTime * 0.2f;
            }
        }

        if (!SpiderDead)
        {
            // LoopTime counts only while the loop is at 0.3 volume or higher; any dip below that
            // restarts the 20-second wait for a chorus.
            if(BattleMusicLoop.volume >= 0.3f)
            {
                LoopTime += Time.deltaTime;
            }
            else
            {
                LoopTime = 0;
            }


            if (!BattleMusicPripev.isPlaying)
            {
                if (BattleMusicLoop.volume <= 0.99f)
                {
                    // The loop rises quickly, at 1.5 per second, but sinks at 0.3 per second while
                    // a chorus plays.
                    BattleMusicLoop.volume += Time.deltaTime * 1.5f;

                }
            }
            else
            {
                if (BattleMusicLoop.volume >= 0.01f)
                {
                    BattleMusicLoop.volume -= Time.deltaTime * 0.3f;

                }
            }


            TimerUpdateState -= Time.deltaTime;

            if(TimerUpdateState <= 0)
            {
                CheckDist();

                TimerUpdateState = 0.3f;
            }
       
            TimerUp += Time.deltaTime;

    
            if (TimerUp >= TimerMax)
            {
                // After each flip, hard mode lasts 13 to 18 seconds and normal mode 8 to 15
                // seconds before the next flip.
                Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode = !Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode;

                if (Bot.GetComponent<Buratino_Controller>().Hard_Target_Mode)
                {
                    TimerMax = Random.Range(13f, 18f);
                }
                else
                {
                    TimerMax = Random.Range(8f, 15f);
                }
                TimerUp = 0;
            }

        }
       
    }
}
