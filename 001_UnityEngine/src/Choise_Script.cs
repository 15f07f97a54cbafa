/*
 * Drives a two-way choice cutscene. The player pushes a blend value with the mouse or right stick
 * while a countdown bar drains. Update polls every 0.5 seconds until a KeyManager is found, then
 * reads and deadzones the input and feeds BlendAnim, which moves both the camera and character
 * animators. Choise_Shkala_On shows the bar, and Choise_Shkala_Timer drains it. When the bar
 * empties, DoneFunc picks the outcome from the smoothed blend. FinalChoise switches the control
 * axis from Y to X and switches the outcomes from kill/spare to the battery choice.
 */
using UnityEngine;

public class Choise_Script : MonoBehaviour
{
public CutScene_Controller CutScene_ContComp;
public Key_Manager KeyManager;
public SubText_Controller SubTextController;

public float _Timer = 0.5f;
public float ShkalaSpeed = 1;
public float Mouse_XSt;
public float Mouse_YSt;
float Mouse_XGamepad;
float Mouse_YGamepad;

public Animator CameraAnim; 
public Animator DorvenoAnim;

public float _Blend;
public float _Blend_Fin;

public GameObject[] _FX;
public bool Dorveno_Kill_Or_Not;
public bool Dorveno_TakeBattery_Or_Not;

public bool Win;
public bool CanInteract;
public bool FinalChoise;

void Start()
{
  if(InputManager.Instance != null)
  {
  controlsNew = InputManager.Instance.controlsNew;
  }
}

void OnEnable()
{
// Resetting on enable starts every choice at 0. Without input, the blend stays at or below 0.4 and
// the first branch of DoneFunc wins.
_Blend = 0;
_Blend_Fin = 0;
}

[Header("New_Input  ________________________________________________________")]
private New_Input controlsNew;

void Find_KeyManager()
{
// Both the loaded scene and its menu must exist first; until then KeyManager stays null and
// polling goes on.
if(CutScene_ContComp.Scene_Loaded && CutScene_ContComp.Scene_Loaded.Menu_Script)
   {
   KeyManager = CutScene_ContComp.Scene_Loaded.Menu_Script.KeyManager;
   SubTextController = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.SubTextController;
   }
}



void Update()
{

  if(!KeyManager)
  {
  _Timer -= Time.deltaTime;
   if(_Timer <= 0)
   {
   Find_KeyManager();
   _Timer = 0.5f;
   }
  }
  

   if(KeyManager && Win == false && CanInteract == true)
    {

    Mouse_XSt = Input.GetAxis(KeyManager.Mouse_X); 
    Mouse_YSt = Input.GetAxis(KeyManager.Mouse_Y);

    // Readings within plus or minus 0.1 count as zero, which is a deadzone against small jitter.
    if (Mouse_XSt <= 0.1f && Mouse_XSt >= -0.1f)
     {
      Mouse_XSt = 0;
     }
    if (Mouse_YSt <= 0.1f && Mouse_YSt >= -0.1f)
     {
      Mouse_YSt = 0;
     }


    if(KeyManager.New_Input_Mode == false)
      {
      // The legacy path scales the raw RY axis, while the new-input path below negates Y before
      // scaling.
      Mouse_XGamepad = GamePad_Manager.GetAxis(CAxis.RX, PlayerIndex.One) * -1.7f;
      Mouse_YGamepad = GamePad_Manager.GetAxis(CAxis.RY, PlayerIndex.One) * 1.7f;
      }


      if(KeyManager.New_Input_Mode)
     {

      Vector2 _TPI = Vector2.zero;
      _TPI = controlsNew.RightStick.RightStick_Mov.ReadValue<Vector2>();
      _TPI.y *= -1;
      Mouse_XGamepad = _TPI.x * -1.7f;
      Mouse_YGamepad = _TPI.y * 1.7f;
   
     }

    if (Mouse_XGamepad <= 0.1f && Mouse_XGamepad >= -0.1f)
     {
      Mouse_XGamepad = 0;
     }
    if (Mouse_YGamepad <= 0.1f && Mouse_YGamepad >= -0.1f)
     {
      Mouse_YGamepad = 0;
     }

    // Subtracting the gamepad values merges them with the mouse. For X this adds 1.7 times the
    // stick, because the X reading was already multiplied by -1.7.
    Mouse_XSt -= Mouse_XGamepad;
    Mouse_YSt -= Mouse_YGamepad;


   BlendAnim();

   }


   if(SubTextController && Win == false)
   {
   // Runs even while CanInteract is false, so the bar keeps draining once shown.
   Choise_Shkala_Timer();
   }
   
}



public void Choise_Shkala_On()
{

// Both branches set the same sprite, ButtonImageFin[1], whatever the GamepadID.
if(KeyManager.GamepadID == 0)
{
SubTextController.Shkala_Choise_Button.sprite = SubTextController.Player_Controller.Buttons_Controller.ButtonImageFin[1];
}
if(KeyManager.GamepadID != 0)
{
SubTextController.Shkala_Choise_Button.sprite = SubTextController.Player_Controller.Buttons_Controller.ButtonImageFin[1];
}


SubTextController.Shkala_Choise_GO.SetActive(true);
}




void Choise_Shkala_Timer()
{

if(SubTextController.Shkala_Choise_GO.activeSelf == true)
{
// ShkalaSpeed is passed in, so strong input drains the bar faster.
SubTextController.Choise_Shkala_Minus(ShkalaSpeed);

if(SubTextController.Shkala_Choise_Level <= 0.002f)
{
 StartCoroutine(DoneFunc());
 Win = true;
 SubTextController.Shkala_Choise_GO.SetActive(false);
}

}
}




void BlendAnim()
{

   if(FinalChoise == false)
   {
   // Positive input lowers the blend. For example, Mouse_YSt 0.5 at a delta of 0.02 subtracts 0.01
   // per frame, and the result is clamped to 0 to 1 below.
   _Blend -= Mouse_YSt * Time.deltaTime*1;
   }
   if(FinalChoise == true)
   {
   _Blend -= Mouse_XSt * Time.deltaTime*1;
   }



   if(_Blend >= 1)
   {
   _Blend = 1;
   }

   if(_Blend <= 0)
   {
   _Blend = 0;
   }

   if(FinalChoise == false)
   {
    if(Mouse_YSt >= 0.4f || Mouse_YSt <= -0.4f)
    {
    // Input past 0.4 eases the speed toward 5, otherwise toward 1, at a rate of seven times the
    // frame time.
    ShkalaSpeed = Mathf.Lerp(ShkalaSpeed, 5, Time.deltaTime*7);
    }
    else
    {
    ShkalaSpeed = Mathf.Lerp(ShkalaSpeed, 1, Time.deltaTime*7);
    }
   }
   if(FinalChoise == true)
   {
       if(Mouse_XSt >= 0.4f || Mouse_XSt <= -0.4f)
     {
     ShkalaSpeed = Mathf.Lerp(ShkalaSpeed, 5, Time.deltaTime*7);
     }
     else
     {
     ShkalaSpeed = Mathf.Lerp(ShkalaSpeed, 1, Time.deltaTime*7);
     }
   }


   // The animators get this lagging copy, and DoneFunc reads it too, so quick last-moment moves
   // count for less.
   _Blend_Fin = Mathf.Lerp(_Blend_Fin, _Blend, Time.deltaTime*2);
   CameraAnim.SetFloat("Blend", _Blend_Fin); 
   DorvenoAnim.SetFloat("Blend", _Blend_Fin); 
}

System.Collections.IEnumerator DoneFunc()
   {
       // A threshold of 0.4 splits the outcomes. For example, a smoothed blend of 0.3 gives
       // Choise_1_Kill on the first choice or Choise_2_No_TakeBattery on the final one.
       if(_Blend_Fin <= 0.4f)
       {
       if(FinalChoise == false)
       {
       CameraAnim.SetTrigger("Choise_1_Kill");
       DorvenoAnim.SetTrigger("Choise_1_Kill");

       CutScene_ContComp.Sound[5].Play();

       CutScene_ContComp.Elements_Act[41].SetActive(true);
       Dorveno_Kill_Or_Not = true;
       }

      
       if(FinalChoise == true)
       {
       CameraAnim.SetTrigger("Choise_2_No_TakeBattery");
       DorvenoAnim.SetTrigger("Choise_2_No_TakeBattery");


       Dorveno_TakeBattery_Or_Not = false;

       CutScene_ContComp.Choise_NoTakeBatteryMusic();
       }
       }

       else
       {
       if(FinalChoise == false)
       {
       CameraAnim.SetTrigger("Choise_2_NoKill");
       DorvenoAnim.SetTrigger("Choise_2_NoKill");
       Dorveno_Kill_Or_Not = false;
       }

       if(FinalChoise == true)
       {
       CameraAnim.SetTrigger("Choise_1_TakeBattery");
       DorvenoAnim.SetTrigger("Choise_1_TakeBattery");

       Dorveno_TakeBattery_Or_Not = true;
       CutScene_ContComp.Choise_TakeBatteryMusic();
       }
       }

       

       // The follow-up scenes are staggered: the kill scene fires at 0.6 seconds, the battery
       // scenes at 1.0, and the spare scene at 2.6 after the choice.
       yield return new WaitForSeconds(0.6f);
             if(FinalChoise == false)
             {
               if(Dorveno_Kill_Or_Not == true)
               {
               CutScene_ContComp.DorvenoKill_Scene();
               }
             
             }


       yield return new WaitForSeconds(0.4f);
             if(FinalChoise == true)
             {
               if(Dorveno_TakeBattery_Or_Not == false)
               {
               CutScene_ContComp.Dorveno_NotTakeBattery();
               }
               
               if(Dorveno_TakeBattery_Or_Not == true)
               {
               CutScene_ContComp.Dorveno_TakeBattery();
               }
             }

       yield return new WaitForSeconds(1.6f);
             if(FinalChoise == false)
             {
              if(Dorveno_Kill_Or_Not == false)
              {
                CutScene_ContComp.Dorveno_Not_Kill_Scene();
              }
             }
   }
}
