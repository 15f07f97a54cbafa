/*
 * Runs a tilting-board puzzle in which the player tilts a platform to roll two physics spheres,
 * one blue and one red, into holes of their own colour. While Control is on, Update reads keyboard
 * or gamepad input and calls Left, Right, Up or Down. These rotate the platform by a Speed that
 * ramps up while input is held and decays every frame. Hole triggers call BlueSphereLerp or
 * RedSphereLerp to pull a sphere in, and then either Restart or CheckWin. RestartState blocks
 * input and further restarts while a reset is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gravi_Puzzle : MonoBehaviour
{
    /// <summary>
    /// A cached half-second wait, reused by the coroutines here instead of allocating a new one
    /// each time.
    /// </summary>
    private readonly WaitForSeconds wfs_05 = new(0.5f);

    public bool Done;
    /// <summary>
    /// Edge flags for the gamepad stick. A flag is false while the stick is past its threshold, so
    /// Update can call Speed_Stop once, on the frame the stick comes back.
    /// </summary>
    public bool DownButtonUp;
    public bool UpButtonUp;
    public bool LeftButtonUp;
    public bool RightButtonUp;

    public float SpeedRef = 5;
    /// <summary>
    /// Tilt limit in degrees on each side of level. Left and Down clamp at this value, Right and Up
    /// at 360 minus it, because localEulerAngles reports negative angles wrapped into 0 to 360.
    /// </summary>
    public float NaklonPredel = 12;
    public float Lerp_Max = 2;
    public float Lerp_Min = 1.5f;

    public float Speed;
    public Transform Platforma;
    public Vector3 Platforma_Vector;
    public Key_Manager KeyManager;
    public CutScene_Controller CutScene_ContComp;

    public bool Control;
    public bool RestartState;
    public bool BlueDone, RedDone;
    public Rigidbody Sphere_1,Sphere_2;
    public Transform Sphere_Blue_Start,Sphere_Red_Start;
    public Transform Sphere_Blue,Sphere_Red;
    public Transform HoleTarget_Blue;
    public Transform HoleTarget_Red;
    public bool Target_Blue,Target_Red;
    public Animator Safe_Door_1,Safe_Door_2;
    public AudioSource DoorSound;
    public AudioSource Sphere1_Sound,Sphere2_Sound,SoundHole,ZamokUnlock;
    public GameObject Zaglushka_Normal,ZaglushkaFor_Help;
    public GameObject[] Holes;
    /// <summary>
    /// Counts restarts, since Holes_Off increments it on every reset.
    /// </summary>
    public int Fails;


    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;

    private void Start()
    {
        if(InputManager.Instance != null){
            controlsNew = InputManager.Instance.controlsNew;
        }
    }

    /// <summary>
    /// Called once per restart. On difficulty ids up to 1, from the 14th fail on, it hides every
    /// hole and swaps the normal cover for the help one. On ids 2 and up, from the 22nd fail on, it
    /// sets every hole active.
    /// </summary>
    public void Holes_Off(){
        Fails++;

        if (CutScene_ContComp.DifID <=1 && Fails >= 14){
            foreach (GameObject hole in Holes){
                hole.SetActive(false);
            }
            Zaglushka_Normal.SetActive(false);
            ZaglushkaFor_Help.SetActive(true);
        }
            if (CutScene_ContComp.DifID >=2 && Fails >= 22){
            foreach (GameObject hole in Holes){
                hole.SetActive(true);
            }
        }
    }

    public void Sphere_Sound_Func(){
        
        // Playback starts only once the sphere moves at 0.1 or more. It is not stopped here; the
        // volume just falls with speed.
        if(Sphere_1.velocity.magnitude >= 0.1f && !Sphere1_Sound.isPlaying){
            Sphere1_Sound.Play();
        }
        Sphere1_Sound.volume = Sphere_1.velocity.magnitude * 0.5f;
        // Pitch rises with speed and is capped at 1.5. For example, speed 1 gives volume 0.5 and
        // pitch 1.2, and any speed from 1.5 up gives pitch 1.5.
        Sphere1_Sound.pitch = 0.6f +  (Sphere_1.velocity.magnitude * 0.6f);

        if(Sphere1_Sound.pitch >= 1.5f){
            Sphere1_Sound.pitch = 1.5f;
        }

        if(Sphere_2.velocity.magnitude >= 0.1f && !Sphere2_Sound.isPlaying){
            Sphere2_Sound.Play();
        }
        Sphere2_Sound.volume = Sphere_2.velocity.magnitude * 0.5f;
        Sphere2_Sound.pitch =  0.6f +  (Sphere_2.velocity.magnitude * 0.6f);

        if(Sphere2_Sound.pitch >= 1.5f){
            Sphere2_Sound.pitch = 1.5f;
        }


    }

    /// <summary>
    /// Plays the hole and lock sounds on every scoring entry, but starts the win sequence only once
    /// both colours are done.
    /// </summary>
    public void CheckWin(){
        SoundHole.pitch = Random.Range(0.9f,1.1f);
        SoundHole.Play();
        ZamokUnlock.Play();
        if(BlueDone && RedDone){
            StartCoroutine(WinCorut());
        }
    }

    /// <summary>
    /// Marks Done at once, opens both safe doors a second later, and starts Music[7] half a second
    /// after that.
    /// </summary>
    IEnumerator WinCorut() {
        CutScene_ContComp.CloseDoorTaynik(0);
        Done = true;
        yield return new WaitForSeconds(1);
        Safe_Door_1.SetBool("Open",true);
        Safe_Door_2.SetBool("Open",true);
        DoorSound.Play();
        yield return new WaitForSeconds(0.5f);
        CutScene_ContComp.Music[7].Play();

    }

    public void Restart(){
        StartCoroutine(RestartCorut());
    }

    /// <summary>
    /// RestartState is raised first so that Update ignores tilt input and hole triggers skip
    /// further restarts. Half a second later the board is levelled and both spheres are put back at
    /// their starts, with physics restored and pull speeds reset to 1. Input stays blocked for
    /// another half second.
    /// </summary>
    IEnumerator RestartCorut() {
        RestartState = true;
        yield return wfs_05;
        Platforma.localEulerAngles = new Vector3(0,0,0);

         Sphere_1.useGravity = true;
        Sphere_1.isKinematic = false;
        Sphere_1.gameObject.GetComponent<SphereCollider>().enabled = true;
        Target_Blue = false;
        Blue_Speed = 1;

        Sphere_2.useGravity = true;
        Sphere_2.isKinematic = false;
        Sphere_2.gameObject.GetComponent<SphereCollider>().enabled = true;
        Target_Red = false;
        Red_Speed = 1;

        Sphere_Blue.position = Sphere_Blue_Start.position;
        Sphere_Red.position = Sphere_Red_Start.position;

        // Every restart counts as one fail.
        Holes_Off();
        yield return wfs_05;

        RestartState = false;
    }

    /// <summary>
    /// Makes Sphere_1 kinematic with its collider off so physics stops moving it. It also sets
    /// Target_Blue so that Update draws Sphere_Blue toward HoleTarget_Blue; the pull speeds up
    /// after half a second.
    /// </summary>
    public void BlueSphereLerp(){
        Target_Blue = true;
        Sphere_1.useGravity = false;
        Sphere_1.isKinematic = true;
        Sphere_1.gameObject.GetComponent<SphereCollider>().enabled = false;
        StartCoroutine(LerpSpeedFaster_Blue());
    }

    public void RedSphereLerp(){
        Target_Red = true;
        Sphere_2.useGravity = false;
        Sphere_2.isKinematic = true;
        Sphere_2.gameObject.GetComponent<SphereCollider>().enabled = false;
        StartCoroutine(LerpSpeedFaster_Red());
    }

    /// <summary>
    /// Raises the pull factor from 1 to 8. At 60 fps the Lerp t goes from about 0.15 (1/60 * 9 * 1)
    /// to about 1.2, which Vector3.Lerp clamps to 1, so the sphere lands on the target.
    /// </summary>
    IEnumerator LerpSpeedFaster_Blue() {
        yield return wfs_05;
        Blue_Speed = 8;
  
    }

     IEnumerator LerpSpeedFaster_Red() {
        yield return wfs_05;
        Red_Speed = 8;

    }

    public void On(){
        Control = true;
    }
     public void Off(){
         Control = false;
    }



/// <summary>
/// Countdown for waking both rigidbodies every 0.1 s.
/// </summary>
float RigidUpdate = 0.1f;
public float Blue_Speed = 1,Red_Speed = 1;
void Update()
    {
        // Everything except the final speed decay runs only while Control is on.
        if(Control){
            
            
            Sphere_Sound_Func();

            if(Target_Blue){
                Sphere_Blue.position = Vector3.Lerp (Sphere_Blue.position,
                HoleTarget_Blue.position,Time.deltaTime * 9 * Blue_Speed);
            }

            if(Target_Red){
                Sphere_Red.position = Vector3.Lerp (Sphere_Red.position,
                HoleTarget_Red.position,Time.deltaTime * 9 * Red_Speed);
            }

        // Waking both bodies every 0.1 s keeps them from staying asleep on the board while it
        // rotates under them.
        RigidUpdate -= Time.deltaTime;
        if(RigidUpdate <= 0){
            Sphere_1.WakeUp();
            Sphere_2.WakeUp();
            RigidUpdate = 0.1f;
        }

        if(!RestartState){
               //Controls New
            

            var movVector = controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>();
            
            // Flips the new-input stick's y so the same sign tests serve both sources: y at or
            // below -0.4 means Up, and y at or above 0.4 means Down.
            movVector.y *= -1;

            // A held key always counts. Stick input counts only when GamepadCanUse is set, and is
            // read from GamePad_Manager or from the new-input stick depending on New_Input_Mode,
            // with a 0.4 dead zone.
            if ((Input.GetKey(KeyManager.LeftMovKey) || 
                        ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX,PlayerIndex.One) <= -0.4f) || 
                        (KeyManager.New_Input_Mode && movVector.x <= -0.4f)) && KeyManager.GamepadCanUse)) {
                Left();
            }
            
            if ((Input.GetKey(KeyManager.RightMovKey) || 
                        ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX,PlayerIndex.One) >= 0.4f) || 
                        (KeyManager.New_Input_Mode && movVector.x >= 0.4f)) && KeyManager.GamepadCanUse)) {
               Right();
            }

            if ((Input.GetKey(KeyManager.ForwMovKey) || 
                        ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY,PlayerIndex.One) <= -0.4f) || 
                        (KeyManager.New_Input_Mode && movVector.y <= -0.4f)) && KeyManager.GamepadCanUse)) {
                Up();
            }
            
            if ((Input.GetKey(KeyManager.BackMovKey) || 
                        ((!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY,PlayerIndex.One) >= 0.4f) || 
                        (KeyManager.New_Input_Mode && movVector.y >= 0.4f)) && KeyManager.GamepadCanUse)) {
                Down();
            }


            //KEYBOARD RESET
            if(Input.GetKeyUp(KeyManager.LeftMovKey)){
                // Releasing any movement key drops Speed to 0, so the next press ramps up from
                // rest.
                Speed_Stop();
            }

            if(Input.GetKeyUp(KeyManager.RightMovKey)){
                Speed_Stop();
            }

            if(Input.GetKeyUp(KeyManager.ForwMovKey)){
                Speed_Stop();
            }

            if(Input.GetKeyUp(KeyManager.BackMovKey)){
                Speed_Stop();
            }


            // These release checks read only the GamePad_Manager axes, not the new-input stick,
            // and stop Speed once per release.
            if(KeyManager.GamepadCanUse){
                //GAMEPADS RESET
                if((GamePad_Manager.GetAxis(CAxis.LX,PlayerIndex.One) >= -0.4f)){
                if(!LeftButtonUp) Speed_Stop();
                LeftButtonUp = true;
                }else{
                    LeftButtonUp = false;
                }

                if((GamePad_Manager.GetAxis(CAxis.LX,PlayerIndex.One) <= 0.4f)){
                if(!RightButtonUp) Speed_Stop();
                RightButtonUp = true;
                }else{
                    RightButtonUp = false;
                }

                if((GamePad_Manager.GetAxis(CAxis.LY,PlayerIndex.One) >= -0.4f)){
                if(!DownButtonUp) Speed_Stop();
                DownButtonUp = true;
                }else{
                    DownButtonUp = false;
                }

                if((GamePad_Manager.GetAxis(CAxis.LY,PlayerIndex.One) <= 0.4f)){
                if(!UpButtonUp) Speed_Stop();
                UpButtonUp = true;
                }else{
                    UpButtonUp = false;
                }

            }
            }

        }

 
        // Runs every frame after any tilt call, easing Speed toward 0 at rate Lerp_Min. This pulls
        // against Speed_Max's ramp toward SpeedRef while input is held.
        Speed = Mathf.Lerp(Speed,0,Time.deltaTime * Lerp_Min);
    }

    /// <summary>
    /// Moves Speed a fraction Time.deltaTime * Lerp_Max of the way to SpeedRef. With the defaults
    /// at 60 fps, starting from 0, that gives 5 * 2/60, about 0.17 degrees per second, on the first
    /// frame.
    /// </summary>
    public void Speed_Max(){
        Speed = Mathf.Lerp(Speed,SpeedRef,Time.deltaTime * Lerp_Max);
    }

    public void Speed_Stop(){
        Speed = 0;
    }

    /// <summary>
    /// Reads the current angles, adds Speed * deltaTime to x, and clamps. With NaklonPredel 12, x
    /// at 11.9 plus 0.5 gives 12.4, which falls within 12 to 170 and is set back to 12. The 170
    /// bound leaves values near 360, tilted the other way, unclamped so the board can come back.
    /// </summary>
    public void Left(){
        Platforma_Vector = Platforma.localEulerAngles;

        Platforma_Vector.x += Time.deltaTime * Speed;
        if(Platforma_Vector.x >= NaklonPredel && Platforma_Vector.x <= 170) Platforma_Vector.x = NaklonPredel;

        Platforma.localEulerAngles = Platforma_Vector;

          Speed_Max();
    }

    /// <summary>
    /// Mirrors Left: decreasing x past 0 wraps to near 360, and with NaklonPredel 12 anything from
    /// 180 down to 348 is held at 348.
    /// </summary>
    public void Right(){
        Platforma_Vector = Platforma.localEulerAngles;

        Platforma_Vector.x -= Time.deltaTime * Speed;

        if(Platforma_Vector.x <= 360 -  NaklonPredel  && Platforma_Vector.x >= 180) Platforma_Vector.x = 360 -  NaklonPredel;

        Platforma.localEulerAngles = Platforma_Vector;

          Speed_Max();
    }

    /// <summary>
    /// Applies the same clamp as Right, on z.
    /// </summary>
    public void Up(){
        Platforma_Vector = Platforma.localEulerAngles;

        Platforma_Vector.z -= Time.deltaTime * Speed;
        if(Platforma_Vector.z <= 360 -  NaklonPredel  && Platforma_Vector.z >= 180) Platforma_Vector.z = 360 -  NaklonPredel;

        Platforma.localEulerAngles = Platforma_Vector;

          Speed_Max();
    }

    /// <summary>
    /// Applies the same clamp as Left, on z.
    /// </summary>
    public void Down(){
        Platforma_Vector = Platforma.localEulerAngles;

        Platforma_Vector.z += Time.deltaTime * Speed;

        if(Platforma_Vector.z >= NaklonPredel && Platforma_Vector.z <= 170) Platforma_Vector.z = NaklonPredel;

        Platforma.localEulerAngles = Platforma_Vector;

          Speed_Max();
    }

    /// <summary>
    /// Finishes without play: it passes 1 instead of 0 to CloseDoorTaynik, opens the doors at once
    /// with no sound or delay, and hides both spheres.
    /// </summary>
    public void FastDone(){
        CutScene_ContComp.CloseDoorTaynik(1);
        Safe_Door_1.SetBool("Open",true);
        Safe_Door_2.SetBool("Open",true);
        Done = true;
        Sphere_1.gameObject.SetActive(false);
        Sphere_2.gameObject.SetActive(false);
    }
}
