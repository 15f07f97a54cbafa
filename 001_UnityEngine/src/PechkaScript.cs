/*
 * Handles use of a stove through CheckPechka, which hands over Drova from quest item 11 and plays
 * voiced hints. It completes the puzzle through TakeItem when Drova is set, ItemsAll[18] is held
 * with Zashigalka_Level at least 0.9, and ZaslonkaOpen is true. Each call starts a 4 s ActPause
 * during which further calls do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PechkaScript : MonoBehaviour
{
    public PlayerController Player_Controller;
    public bool ActPause;
    public bool Drova;
    public bool ZaslonkaOpen;
    public GameObject DrovaGO;
    public int ZaslonkaText;
    public AudioSource DrovaSetAudio;
    public AudioSource FireSoundStart;
    public TakeItem Take_Item;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Zaslonka_On()
    {
        ZaslonkaOpen = true;
        Debug.Log("ZaslonkaOpen = true");
    }

    public void Drova_On()
    {
        Drova = true;
        DrovaGO.SetActive(true);
    }

    public void CheckPechka()
    {
        if (!ActPause)
        {
            //Запуск пещерки.
            if (Drova && Player_Controller.InventarController.Zashigalka_Level >= 0.9f && Player_Controller.InventarController.ItemsAll[18])
            {          
                if (!ZaslonkaOpen)
                {
                    if(ZaslonkaText == 0) { Player_Controller.CutSceneController.Partner_Sound_Play(11); }
                    if (ZaslonkaText == 2) { Player_Controller.CutSceneController.Partner_Sound_Play(12); }
                    ZaslonkaText++;
                    if(ZaslonkaText >= 4) { ZaslonkaText = 0; }
                }

                if (ZaslonkaOpen)
                {
                    Debug.Log("Win  Pechka!!!!!!!!");
                    // Turning off the collider stops any further interaction once solved.
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                    Take_Item.CameraAnimTarget_Uni();
                    Take_Item.PechkaPuzzle();
                }
            }


            //Подсказка дрова.
            if (Drova && Player_Controller.InventarController.ItemsAll[18] && Player_Controller.InventarController.Zashigalka_Level <= 0.1f || Drova && !Player_Controller.InventarController.ItemsAll[18])
            {
                // && binds tighter than ||, so this hint plays when Drova is set and item 18 is
                // held at level 0.1 or less, or when Drova is set without item 18. Levels between
                // 0.1 and 0.9 give no hint.
                Player_Controller.CutSceneController.Dorveno_Mind(4, 1);
            }
            

            //Подсказка конверт.
            if (!Drova && !Player_Controller.InventarController.Items_Quest[11])
            {
                Player_Controller.CutSceneController.Dorveno_Mind(3, 1);
            }



            //Конверт вручается.
            if (Player_Controller.InventarController.Items_Quest[11])
            {
                // Runs after the hint checks, so the call that hands over the envelope plays no
                // hint; the next call sees Drova set.
                Drova = true;
                DrovaGO.SetActive(true);
                Player_Controller.InventarController.Items_Quest[11] = false;
                Take_Item.On_State = 17;
                DrovaSetAudio.Play();
            }


            StartCoroutine(ActPause_Set());
        }
    }



    /// <summary>
    /// CheckPechka tests the flag first, so calls during these 4 s are ignored.
    /// </summary>
    IEnumerator ActPause_Set()
    {
        ActPause = true;

        yield return new WaitForSeconds(4f);
        ActPause = false;
    }



}
