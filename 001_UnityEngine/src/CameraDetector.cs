/*
 * Player entry and exit on this trigger are forwarded to the instance in Camera_Detector, which
 * runs the Update logic when MainComponent is true. That instance eases LampPower toward 20 while
 * the player is in the field and back toward 1 otherwise, writing the value to the lamp shader.
 * Once LampPower reaches 19, it enables the player's pixelation glitch and plays the impulse once.
 * From then on it adds red every 0.1 seconds.
 */
using UnityEngine;

public class CameraDetector : MonoBehaviour
{
    public bool MainComponent;
    public CameraDetector Camera_Detector;

    public PlayerController Player_Controller;

    public bool InTrigger;

    public Material MaterialField;
    public MeshRenderer MeshLamp;

    public float LampPower = 1;

    public bool PlayerDead;

    public float PlayerDeadTimer = 0.1f;


    public AudioSource SoundShkala;
    public AudioSource SoundEnter;
    public AudioSource SoundImpuls;

    public GameObject[] OffGO;

    void Start()
    {

    }

    public void OffCamera()
    {
        for (int i = 0; i < OffGO.Length; i++)
        {
            OffGO[i].SetActive(false);
        }
    }

    void Update()
    {
        if (MainComponent)
        { 
            if (InTrigger)
            { 
                // Lerp with t = deltaTime*3 closes that fraction of the gap each frame. At 60 fps
                // t is 0.05, so from 1 it gains 0.95 in the first frame and passes 19 after about
                // 57 frames, roughly one second.
                LampPower = Mathf.Lerp(LampPower, 20, Time.deltaTime * 3); 
                // This is called every frame in the field but acts only after the previous play
                // has finished, so pitch rises by 0.3 per completed play.
                SoundShkala_Play();
            }

            if (!InTrigger)
            {
                LampPower = Mathf.Lerp(LampPower, 1f, Time.deltaTime * 4);
            }

            MeshLamp.material.SetFloat("_AddLevel", LampPower);
        }

        if (MainComponent)
        { 
            if (Player_Controller != null)
            {

                if (LampPower >= 19 && PlayerDead == false)
                {
                    Player_Controller.PixelationGlitch.enabled = true;

                    SoundImpuls.Play();

                    // PlayerDead is never reset in this class, so the impulse plays only once and
                    // the red tick below continues from then on.
                    PlayerDead = true;
                }

                if (PlayerDead)
                {
                    PlayerDeadTimer -= Time.deltaTime;
                    if (PlayerDeadTimer <= 0)
                    {
                        Player_Controller.PixelationGlitch_AddRed();
                        PlayerDeadTimer = 0.1f;
                    }
                }

            }
        }

    }

    public void InField()
    {
        InTrigger = true;
        MaterialField.SetFloat("_Level", 10);
    }
    public void ExitField()
    {
        InTrigger = false;
        MaterialField.SetFloat("_Level", 1);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            Player_Controller = other.gameObject.GetComponent<PlayerController>();
            Camera_Detector.Player_Controller = Player_Controller;


            Camera_Detector.InField();

            // Entry sets pitch back to 1.8 before playing, which undoes the increases from
            // SoundShkala_Play.
            Camera_Detector.SoundShkala.pitch = 1.8f;
            Camera_Detector.SoundShkala.Play();
        }
    }
    public void SoundShkala_Play()
    {
        if (SoundShkala.isPlaying == false)
        {
            SoundShkala.pitch += 0.3f;
            Player_Controller.Glitch_Effect_Part_Play();
            SoundShkala.Play();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            Camera_Detector.ExitField();
        }
    }

}
