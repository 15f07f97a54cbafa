/*
 * Updates a dashboard compass arrow and speed needle every 0.1 s. CheckCompas turns Look_At toward
 * Target and subtracts the car's yaw to get a heading relative to the car. That heading goes into
 * Strelka's local y angle, and the arrow is hidden while there is no Target. SpeedPribor, set
 * elsewhere, drives the needle angle. Func1 to Func4 each gate one step, so a disabled step leaves
 * its last value in place.
 */
using UnityEngine;

public class Niva_Computer : MonoBehaviour
{
    public float Timer;
    public Transform CarTR;
    public Transform Target;
    public Vector3 Look_At_Rot;
    public Transform Look_At;
    public Transform Strelka;
    public GameObject StrelkaGO;
    public float RotLevel;
    Vector3 RotCash;
    public Transform SpeedStrelka;
    public TextMesh SpeedText;
    Vector3 SpeedStrelkaCash;
    public float CarRotate;

    public string SpeedTextString;

    public float SpeedPribor;

    public bool Func1 = true;

    public bool Func2 = true;

    public bool Func3 = true;

    public bool Func4 = true;

    void Start()
    {
        StrelkaGO = Strelka.gameObject;
    }

    public void CheckCompas()
    {
        if (Target)
        {
            if (Func1)
            {
                CarRotate = CarTR.eulerAngles.y;
            }

            if (Func2)
            {
                Look_At.LookAt(Target, Vector3.forward);

                Look_At_Rot = Look_At.eulerAngles;
                // This gives the bearing relative to the car: a target at 90° world yaw with the
                // car at 30° gives 60°.
                Look_At_Rot.y -= CarRotate;
            }

            if (Func3)
            {
                RotCash = Strelka.localEulerAngles;
                RotCash.y = Look_At_Rot.y;
                Strelka.localEulerAngles = RotCash;
            }

            if (Func4)
            {
                if (StrelkaGO)
                {
                    if (StrelkaGO.activeSelf == false)
                    {
                        StrelkaGO.SetActive(true);
                    }
                }
            }
        }
        else // Если точка не обнаружена
        {
            if (StrelkaGO)
            {
                if (StrelkaGO.activeSelf == true)
                {
                    StrelkaGO.SetActive(false);
                }
            }
        }

        SpeedStrelkaCash = SpeedStrelka.localEulerAngles;
        // The needle mapping is linear: 0 gives -25° and 100 gives 85°.
        SpeedStrelkaCash.z = SpeedPribor * 1.1f - 25f;
        SpeedStrelka.localEulerAngles = SpeedStrelkaCash;
    }

    void Update()
    {
        Timer -= Time.deltaTime;
        if (Timer <= 0)
        {
            CheckCompas();
            Timer = 0.1f;
        }
    }
}
