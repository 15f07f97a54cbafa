/*
 * Drives a liquid shader from the bottle's movement while its collider is enabled. When gravity is
 * off, UpdateImpulse runs every TimerRef seconds, turns the distance moved since the last sample
 * into ImpulseRef, capped at 1, and may play a slosh sound. Each frame, ImpulseRef decays toward
 * zero and Impulse eases toward it, and both the height and Impulse go to the material.
 */
using UnityEngine;

public class WaterBottle : MonoBehaviour
{
    public CapsuleCollider _CapsCollider;
    public Rigidbody RB;
    Vector3 RotCash;
    public float Timer;
    public float TimerRef;
    public float ImpulseRef;
    public float Impulse;
    float Dist;
    Vector3 DistCash;
    public MeshRenderer Mesh_Renderer;
    public AudioSource LiqudSound;
    public AudioClip[] LiqudSoundClip;
    int LiqudSoundID;
    public float GravityTimer;

    void Start()
    {
        ImpulseRef = 0f;
        RotCash    = transform.eulerAngles;
    }
    void UpdateImpulse()
    {
        Dist            = Vector3.Distance(transform.position, DistCash);
        // A move of 0.1 units gives 0.4, enough to trigger a sound, and 0.25 or more reaches the
        // cap.
        ImpulseRef      = Dist * 4;
        if(ImpulseRef >= 1f) ImpulseRef = 1f;
        if( LiqudSound && ImpulseRef >= 0.4f && !LiqudSound.isPlaying )
        {
            // The integer overload excludes the upper bound, so this picks clips 0 to 4 and needs
            // five clips.
            LiqudSoundID = Random.Range(0, 5);
            LiqudSound.clip = LiqudSoundClip[LiqudSoundID];
            // At ImpulseRef 0.4 this gives a volume of 0.224.
            LiqudSound.volume = ImpulseRef * ImpulseRef * 1.4f;
            LiqudSound.pitch = 0.3f + ImpulseRef ;
            LiqudSound.Play();
        }

        DistCash        = transform.position;
        RotCash         = transform.eulerAngles;
    }
    void Update()
    {
        if(_CapsCollider.enabled)
        {
            if(RB.useGravity && GravityTimer <= 1f)
            {
                GravityTimer += Time.deltaTime;
            }
            if(!RB.useGravity) GravityTimer = 0;
            ImpulseRef      = Mathf.Lerp(ImpulseRef, 0f, Time.deltaTime * 0.8f);
            Impulse         = Mathf.Lerp(Impulse, ImpulseRef, Time.deltaTime * 2);

            if(!RB.useGravity)
            {
                Timer -= Time.deltaTime;
                if(Timer <= 0)
                {
                    UpdateImpulse();
                    Timer = TimerRef;
                }
            }

            Mesh_Renderer.material.SetFloat("_YLevel", transform.position.y);
            Mesh_Renderer.material.SetFloat("_Impulse", Impulse);
        }
    }
}
