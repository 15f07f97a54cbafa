/*
 * Drives the player character's sound effects and voice lines through many AudioSource and
 * AudioClip fields assigned in the Unity inspector, one public method per sound event for
 * animation events and gameplay scripts to call. Most methods pick a clip, often at random from an
 * array, set pitch and volume on a shared source and play it, so a later call on the same source
 * replaces the earlier sound. Several methods read PlayerController state, such as stairs
 * direction, death, water steps or clothing, to decide whether and how to play. Awake mutes the
 * item and walk sources and OnEnable unmutes them one second later. Short timed delays run as
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_Sound_Controller : MonoBehaviour
{
   public PlayerController Player_Controller;
   public AudioSource BodyHit;
   /// <summary>
   /// Last clip index picked by Body_Hit; Body_Hit draws from 0 to 2, so BodyHitClip needs at least
   /// three entries.
   /// </summary>
   private int BodyHitID;
   public AudioClip[] BodyHitClip;

   [Header(" Item ________________________________________________________")]
   public AudioClip[] Take_Item_Clip;
   public AudioClip[] Off_Item_Clip;
   public AudioSource Take_Item_Sound;   
   public AudioSource Off_Item_Sound;   
   public AudioClip NeedDetail;   
   public AudioSource Take_Item_Base;
   public AudioClip[] Take_Item_Base_Clip;
   public AudioSource Flashlight;

   public AudioSource Detector_Bip_Sound;
   public AudioSource Detector_Loop_Sound;

   [Header(" Stairs____________________________________________________")]

   public AudioSource Stairs;
   /// <summary>
   /// Stairs_Sound draws this from 0 to 2, so StairsClip needs three entries.
   /// </summary>
   private int StairsID;
   public AudioClip[] StairsClip;
   public AudioSource StairsReady;
   public AudioClip[] StairsReadyClip;

   [Header(" Heart ____________________________________________________")]

   public AudioSource HeartHard;

    

   [Header(" Action ____________________________________________________")]

   public Transform BodySounds;

   public AudioSource Fall_Sound;
   public AudioSource Walk_Loop;
   public AudioSource Sit_Sound;
   public AudioSource Attack_Flow;
   public AudioClip[] Attack_Flow_Clip;
   /// <summary>
   /// Shared by Attack_Flow_Play and SnowBall_Play; both draw 0 to 2, so both clip arrays need
   /// three entries.
   /// </summary>
   private int Attack_Flow_ID;

   public AudioClip[] SnowBall_Clip;
   public AudioSource Shteker_Sound;
   public AudioClip[] Shteker_Sound_Clip;

   public AudioClip KeyOnContactClip;
   public AudioClip NoPower;
   private int JumpFin_Splash_ID;
   public AudioClip[] JumpFin_Splash_Clip;
   public AudioSource JumpFin_Splash;
   public AudioClip GorkaScratch_Sound1;
   public AudioClip GorkaScratch_Sound2;
   public AudioSource GorkaScratch;
   public AudioSource ActionBase;
   public AudioSource TakeSnowBall;
   public AudioClip TakeSnowBall_Clip;

   [Header(" Inventar Interface ____________________________________________________")]

   public AudioSource InventarOn;
   public AudioClip[] InventarOn_Off;

   public AudioClip[] InventarBip_Clip;
   public AudioSource InventarBip;
   public AudioSource InventarBip2;

   public AudioSource FailSound;

   [Header(" Inventar Act ____________________________________________________")]
   private int EatID;
   public AudioClip[] EatSoundClip;
   public AudioSource ProgressSound;
   public AudioSource EatSound;
   public AudioSource BatterySound;

   [Header(" Book ____________________________________________________")]
   public AudioSource Book_OnOff;
   public AudioClip[] Book_OnOff_Clip;
   public AudioSource Book_Select;
   public AudioClip Book_Select_Clip;   

   [Header(" Radio ____________________________________________________")]
   public AudioSource RadioBip;
   public AudioSource TextWriteSound;
   public AudioClip TextWriteSoundClip;

   [Header(" Techno_Uni ____________________________________________________")]
   public AudioSource Power_Fail;   
   public AudioClip Power_Fail_Clip;

   [Header(" Tool Act ____________________________________________________")]
   public AudioSource Tool_Luk_Start;
   public AudioSource Tool_Luk_Move;
   public AudioSource Tool_Luk_Scrip;
   public AudioSource Tool_Luk_AbortS;
   public AudioClip[] Tool_Luk_Start_Clip;
   public AudioClip[] Tool_Luk_Done_Clip;
   public AudioClip[] Tool_Luk_Abort_Clip;
   public AudioClip[] Tool_Luk_Scrip_Clip;
   public AudioClip[] Tool_Wood_Scrip_Clip;  
   /// <summary>
   /// Random index into Tool_Wood_Scrip_Clip, drawn from 0 to 2 when Tool_Luk_Scrip_Play is called
   /// with ID 1.
   /// </summary>
   private int Scrip_ID;
   /// <summary>
   /// Despite its name, this random offset from -0.2 to 0.2 is added to the volume of the wood
   /// scrape, not its pitch.
   /// </summary>
   private float Scrip_Pitch;

   [Header(" Key Magnet ____________________________________________________")]
   public AudioSource Key_On;
   public AudioSource Key_Enter;
   public AudioSource Key_Loop;
   public AudioSource Key_Error;
   public AudioSource Key_Done;

   [Header(" Radiation ____________________________________________________")]
   public AudioSource RadiationBip;
   public AudioSource RadiationBip_Hard;

   [Header(" QTE  ____________________________________________________")]
   public AudioSource QTE_On;
   public AudioSource QTE_Off;
   public AudioSource QTE_Loop;
   public AudioSource QTE_Shkala;

   [Header(" Voice ____________________________________________________")]
   public AudioSource Voice_ActJump;
   /// <summary>
   /// Flipped by each Jump_Start call so that successive jump voices alternate between
   /// Voice_ActJump and Voice_ActJump2.
   /// </summary>
   public bool Voice_ActJump_2_Var;
   /// <summary>
   /// Holds whichever of the two jump voice sources Jump_Start picked on its latest call.
   /// </summary>
   public AudioSource Voice_ActJump_Base;
   public AudioSource Voice_ActJump2;
   /// <summary>
   /// Pitch offset added to jump voices; set to 0.22 in Jump_Start and 0.23 in Jump_End for the
   /// listed player states, otherwise 0.
   /// </summary>
   public float VoicePitchAdd;
   private int Jump_ID;
   public AudioClip[] Voice_Jump_Start;
   public AudioClip[] Voice_Jump_End;
   public AudioClip[] Voice_Attac_Tool;
   public AudioClip[] Dorveno_HardJumpScream;
   public AudioClip[] Dorveno_TakeBigProp;
   /// <summary>
   /// Next index into Dorveno_TakeBigProp; cycles 0 to 4.
   /// </summary>
   public int _ID_BigProp;
   /// <summary>
   /// Countdown in seconds before Dorveno_TakeBigProp_Sound may play again; its first line waits 2
   /// seconds.
   /// </summary>
   public float _Timer = 2f;

   public AudioSource Voice_HMM;
   private int HMM_ID;
   /// <summary>
   /// Index played by the previous Voice_HMM_Play call, used to reroll once against an immediate
   /// repeat.
   /// </summary>
   private int HMM_ID_Cash;
   public AudioClip[] Voice_HMM_Clip;

   [Header(" Dead Scream ____________________________________________________")]
   public AudioClip[] Dead_ScreamClip;
   private int Dead_ID;
   public AudioSource Voice_Dead;
   
   public AudioClip ZahvatScream_Clip;   
   public AudioClip ZahvatWin_Clip;
   public AudioClip ZahvatDanger_Clip;
   public AudioClip[] ZahvatTryClip;
   private int ZahvatTry_ID;   
   public AudioClip Dead_ScreamClip_Killer;

   [Header(" Breathe ____________________________________________________")]
   public AudioSource Voice_Breathe;
   public AudioSource Voice_BreatheHard;
   
   [Header(" Damage Scream ____________________________________________________")]
   public AudioClip[] Damage_ScreamClip;   
   private int Damage_ID;
   public AudioSource Voice_Damage;
   /// <summary>
   /// Index of the previous damage scream, used by Damage_Scream_Play to reroll once against an
   /// immediate repeat.
   /// </summary>
   private int Damage_ID_Cash;
   public AudioSource DorvenoUdivlenie;     

   [Header(" Attac Scream ____________________________________________________")]
   public AudioClip[] Attac_ScreamClip;
   private int Attac_ID;
   public AudioSource Voice_Attac;   

   [Header(" Attac Scream ____________________________________________________")]
   public AudioClip[] KashelClip;
   private int Kashel_ID;
   public AudioSource Kashel;   
   public AudioClip FrostSignalSound;   
   public AudioClip HungrySignalSound;   
   public AudioClip Dorveno_Hmm;
   public AudioClip Dorveno_Wow;
   

   [Header(" Weapon Sound ____________________________________________________")]
   public AudioClip[] PatronShootGunSet_Audio;
   private int PatronShootGunSet_ID;
   public AudioSource PatronShootGunSet;   
   public AudioSource ShootGunReload_Act;   
   public AudioClip PatronEmpty;   
   public AudioClip[] GunGilza;   
   public AudioClip[] UziGilza;
   public AudioClip Gun_ReloadSound;   
   public AudioClip Uzi_ReloadSound;
   public AudioClip Uzi_ReloadSound2;   
   public AudioSource ShootHvost_OneShot;
   public AudioClip[] ShootHvost;
   /// <summary>
   /// Current position in the ShootHvost rotation used by GunShoot_HvostPlay.
   /// </summary>
   private int ShootHvost_ID;

   [Header(" RunUstalost Sound ____________________________________________________")]
   public AudioSource RunUstalost;
   public AudioSource RunUstalost_Once;


    [Header(" Dron Sound ____________________________________________________")]
   public AudioSource DronLightBip;

   [Header(" QTE Sounds ____________________________________________________")]
   public AudioSource QTE_ActTrue;
   public AudioSource QTE_ActFalse;
   public AudioClip WaterDeadSoundClip;

   [Header(" Sound Pricel ____________________________________________________")]
   public AudioClip GunPricel_OnSound;
   public AudioClip GunPricel_OffSound;
   public AudioClip GunPregrada_OnSound;
   public AudioClip GunPregrada_OffSound;

    /// <summary>
    /// Random.Range with ints excludes the upper bound, so this picks 0 to 4 and EatSoundClip needs
    /// five entries.
    /// </summary>
    public void EatSoundFunc(){
        EatID = Random.Range(0, 5);  
        EatSound.clip = EatSoundClip[EatID];
        EatSound.Play();
    }

    void Start(){
      // Detaching this source from its parent means it no longer follows the player's transform,
      // and deactivating the former parent no longer disables it.
      if (ShootHvost_OneShot){
      ShootHvost_OneShot.gameObject.transform.parent = null;
      }
    }

  
    /// <summary>
    /// True plays the drone blip lower (pitch 0.9), false higher (pitch 1.1).
    /// </summary>
    public void DronLightBip_On(bool _ID){
        if (_ID){
          DronLightBip.pitch = 0.9f;
        }else{
          DronLightBip.pitch = 1.1f;        
        }
        DronLightBip.Play();
    }
    
    public void BatterySetSoundFunc(){
        BatterySound.Play();
    }
    public void TakeSnowBall_Play(){
      // Resets clip, volume and pitch because this source is also used for shell casing sounds,
      // which leave their own random volume and pitch on it.
      TakeSnowBall.clip = TakeSnowBall_Clip;
      TakeSnowBall.volume = 1;
      TakeSnowBall.pitch = 1;
      TakeSnowBall.Play();
    }

    /// <summary>
    /// Meant to be called repeatedly while something progresses: each call only updates volume and
    /// pitch and starts the loop once. For example _Volume 0 gives volume 0 and pitch 0.3, and
    /// _Volume 1 gives volume 0.5 and pitch 0.7.
    /// </summary>
    public void ProgressSoundFunc(float _Volume){
        ProgressSound.volume = _Volume * 0.5f;
        ProgressSound.pitch = 0.3f + _Volume * 0.4f;
        ProgressSound.loop = true;
        if (!ProgressSound.isPlaying){
        ProgressSound.Play();
        }

    }

     public void ProgressSoundStop(){
      // Clearing loop as well as stopping leaves the source ready for ProgressSoundFunc to set
      // looping again.
      ProgressSound.loop = false;      
      ProgressSound.Stop();
    }



    public void Body_Hit(){            
            BodyHitID = Random.Range(0,3);
            BodyHit.pitch = Random.Range(0.9f, 1.2f);
            BodyHit.clip = BodyHitClip[BodyHitID];
            BodyHit.Play();             
    }

    /// <summary>
    /// Does nothing while a damage scream is still playing, so rapid hits don't cut each other off.
    /// _ID is the exclusive upper bound of the clip index: with _ID 4 the index is 0 to 3.
    /// </summary>
    public void Damage_Scream_Play(int _ID){

        if (!Voice_Damage.isPlaying ){            
            Damage_ID = Random.Range(0,_ID);
            // A single reroll makes a repeat of the previous scream less likely but still
            // possible.
            if (Damage_ID == Damage_ID_Cash){
                Damage_ID = Random.Range(0,_ID);
            }
            Voice_Damage.clip = Damage_ScreamClip[Damage_ID];
            Voice_Damage.pitch = Random.Range(0.9f, 1.1f);
            // Damage screams play at half volume while the player is in a car.
            if (!Player_Controller.InCar){
            Voice_Damage.volume = 1f;
            }else{
              Voice_Damage.volume = 0.5f;  
            }
            // An empty slot in Damage_ScreamClip is skipped silently, but Damage_ID_Cash is still
            // updated below.
            if (Voice_Damage.clip != null){
            Voice_Damage.Play(); 
            }
            Damage_ID_Cash = Damage_ID;
        }
     
    }

 /// <summary>
 /// The _ID argument is not used. Jump_End is called with volume 1, which always passes the 0.8
 /// threshold there, so this plays the hard-landing scream at volume 1.
 /// </summary>
 public void Damage_Scream_PlayOtskok(int _ID){

       Jump_End(0, 1f);
      
    }

    /// <summary>
    /// Both death screams are delayed 0.1 seconds through a coroutine, and both play on Voice_Dead,
    /// which the Zahvat methods also use.
    /// </summary>
    public void Dead_Scream_Play(){
        StartCoroutine(Dead_Scream_Play_Corut());
    }
    public void Dead_Scream_Play_Killer(){
        StartCoroutine(Dead_Scream_Play_Corut_Killer());
    }

    IEnumerator Dead_Scream_Play_Corut_Killer(){
        yield return new WaitForSeconds(0.1f);             
            Voice_Dead.clip = Dead_ScreamClip_Killer;
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);
            Voice_Dead.volume = 1f;
            Voice_Dead.Play();          
    }

    IEnumerator Dead_Scream_Play_Corut(){
        yield return new WaitForSeconds(0.1f);             
            // The upper bound Length - 1 is exclusive, so the index runs from 0 to Length - 2.
            Dead_ID = Random.Range(0,Dead_ScreamClip.Length - 1);
            Voice_Dead.clip = Dead_ScreamClip[Dead_ID];
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);
            Voice_Dead.volume = 1f;
            Voice_Dead.Play();          
    }
    public void VoiceAttack(){                         
            // Index runs from 0 to Attac_ScreamClip.Length - 2 because the int upper bound is
            // exclusive.
            Attac_ID = Random.Range(0,Attac_ScreamClip.Length - 1);
            Voice_Attac.clip = Attac_ScreamClip[Attac_ID];
            Voice_Attac.pitch = Random.Range(0.9f, 1.1f);
            Voice_Attac.Play();        
    }



    /// <summary>
    /// The roll is 0 to 2: a 0 plays Voice_Jump_Start[0], and a 1 or 2 plays Voice_Jump_Start[2],
    /// so the third clip comes up twice as often.
    /// </summary>
    public void Gruz_Take(){
      Jump_ID = Random.Range(0,3);
      if (Jump_ID == 0){
         Voice_ActJump.clip = Voice_Jump_Start[0];
      }else{
         Voice_ActJump.clip = Voice_Jump_Start[2];         
      }                   
            Voice_ActJump.pitch = Random.Range(0.8f, 1.1f);
            Voice_ActJump.Play();   
      
    }

      /// <summary>
      /// Alternating sources lets a new jump voice start without cutting off the previous one still
      /// playing on the other source.
      /// </summary>
      public void Jump_Start(){ 
           Voice_ActJump_2_Var = !Voice_ActJump_2_Var;   
           if (Voice_ActJump_2_Var){
             Voice_ActJump_Base = Voice_ActJump;
           }else{
            Voice_ActJump_Base = Voice_ActJump2;
           }       
           VoicePitchAdd = 0;           
           // The pitch offset raises the voice for Kurtka_Kofta_ID 1 or during a flashback; with
           // no Player_Controller the offset stays 0.
           if (Player_Controller){
           if (Player_Controller.Kurtka_Kofta_ID == 1 || Player_Controller.Flashback){
            VoicePitchAdd = 0.22f;
           }
           }           
            // Index runs from 0 to Voice_Jump_Start.Length - 2. The resulting pitch is 0.8 to 1.1,
            // or 1.02 to 1.32 with the offset.
            Jump_ID = Random.Range(0,Voice_Jump_Start.Length - 1);            
            Voice_ActJump_Base.clip = Voice_Jump_Start[Jump_ID];
            Voice_ActJump_Base.pitch = Random.Range(0.8f, 1.1f) + VoicePitchAdd;
            Voice_ActJump_Base.Play();        
      }

      /// <summary>
      /// Landing voice, always on Voice_ActJump. Volume is 0.2 + _Volume, so _Volume 0.5 gives 0.7
      /// with the normal clip. _ID 1 forces volume 1 and falls back to clip 0 if the chosen slot is
      /// empty. From _Volume 0.8 up, the hard scream replaces the clip and pitch rises to 1 to 1.1.
      /// </summary>
      public void Jump_End(int _ID, float _Volume){

        VoicePitchAdd = 0;      
           if (Player_Controller && Player_Controller.Kurtka_Kofta_ID == 1){
            VoicePitchAdd = 0.23f;
           }     
        // The same index chooses both the normal landing clip and, on hard landings, the
        // Dorveno_HardJumpScream clip. Both arrays must therefore cover indices up to
        // Voice_Jump_End.Length - 2.
        Jump_ID = Random.Range(0,Voice_Jump_End.Length - 1);
        Voice_ActJump.clip = Voice_Jump_End[Jump_ID];                   
            Voice_ActJump.volume = 0.2f + _Volume;                     
            if (_ID == 1){
              if (Voice_ActJump.clip == null){
                Voice_ActJump.clip = Voice_Jump_End[0];
              }
            Voice_ActJump.volume = 1f;
            }
            if (_Volume >= 0.8f){
             Voice_ActJump.clip = Dorveno_HardJumpScream[Jump_ID];
             Voice_ActJump.pitch = Random.Range(1f, 1.1f) + VoicePitchAdd;
            }else{   
             Voice_ActJump.pitch = Random.Range(0.8f, 1.1f) + VoicePitchAdd;
            }           
            
            Voice_ActJump.Play(); 

            // Adds a splash on top of the voice when the step sound script reports water
            // (Step_Water == 1), with quieter, higher-pitched random settings.
            if (Player_Controller.SoundStepsScript.Step_Water == 1){
                JumpFin_Splash_ID = Random.Range(0,JumpFin_Splash_Clip.Length - 1);
                JumpFin_Splash.clip = JumpFin_Splash_Clip[JumpFin_Splash_ID];
                JumpFin_Splash.volume = Random.Range(0.2f, 0.5f);
                JumpFin_Splash.pitch = Random.Range(1.1f, 1.3f);
                JumpFin_Splash.Play();

            }


      }

      /// <summary>
      /// Runs after Awake, so the sources Awake muted start unmuting one second after each enable.
      /// </summary>
      void OnEnable(){       
       StartCoroutine(SoundOn());
    }
    IEnumerator SoundOn(){

        yield return new WaitForSeconds(1f); 
        Off_Item_Sound.mute = false;
        Take_Item_Sound.mute = false; 
        Take_Item_Base.mute = false;
        Walk_Loop.mute = false;
    }










    public void NeedDetail_Play(){        
      // Shares Take_Item_Sound with Take_Item_Play, so it replaces any item clip set there.
      Take_Item_Sound.clip  = NeedDetail;
      Take_Item_Sound.Play();        
    }

    /// <summary>
    /// Only Take_Item_Sound is played here; Take_Item_Base gets its pick-up clip and pitch 1 but
    /// waits for Take_Item_Base_On or another call to play it. If Take_Item_Sound is already
    /// playing, no new playback starts.
    /// </summary>
    public void Take_Item_Play(int ID){
        Take_Item_Sound.clip  = Take_Item_Clip[ID];
        Take_Item_Base.pitch = 1;
        Take_Item_Base.clip = Take_Item_Base_Clip[0];
        if (!Take_Item_Sound.isPlaying){
        Take_Item_Sound.Play();        
        }
    }

    /// <summary>
    /// Unlike Take_Item_Play, this also plays the put-down base clip at pitch 0.8, but only when
    /// Off_Item_Sound is not already playing.
    /// </summary>
    public void Off_Item_Play(int ID){
        Off_Item_Sound.clip  = Off_Item_Clip[ID];
        Take_Item_Base.pitch = 0.8f;
        Take_Item_Base.clip = Take_Item_Base_Clip[1];
        if (!Off_Item_Sound.isPlaying){
        Off_Item_Sound.Play();        
        Take_Item_Base.Play();
        }
    }

    /// <summary>
    /// Unmutes only Off_Item_Sound after one second, unlike SoundOn, which unmutes all four sources
    /// Awake mutes.
    /// </summary>
    IEnumerator Sounds_On(){

        yield return new WaitForSeconds(1f); 
        Off_Item_Sound.mute = false;
    }

    /// <summary>
    /// Up_Down 1 plays only while StairsVector is at least 0.1 and -1 only while it is at most
    /// -0.1, both requiring StairsCanMov. Up_Down 2 plays regardless of movement and keeps whatever
    /// pitch the last up or down step left.
    /// </summary>
    public void Stairs_Sound(int Up_Down){
     if ( (Player_Controller.StairsVector >= 0.1f && Up_Down == 1 && Player_Controller.StairsCanMov) ||
           (Player_Controller.StairsVector <= -0.1f && Up_Down == -1 && Player_Controller.StairsCanMov) ||
            Up_Down == 2){

      StairsID = Random.Range(0,3);
      if (Up_Down == 1){
        // Climbing sounds higher (pitch 1 to 1.2) than descending (0.7 to 0.9).
        Stairs.pitch = Random.Range(1f, 1.2f);
      }
      if (Up_Down == -1){
        Stairs.pitch = Random.Range(0.7f, 0.9f);
      }
     
      Stairs.clip = StairsClip[StairsID];                   
      Stairs.Play();
     }        
    }

    public void Fall_1_Sound(){
      Fall_Sound.pitch = Random.Range(0.9f, 1.1f);
      Fall_Sound.Play();
    }

    /// <summary>
    /// StairsReadyClip[0] and [1] are the two states of the same cue, both played at volume 0.22.
    /// </summary>
    public void StairsReadyPlay(){
      StairsReady.volume = 0.22f;
      StairsReady.clip = StairsReadyClip[0];                   
      StairsReady.Play();
    }

    public void StairsReadyOff(){
      StairsReady.volume = 0.22f;
      StairsReady.clip = StairsReadyClip[1];                   
      StairsReady.Play();
    }
    /// <summary>
    /// Meant to be called every frame. Volume eases toward vol * 0.3, twice as fast when vol is
    /// below 0.3, so steps fade out quicker than they fade in. For example vol 1 aims at 0.3, while
    /// vol 0.2 aims at 0.06 with the faster rate.
    /// </summary>
    public void WalkLoop_Play(float vol){

        if (vol >= 0.3f ){
           Walk_Loop.volume = Mathf.Lerp(Walk_Loop.volume, vol * 0.3f, Time.deltaTime * 2f);
        }else{
           Walk_Loop.volume = Mathf.Lerp(Walk_Loop.volume, vol * 0.3f, Time.deltaTime * 4f);
        }
        
        if (!Walk_Loop.isPlaying) 
        Walk_Loop.Play();
      }

    public void Attack_Flow_Play(){
      
      Attack_Flow_ID = Random.Range(0,3);
      Attack_Flow.clip = Attack_Flow_Clip[Attack_Flow_ID];
      Attack_Flow.pitch = Random.Range(0.7f, 0.9f);
      Attack_Flow.Play();


    }

    public void SnowBall_Play(){      
      Attack_Flow_ID = Random.Range(0,3);
      Attack_Flow.clip = SnowBall_Clip[Attack_Flow_ID];
      Attack_Flow.pitch = Random.Range(0.7f, 0.9f);
      Attack_Flow.Play();
    }
    
    /// <summary>
    /// Muting here, before OnEnable's SoundOn unmutes them a second later, keeps these sources
    /// silent during the first second after the object wakes.
    /// </summary>
    private void Awake() {
        Off_Item_Sound.mute = true;
        Take_Item_Sound.mute = true;    
        Take_Item_Base.mute = true;    
        Walk_Loop.mute = true;    
    }

    public void Flashlight_On(bool On){
        if (On){
          Flashlight.pitch = 1f;
        }else{
          Flashlight.pitch = 0.8f;        
        }
        Flashlight.Play();
    }

    public void InventarOn_Sound(){
        InventarOn.pitch = 1f;
        // Index 0 of InventarOn_Off is the opening clip at pitch 1, and index 1 the closing clip
        // at pitch 0.8.
        InventarOn.clip = InventarOn_Off[0];;
        InventarOn.Play();
    }
    public void InventarOff_Sound(){
        InventarOn.pitch = 0.8f;
        InventarOn.clip = InventarOn_Off[1];;
        InventarOn.Play();
    }
     /// <summary>
     /// Same clip as InventarBip_2 but higher (pitch 1.3) and quieter (0.25).
     /// </summary>
     public void InventarBip_Set(){
        InventarBip2.pitch = 1.3f;
        InventarBip2.volume = 0.25f;       
        InventarBip2.clip = InventarBip_Clip[1];
        InventarBip2.Play();
    }

    public void InventarBip_1(){        
        InventarBip.clip = InventarBip_Clip[0];
        InventarBip.Play();
    }

    public void InventarBip_2(){
        InventarBip2.pitch = 1f;
        InventarBip2.volume = 0.5f;        
        InventarBip2.clip = InventarBip_Clip[1];
        InventarBip2.Play();
    }


    public void Detector_Bip(){
       Detector_Bip_Sound.Play();
        
    }


    /// <summary>
    /// LeftRight goes straight to panStereo, where Unity uses -1 for full left and 1 for full
    /// right.
    /// </summary>
    public void Shteker_Sound_On(float LeftRight){
        Shteker_Sound.clip = Shteker_Sound_Clip[0];
        Shteker_Sound.panStereo = LeftRight;
        Shteker_Sound.Play();        

    }

    public void Shteker_Sound_Off(float LeftRight){
        Shteker_Sound.clip = Shteker_Sound_Clip[1];
        Shteker_Sound.panStereo = LeftRight;
        Shteker_Sound.Play();
    }


    public void Book_On_Play(){
                Book_OnOff.clip = Book_OnOff_Clip[0];
                Book_OnOff.Play();       
    }

    public void Book_Off_Play(){
                Book_OnOff.clip = Book_OnOff_Clip[1];
                Book_OnOff.Play();
        
    }

    public void Book_Select_Play(){        
                Book_Select.clip = Book_Select_Clip;
                Book_Select.Play();        
    }

    /// <summary>
    /// Plays the pick-up base clip with caller-chosen pitch and volume, which stay set for the next
    /// Take_Item_Play or Off_Item_Play, since those set pitch but not volume.
    /// </summary>
    public void Take_Item_Base_On(float Pitch, float Volume){
                Take_Item_Base.volume = Volume;
                Take_Item_Base.pitch = Pitch;
                Take_Item_Base.clip = Take_Item_Base_Clip[0];
                Take_Item_Base.Play();        
    }

    public void Take_Item_Base_Off(float Pitch, float Volume){
                Take_Item_Base.volume = Volume;
                Take_Item_Base.pitch = Pitch;
                Take_Item_Base.clip = Take_Item_Base_Clip[1];
                Take_Item_Base.Play();        
    }

    public void Power_Fail_Play(){        
                Power_Fail.clip = Power_Fail_Clip;
                Power_Fail.Play();
             
    }

    /// <summary>
    /// Uses the Power_Fail source and skips the call while that source is busy, so it never cuts
    /// off a power-fail clip.
    /// </summary>
    public void NeedDet_Play(){
        if (!Power_Fail.isPlaying){
                 Power_Fail.clip = NeedDetail;
                Power_Fail.Play();
        }
    }

    /// <summary>
    /// Picks the start clip by PlayerController.ToolAct_ID 0 or 1. Any other value keeps the
    /// source's previous clip.
    /// </summary>
    public void Tool_Luk_Start_Play(){

        if (Player_Controller.ToolAct_ID == 0){
            Tool_Luk_Start.clip = Tool_Luk_Start_Clip[0];
        }
        if (Player_Controller.ToolAct_ID == 1){
            Tool_Luk_Start.clip = Tool_Luk_Start_Clip[1];
        }                
        Tool_Luk_Start.Play(); 
       
    }

    /// <summary>
    /// Continuous movement sound: pitch is 0.6 + vol * 0.15 and volume is vol * vol_Global. For
    /// example vol 1 and vol_Global 0.5 give pitch 0.75 and volume 0.5.
    /// </summary>
    public void Tool_Luk_Mov_Play(float vol, float vol_Global){
          Tool_Luk_Move.pitch = 0.6f + (vol * 0.15f);          
          Tool_Luk_Move.volume = vol * vol_Global;          
        if (!Tool_Luk_Move.isPlaying) 
       { 
        Tool_Luk_Move.Play();
       }

        
    }

    /// <summary>
    /// ID 0 plays the single scrape clip with the given pitch and volume, only when the source is
    /// idle, so repeated calls don't restart it. ID 1 restarts every call with a random wood clip:
    /// _pitch 1 gives pitch 1 and volume 0.5 to 0.9.
    /// </summary>
    public void Tool_Luk_Scrip_Play(int ID, float _pitch, float _volume){

        if (ID == 0){
            if (!Tool_Luk_Scrip.isPlaying){
            Tool_Luk_Scrip.volume = _volume;
            Tool_Luk_Scrip.pitch = _pitch ;
            Tool_Luk_Scrip.clip = Tool_Luk_Scrip_Clip[0];
            Tool_Luk_Scrip.Play();
            }
        }
        if (ID == 1){
            Scrip_ID = Random.Range(0,3);
            Scrip_Pitch = Random.Range(-0.2f, 0.2f);

            Tool_Luk_Scrip.pitch = 0.5f + (_pitch * 0.5f) ;
            Tool_Luk_Scrip.volume = (_pitch * 0.7f) + Scrip_Pitch;
            Tool_Luk_Scrip.clip = Tool_Wood_Scrip_Clip[Scrip_ID];
            Tool_Luk_Scrip.Play();
            }               
       
    }

    public void Tool_Luk_Done(int ID){
                // The done clip plays on the Tool_Luk_Start source, replacing any start clip still
                // playing.
                Tool_Luk_Start.clip = Tool_Luk_Done_Clip[ID];
                Tool_Luk_Start.Play();
        
    }

     public void Tool_Luk_Abort(int ID){
                Tool_Luk_AbortS.clip = Tool_Luk_Abort_Clip[ID];
                Tool_Luk_AbortS.Play();
        
    }

    public void FailSound_Play(){
        FailSound.Play();
        
    }

     public void QTE_On_Play(){
       QTE_On.Play();
    }

    public void QTE_Off_Play(){
       QTE_Off.Play();
    }

     /// <summary>
     /// vol 0.5 gives volume 0.5 and pitch 0.75. Repeated calls only retune the sound, because it
     /// starts only when not playing.
     /// </summary>
     public void QTE_Shkala_Play(float vol){
        QTE_Shkala.volume = vol ;
        QTE_Shkala.pitch = 0.5f + (vol * 0.5f);
        if (!QTE_Shkala.isPlaying){
          QTE_Shkala.Play();  
        }
        
    }

    public void QTE_Shkala_Stop(){
        QTE_Shkala.Stop();
    }

    /// <summary>
    /// Both Uzi reload steps are silent once the player is dead, and they reset volume and pitch
    /// because ShootGunReload_Act_Func leaves a random pitch on the same source.
    /// </summary>
    public void Uzi_ReloadSound_Func(){
        if (!Player_Controller.DamageController.Dead){
        ShootGunReload_Act.clip = Uzi_ReloadSound;
        ShootGunReload_Act.volume = 1;
        ShootGunReload_Act.pitch = 1;               
        ShootGunReload_Act.Play();
        }

    }

    public void Uzi_ReloadSound_Func_2(){
      if (!Player_Controller.DamageController.Dead){
        ShootGunReload_Act.clip = Uzi_ReloadSound2;
        ShootGunReload_Act.volume = 1;
        ShootGunReload_Act.pitch = 1;               
        ShootGunReload_Act.Play();

      }
    }

    public void Gun_Gilza_Sound(){

      

       // Shell casings are skipped on step categories 3 and 5, in water, or while TakeSnowBall is
       // busy. The index is 0 to 4, so GunGilza and UziGilza each need five clips.
       if (Player_Controller.StepCategory_Fact != 3 &&  Player_Controller.StepCategory_Fact != 5 
       && Player_Controller.SoundStepsScript.Step_Water != 1 && !TakeSnowBall.isPlaying){
       PatronShootGunSet_ID = Random.Range(0,5);
       TakeSnowBall.clip = GunGilza[PatronShootGunSet_ID];
       TakeSnowBall.volume = Random.Range(0.3f,0.5f);
       TakeSnowBall.pitch = Random.Range(0.9f,1.1f);
       TakeSnowBall.Play();
       }
    }

      public void Uzi_Gilza_Sound(){

       if (Player_Controller.StepCategory_Fact != 3 &&  Player_Controller.StepCategory_Fact != 5 
       && Player_Controller.SoundStepsScript.Step_Water != 1 && !TakeSnowBall.isPlaying){
       PatronShootGunSet_ID = Random.Range(0,5);
       TakeSnowBall.clip = UziGilza[PatronShootGunSet_ID];
       TakeSnowBall.volume = Random.Range(0.4f,0.6f);
       TakeSnowBall.pitch = Random.Range(0.9f,1.1f);
       TakeSnowBall.Play();
       }
    }


    public void GunShootPatronSet(){
      if (!Player_Controller.DamageController.Dead){
       // Index 0 to 3, so PatronShootGunSet_Audio needs four clips. This source is also used by
       // the empty, scope and barrier clips below, so each call replaces the last sound.
       PatronShootGunSet_ID = Random.Range(0,4);       
       PatronShootGunSet.clip = PatronShootGunSet_Audio[PatronShootGunSet_ID];
       PatronShootGunSet.pitch = Random.Range(0.9f,1.1f);
       PatronShootGunSet.Play();
      }
    }

    public void PatronEmptyPlay(){
      PatronShootGunSet.clip = PatronEmpty;
      PatronShootGunSet.pitch = Random.Range(1f, 1.1f);
      PatronShootGunSet.Play();
    }

     public void GunPricel_On(){
      PatronShootGunSet.clip = GunPricel_OnSound;
      PatronShootGunSet.pitch = 1;
      PatronShootGunSet.Play();
    }
    public void GunPricel_Off(){
      PatronShootGunSet.clip = GunPricel_OffSound;
      PatronShootGunSet.pitch = 1;
      PatronShootGunSet.Play();
    }
    public void GunPregrada_On(){
      PatronShootGunSet.clip = GunPregrada_OnSound;
      PatronShootGunSet.pitch = 1;
      PatronShootGunSet.Play();
    }
    public void GunPregrada_Off(){
      PatronShootGunSet.clip = GunPregrada_OffSound;
      PatronShootGunSet.pitch = 1;
      PatronShootGunSet.Play();
    }



     public void FrostSignal(){     
       Kashel.pitch = 1.1f;
       Kashel.clip = FrostSignalSound; 
       Kashel.Play();     
    }

    /// <summary>
    /// PlayOneShot layers this signal over whatever Kashel is playing, where FrostSignal replaces
    /// the clip and restarts the source.
    /// </summary>
    public void HungrySignal(){  
      Kashel.pitch = 1;    
       Kashel.PlayOneShot(HungrySignalSound, 1);        
    }

    /// <summary>
    /// Plays only when no voice source is busy and the player is alive, so this never talks over
    /// another voice line.
    /// </summary>
    public void KashelAct(int _Variant){
       if (!Kashel.isPlaying && !Voice_ActJump.isPlaying && !Voice_Attac.isPlaying && !Voice_Damage.isPlaying
       && !Voice_Dead.isPlaying && !Player_Controller.DamageController.Dead)
       {

        if (_Variant == 0){
           // Variant 0 picks 0 to Length - 2 and stays silent when the pick is 11.
           Kashel_ID = Random.Range(0,KashelClip.Length - 1); 
           if (Kashel_ID != 11){      
           Kashel.pitch = Random.Range(0.88f, 0.95f);
           Kashel.clip = KashelClip[Kashel_ID]; 
           Kashel.Play();
           }       
        }
        if (_Variant == 1){
          // Variant 1 maps the roll 0 to 3 onto KashelClip 6, 8, 9 and 11, so the array needs at
          // least twelve entries.
          Kashel_ID = Random.Range(0,4);
          Kashel.pitch = Random.Range(0.88f, 0.95f);
          if (Kashel_ID == 0){
          Kashel.clip = KashelClip[6]; 
          }
          if (Kashel_ID == 1){
          Kashel.clip = KashelClip[8]; 
          }
          if (Kashel_ID == 2){
          Kashel.clip = KashelClip[9]; 
          }
          if (Kashel_ID == 3){
          Kashel.clip = KashelClip[11]; 
          }
           Kashel.Play();
        }
       }

    }

     /// <summary>
     /// All Zahvat sounds share Voice_Dead with the death screams. Only ZahvatTryFunc waits for
     /// that source to be idle; the others cut it off.
     /// </summary>
     public void ZahvatScream_1(){                            
            Voice_Dead.clip = ZahvatScream_Clip;
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);
            Voice_Dead.volume = 1f;
            Voice_Dead.Play();             
    }

    public void ZahvatTryFunc(){
      if(!Voice_Dead.isPlaying){
              // Index 0 to 4, so ZahvatTryClip needs five clips.
              ZahvatTry_ID = Random.Range(0,5);
            Voice_Dead.clip = ZahvatTryClip[ZahvatTry_ID];
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);
            Voice_Dead.volume = 1f;
            Voice_Dead.Play();  
      }
    }

     public void ZahvatDanger(){                            
            // ZahvatDanger and ZahvatWinFunc don't set volume, so they keep whatever volume the
            // last Voice_Dead call left.
            Voice_Dead.clip = ZahvatDanger_Clip;
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);                        
            Voice_Dead.Play();        
    }
    
     public void ZahvatWinFunc(){                            
            Voice_Dead.clip = ZahvatWin_Clip;
            Voice_Dead.pitch = Random.Range(0.9f, 1.1f);                        
            Voice_Dead.Play();        
    }


    
    /// <summary>
    /// Plays whatever clip is already assigned to ActionBase; only the volume changes here.
    /// </summary>
    public void ActionBase_PlayBabkaLevel(float _Volume){
        ActionBase.volume = _Volume;
        ActionBase.Play();
    }

    /// <summary>
    /// _ID 0 plays the reload higher (1.1 to 1.2) and _ID 1 lower (0.9 to 1). Other values keep the
    /// previous pitch. It is silent once the player is dead.
    /// </summary>
    public void ShootGunReload_Act_Func(int _ID){
       if (!Player_Controller.DamageController.Dead){
       if (_ID == 0){
    	 ShootGunReload_Act.pitch = Random.Range(1.1f, 1.2f);
       }
       if (_ID == 1){
         ShootGunReload_Act.pitch = Random.Range(0.9f, 1f);
       }
    	ShootGunReload_Act.clip = Gun_ReloadSound; 
    	ShootGunReload_Act.Play(); 
        
        }
    }


    public void Voice_HMM_Play(){
      // Index 0 to Length - 2, rerolled once against the previous pick as in Damage_Scream_Play.
      HMM_ID = Random.Range(0, Voice_HMM_Clip.Length - 1);
      if(HMM_ID == HMM_ID_Cash){
         HMM_ID = Random.Range(0, Voice_HMM_Clip.Length - 1);
      }
      Voice_HMM.clip = Voice_HMM_Clip[HMM_ID];
      Voice_HMM.Play();
      HMM_ID_Cash = HMM_ID;
    }

    /// <summary>
    /// Each call starts its own coroutine, so several calls in quick succession each play their
    /// clip in turn on the same source.
    /// </summary>
    public void Voice_HMM_Play_Concret(int _ID, float _Volume){
        StartCoroutine(Voice_HMM_Play_Concret_Corut(_ID, _Volume));
    }
    public void Voice_HMM_Play_Concret_Fast(int _ID, float _Volume){
        StartCoroutine(Voice_HMM_Play_Concret_Fast_Corut(_ID, _Volume));
    }

    /// <summary>
    /// Volume and clip are set after one second, then play starts 0.1 seconds later. The Fast
    /// variant waits 0.3 seconds instead of one.
    /// </summary>
    IEnumerator Voice_HMM_Play_Concret_Corut(int _ID, float _Volume){        
         yield return new WaitForSeconds(1f);
         Voice_HMM.volume = _Volume;
          Voice_HMM.clip = Voice_HMM_Clip[_ID];          
          yield return new WaitForSeconds(0.1f);
          Voice_HMM.Play();
          
    }
     IEnumerator Voice_HMM_Play_Concret_Fast_Corut(int _ID, float _Volume){        
         yield return new WaitForSeconds(0.3f);
         Voice_HMM.volume = _Volume;
          Voice_HMM.clip = Voice_HMM_Clip[_ID];          
          yield return new WaitForSeconds(0.1f);
          Voice_HMM.Play();
          
    }

    

    //Death
    public void WaterDeadSound(){
      // Reparenting EatSound to the player camera at local zero places the death sound at the
      // camera. Nothing here moves it back, so later EatSoundFunc calls also play from there.
      EatSound.gameObject.transform.parent = Player_Controller.PlayerCamera_TR;
      EatSound.gameObject.transform.localPosition = new Vector3(0f,0f,0f);    
      EatSound.clip = WaterDeadSoundClip; 
      EatSound.volume = 1;
      EatSound.Play();
      

    }


    public void KeyOn_SoundContact(){
        Shteker_Sound.clip = KeyOnContactClip;
        Shteker_Sound.panStereo = 0.5f;
        Shteker_Sound.Play();
    }


    /// <summary>
    /// The index is advanced before playing and wraps to 0 once it reaches Length - 1. With four
    /// clips, successive calls play 1, 2, 0, 1, 2, 0. PlayOneShot lets shot tails overlap on the
    /// detached source.
    /// </summary>
    public void GunShoot_HvostPlay(float _Vol){
        ShootHvost_ID ++;
        if (ShootHvost_ID >= ShootHvost.Length - 1){
            ShootHvost_ID = 0;
        }
        ShootHvost_OneShot.PlayOneShot(ShootHvost[ShootHvost_ID], _Vol);

        
    }

    public void NoPowerSound(){

      // Shares Shteker_Sound with the plug and key sounds and skips the call while that source is
      // busy.
      if (!Shteker_Sound.isPlaying){
        Shteker_Sound.clip = NoPower;
        Shteker_Sound.panStereo = 0.5f;
        Shteker_Sound.Play();
      }
    }


    /// <summary>
    /// Meant to be called every frame while a big prop is held. Time.deltaTime counts _Timer down,
    /// and a grunt plays only once the timer runs out and Voice_ActJump is free.
    /// </summary>
    public void Dorveno_TakeBigProp_Sound(){
        _Timer -= Time.deltaTime;
      if(!Voice_ActJump.isPlaying && _Timer <= 0f){

          Voice_ActJump.clip = Dorveno_TakeBigProp[_ID_BigProp];  
          Voice_ActJump.pitch = Random.Range(0.9f, 1.1f);
          Voice_ActJump.volume = 1;
          Voice_ActJump.Play(); 

          // Next gap is 2 to 3.5 seconds; the clip index then cycles through 0 to 4, so
          // Dorveno_TakeBigProp needs at least five entries.
          _Timer = Random.Range(2f, 3.5f); 
          _ID_BigProp ++;
          if (_ID_BigProp >= 5){
              _ID_BigProp = 0;
          }

      }
    }

}
