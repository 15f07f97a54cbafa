/*
 * Attaches a chain item to a vehicle's tow hitch when it enters this trigger. OnTriggerEnter shows
 * the hitch outline for an object named FarkopChain. For an object tagged "Subject" that has a
 * Cepochka_Interactive, it links that object's chain link component to the car and to this
 * trigger, then calls SetCepochka. SetCepochka parents the chain to FarkopTarget, disables its
 * colliders, makes the player controller release it, and adds a SpringJoint on CarBody tied to the
 * first link's Rigidbody. CepochkaDone blocks a second attach, and FixCepochka makes Update pin
 * the chain to the hitch every frame.
 */
using UnityEngine;

public class Farkop_Trigger : MonoBehaviour
{
    public MSVehicleControllerFree Car_Component;
    public PlayerController Player_Controller;
    public Cepochka_Interactive Cepochka_Interactive;
    public bool CepochkaDone;
    public bool FixCepochka;
    public Transform Cepochka_TR;
    public Rigidbody Cepochka_Rigid;
    public Rigidbody CarBody;
    public Transform FarkopTarget;
    public AudioSource Sound;
    public AudioSource SoundStress;
    public GameObject FarkopContur;

    void Start()
    {
    }

    /// <summary>
    /// The outline is hidden on exit whether or not a chain is already attached.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "FarkopChain")
        {
            FarkopContur.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "FarkopChain" && CepochkaDone == false) // Показ кружочка на фаркопе
        {
            FarkopContur.SetActive(true);
        }

        // Any object tagged "Subject" that carries a Cepochka_Interactive attaches here while no
        // chain is attached yet; the name check above only drives the outline.
        if (other.gameObject.tag == "Subject" && other.gameObject.GetComponent<Cepochka_Interactive>() && CepochkaDone == false)
        {
            // Player_Controller must be set before SetCepochka, which calls MagnetGOFunc_Off on it
            // to make the player let go of the chain.
            Player_Controller =
                other.gameObject.GetComponent<Cepochka_Interactive>().Player_Controller;
            Cepochka_Interactive = other.gameObject.GetComponent<Cepochka_Interactive>();
            Cepochka_Interactive.Cepochka_Interactive_Zveno.FixOnCar = true;

            Cepochka_Interactive.Cepochka_Interactive_Zveno.Car_Component = Car_Component;
            Cepochka_Interactive.Cepochka_Interactive_Zveno.FarkopComponent = GetComponent<Farkop_Trigger>();

            SetCepochka(other.gameObject);
        }
    }

    private void Update()
    {
        // The chain is moved to FarkopTarget every frame and made kinematic without gravity, so
        // physics no longer moves it away from the hitch.
        if (FixCepochka)
        {
            Cepochka_TR.position = FarkopTarget.position;
            Cepochka_Rigid.useGravity = false;
            Cepochka_Rigid.isKinematic = true;
        }
    }

    /// <summary>
    /// Other callers must set Cepochka_Interactive and Player_Controller first, because both are
    /// dereferenced below.
    /// </summary>
    public void SetCepochka(GameObject GO)
    {
        Sound.Play();
        CepochkaDone = true;
        FarkopContur.SetActive(false);
        FixCepochka = true;
        Cepochka_TR = GO.transform;
        Cepochka_Rigid = GO.GetComponent<Rigidbody>();
        GO.transform.parent = FarkopTarget;
        GO.transform.localEulerAngles = new Vector3(0, 0, 0);
        GO.transform.localPosition = new Vector3(0, 0, 0);

        // A SphereCollider and a CapsuleCollider are required on GO, since their GetComponent
        // results are used without a check. A BoxCollider is optional.
        GO.GetComponent<SphereCollider>().enabled = false;
        GO.GetComponent<CapsuleCollider>().enabled = false;
        if (GO.GetComponent<BoxCollider>())
        {
            GO.GetComponent<BoxCollider>().enabled = false;
        }
            
        Player_Controller.MagnetGOFunc_Off();
        // CepochkaDone keeps OnTriggerEnter from reaching this a second time, and each
        // GetComponent below returns the first SpringJoint on CarBody.
        CarBody.gameObject.AddComponent<SpringJoint>();
        CarBody.gameObject.GetComponent<SpringJoint>().connectedBody =
            Cepochka_Interactive.Cepochka_Interactive_Zveno.FirstZveno.gameObject
                .GetComponent<Rigidbody>(); // присоединение к трейтору машины
        CarBody.gameObject.GetComponent<SpringJoint>().anchor = new Vector3(0, 0, 5f);
        CarBody.gameObject.GetComponent<SpringJoint>().spring = 30f;
        CarBody.gameObject.GetComponent<SpringJoint>().damper = 3f;
        CarBody.gameObject.GetComponent<SpringJoint>().tolerance = 7f;
        CarBody.gameObject.GetComponent<SpringJoint>().connectedMassScale = 700f;
        CarBody.gameObject.GetComponent<SpringJoint>().massScale = 700f;
        // With auto-configure off, the joint connects 5 units forward along CarBody's local z to
        // the origin of the first link.
        CarBody.gameObject.GetComponent<SpringJoint>().autoConfigureConnectedAnchor = false;
        CarBody.gameObject.GetComponent<SpringJoint>().connectedAnchor = new Vector3(0, 0, 0);

        FarkopContur.SetActive(false);
    }
}
