/*
 * Runs a robot-death check every 2.1 seconds during the battle, and after the kill fades the music
 * and the scream sounds. When Act sees bot 0 dead in SCPMode, it starts ActSoundSCP and stops the
 * main timer. That coroutine sets RobotDead, which starts a 15 second wait and then turns on
 * MusicTime_Low. MusicTime_Up is the reverse path: it raises the volume and widens the screams,
 * and it is not set in this class.
 */
using UnityEngine;
public class CheckKillRobot : MonoBehaviour
{
public CutScene_Controller CutScene_ContComp;
public bool SCPMode;

public float _Timer;
public bool TimerMainWork = true;

public bool RobotDead;
public AudioSource MusicTime;
public bool MusicTime_Low;
public bool MusicTime_Up;
public float _Timer_MusicWait;
public AudioSource[] SoundsScream;

void Update()
{
  if (TimerMainWork)
  {
     _Timer += Time.deltaTime; 
  }

  // Act runs at most once per 2.1 seconds of accumulated time, not every frame.
  if(_Timer >= 2.1f)
  { Act(); _Timer = 0; }


  if(RobotDead)
  {
    // With the <= 15 guard the counter stops just past 15, so MusicTime_Low stays on from then
    // onward.
    if(_Timer_MusicWait <= 15)
    {
    _Timer_MusicWait += Time.deltaTime;
    }

  if(_Timer_MusicWait >= 15)
  {
  MusicTime_Low = true;
  }
  }


  if(MusicTime_Low)
  {  
   if(MusicTime.volume >= 0.01f)
     {
     // At 0.06 per second, a volume of 1.0 reaches the 0.1 scream threshold after about 15
     // seconds.
     MusicTime.volume -= Time.deltaTime*0.06f;
     }

   if(MusicTime.volume <= 0)
   {
    MusicTime.volume = 0;
   }


   if(MusicTime.volume <= 0.1f)
   {
     for(int i = 0; i < SoundsScream.Length; i++)
     {
      // Shrinking stops once maxDistance drops below 8, so the screams keep a small audible
      // radius.
      if(SoundsScream[i].maxDistance >= 8)
      {
       SoundsScream[i].maxDistance -= Time.deltaTime*3;
      }
     }
   }

  }



  if(MusicTime_Up)
  {
  if(MusicTime.volume <= 0.7f)
   {
   MusicTime.volume += Time.deltaTime*0.12f;
   }

    if(MusicTime.volume >= 0.7f)
     {
      // At 0.12 per second, a silent track reaches 0.7 after about 5.8 seconds, and then the whole
      // object deactivates, which also ends Update.
      this.gameObject.SetActive(false);
     }



    for(int i = 0; i < SoundsScream.Length; i++)
     {
      if(SoundsScream[i].maxDistance <= 70)
      {
       SoundsScream[i].maxDistance += Time.deltaTime*15;
      }
     }

  }

}


 private System.Collections.IEnumerator ActSoundSCP() 
{
if(CutScene_ContComp.SCP_Door == true)
{ CutScene_ContComp.Elements_Act[65].GetComponent<Base_Door_Script>().Open = 0; CutScene_ContComp.Elements_Act[65].GetComponent<Base_Door_Script>().CloseID = 0; }
CutScene_ContComp.Elements_Act[45].SetActive(true);
CutScene_ContComp.Elements_Act[52].SetActive(false);  CutScene_ContComp.Elements_Act[54].SetActive(false);

RobotDead = true;
CutScene_ContComp.BattleSCPDone = true;
CutScene_ContComp.DoorAfterBattleReset();

yield return new WaitForSeconds(3);
CutScene_ContComp.Sound[3].Play();
}





public void Act()
{
 if(SCPMode == true && CutScene_ContComp.SpawnController.Bot_List[0].GetComponent<Buratino_Controller>().DeadState == 1)
 {
  StartCoroutine(ActSoundSCP());
  // Setting -100 while TimerMainWork is false freezes the timer below 2.1, so Act and the
  // coroutine cannot fire again.
  _Timer = -100;
  TimerMainWork = false;
 }



}

}
