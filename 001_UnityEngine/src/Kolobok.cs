/*
 * Moves a rigidbody by force: it flees the player when close, wanders to random points when far,
 * and heads for HardTarget when one is set. Update keeps the snow particles and the shadow just
 * below the body and runs two timers. Every 0.2 seconds a speed check plays snow while on snow
 * terrain, and every 0.5 seconds UpdateFX picks the mode and toggles the light by distance.
 * FixedUpdate turns the mode flags, RandomOffset and FinalTarget into a force.
 */
using UnityEngine;

public class Kolobok : MonoBehaviour
{
    public Damage_Prop DamageProp;
    public int DeadState;
    public Transform ParticleSnowTR;
    public ParticleSystem ParticleSnow;
    Vector3 ParticleSnowTR_Cash;
    public float FactSpeed;
    public bool SnowContact;
    public float CarCrush_KM = 7;
    float SnowUpdate = 0.2f;
    public float _speed = 4;
    public bool NormalMode = true;
    public GameObject LightEffect;
    public GameObject Marker;
    public Transform GO_TR;
    public Transform HardTarget;
    public float Dist_ToPlayer;
    public Vector3 FinalTarget;
    public Transform PlayerTR;
    public Rigidbody myRigidbody;
    public bool Fallow_ToPlayer;
    public bool Fallow_FromPlayer;
    public bool RandomTarget;
    public Vector3 RandomOffset;
    public float Timer_RandOffset = 2;
    public float Timer_UpdateFX = 1;
    public Transform ShadowAndTrail;

    void Start()
    {
        // Detached so the emitter does not follow the body's rotation; Update sets its position
        // every frame.
        ParticleSnowTR.parent = null;
        Marker.SetActive(true);
    }

    void Finding_Dorveno()
    {
        // Finds the player by object name. If none exists, PlayerTR stays null and Dist_ToPlayer
        // keeps its last value, which starts at 0 and so counts as close.
        if (GameObject.Find("PlayerPrefab"))
        {
            PlayerTR = GameObject.Find("PlayerPrefab").transform;
        }
    }

    public void CheckSpeed_AndSnow()
    {
        FactSpeed = myRigidbody.velocity.magnitude;
        if (SnowContact)
        {
            // Snow plays only when the latest contact was snow terrain and the speed is at least
            // 2.
            if (FactSpeed >= 2)
            {
                ParticleSnow.Play();
            }
        }


    }

    void UpdateFX()
    {
        if (!PlayerTR) Finding_Dorveno();
        if (PlayerTR)
        {
            Dist_ToPlayer = Vector3.Distance(GO_TR.position, PlayerTR.position);
        }

        if (NormalMode)
        {
            // Within 15 units the object flees, and beyond that it wanders; with NormalMode off,
            // these flags are left as they are.
            if (Dist_ToPlayer <= 15)
            {
                Fallow_FromPlayer = true;
                RandomTarget = false;
            }
            else
            {
                Fallow_FromPlayer = false;
                RandomTarget = true;
            }
        }

        if (Dist_ToPlayer >= 50)
        {
            if (LightEffect.activeSelf)
            {
                LightEffect.SetActive(false);
            }
        }
        else
        {
            if (!LightEffect.activeSelf)
            {
                LightEffect.SetActive(true);
            }
        }
    }

    void Update()
    {
        ParticleSnowTR_Cash = GO_TR.position;
        ParticleSnowTR_Cash.y -= 0.2f;
        ParticleSnowTR.position = ParticleSnowTR_Cash;

        SnowUpdate -= Time.deltaTime;
        if (SnowUpdate <= 0)
        {
            CheckSpeed_AndSnow();
            SnowUpdate = 0.2f;
        }



        ShadowAndTrail.position = new Vector3(GO_TR.position.x, GO_TR.position.y - 0.3f, GO_TR.position.z);
        // Kept level so the shadow and trail do not roll with the body.
        ShadowAndTrail.localEulerAngles = new Vector3(0, 0, 0);



        Timer_UpdateFX -= Time.deltaTime;
        if (Timer_UpdateFX <= 0)
        {
            UpdateFX();
            Timer_UpdateFX = 0.5f;
        }



        if (Fallow_FromPlayer || RandomTarget)
        {
            Timer_RandOffset -= Time.deltaTime;
            if (Timer_RandOffset <= 0)
            {
                if (Fallow_FromPlayer)
                {
                    // The flee offset spreads up to about 31 units sideways, and integer ranges
                    // renew it every 1 or 2 seconds.
                    RandomOffset = new Vector3(Random.Range(-31, 31), Random.Range(-5, 5), Random.Range(-31, 31)); ;
                    Timer_RandOffset = Random.Range(1, 3);
                }
                if (RandomTarget)
                {
                    // The wander goal lies near the current position and is renewed every 3 to 5
                    // seconds.
                    FinalTarget = new Vector3(GO_TR.position.x + Random.Range(-31, 31), GO_TR.position.y + Random.Range(-3, 3), GO_TR.position.z + Random.Range(-31, 31));
                    Timer_RandOffset = Random.Range(3, 6);
                }

            }
        }
    }

    private void OnEnable()
    {
        // A DeadState of 1 switches the object off again as soon as it is enabled.
        if (DeadState == 1)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        // Only the latest collision counts, so touching anything else clears snow contact.
        if (other.collider.tag == "SnowTerrain")
        {
            SnowContact = true;
        }
        else
        {
            SnowContact = false;
        }


    }

    private void FixedUpdate()
    {

        Vector3 Target_Pos = Vector3.zero;
        if (PlayerTR)
            Target_Pos = PlayerTR.position;

        Vector3 Current_Position = GO_TR.position;
        // When fleeing, the reference point is shifted by RandomOffset so the push away from the
        // player wanders instead of running straight.
        if (HardTarget == null && Fallow_FromPlayer)
            Current_Position += RandomOffset;

        Vector3 finalDirection = Vector3.zero;

        if (HardTarget == null)
        {
            if (!RandomTarget)
                finalDirection = (Target_Pos - Current_Position).normalized;
            // Wandering uses half strength: with _speed 4 the force is 2.
            if (RandomTarget)
                finalDirection = (FinalTarget - Current_Position).normalized * 0.5f;
        }

        // HardTarget overrides every mode at full strength.
        if (HardTarget != null)
            finalDirection = (HardTarget.position - Current_Position).normalized * 1;

        Vector3 _force = Vector3.zero;

        _force = _speed * finalDirection;


        if (HardTarget == null)
        {
            if (Fallow_ToPlayer || RandomTarget)
            {
                myRigidbody.AddForce(_force);
            }
            if (Fallow_FromPlayer)
            {
                // The negated force pushes away from the player, and if Fallow_ToPlayer is also
                // set, the two forces cancel.
                myRigidbody.AddForce(-_force);
            }
        }

        if (HardTarget != null)
        {
            myRigidbody.AddForce(_force);
        }
    }








}
