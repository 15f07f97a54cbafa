/*
 * Runs a bolt-turning puzzle. StartPuzzle shows all bolts and highlights Bolt[ID]. Update spins
 * the current bolt by Speed, which arrives through Speed_Translate, and drives a rotation sound
 * from its magnitude. Fast_Puzzle_Done finishes the current bolt, moves the highlight to the next
 * one, and calls FinPuzzle after the last. FinPuzzle turns off QTE rotation on the player and
 * calls TakeItem.WheelPuzzleFin a second later. ID indexes the current bolt and ends equal to
 * Bolt.Length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Niva_Puzzle : MonoBehaviour
{
    public QTE_Rotation QTERotation;
    public bool Control;
    public Transform[] Bolt;
    Vector3 BoltCash;
    public int ID;
    public float Speed;
    public float SpeedBase = 500f;
    float Speed_Positive;
    public Material Mat_Def;
    public Material Mat_Glow;
    public TakeItem Take_Item;

    public AudioSource Rotation_Sound;
    public AudioSource Done_Sound;

    void Start()
    {
        foreach (Transform Tr in Bolt)
        {
            Tr.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (Control)
        {
            if (ID <= Bolt.Length - 1)
            {
                BoltCash = Bolt[ID].transform.localEulerAngles;
                // Example: Speed 0.5 with SpeedBase 500 turns the bolt 5° in a 0.02 s frame.
                BoltCash.z -= Speed * Time.deltaTime * SpeedBase;
                Bolt[ID].transform.localEulerAngles = BoltCash;

                Speed_Positive = Mathf.Abs(Speed);

                // Below 0.05 input the sound is muted instead of stopped.
                if (Speed_Positive >= 0.05f)
                {
                    Rotation_Sound_Play();
                }
                else
                {
                    Rotation_Sound.volume = 0;
                }
            }
        }

        if (Control == false)
        {
            if (Rotation_Sound.volume != 0)
            {
                Rotation_Sound.volume = 0;
            }
        }
    }

    public void Rotation_Sound_Play()
    {
        if (Rotation_Sound.isPlaying == false)
        {
            Rotation_Sound.Play();
        }

        // Volume follows |Speed| and pitch is 0.9 + 0.2×|Speed|, capped at 1. For example, |Speed|
        // 0.5 gives pitch 1.0.
        Rotation_Sound.volume = Speed_Positive;
        Rotation_Sound.pitch = 0.9f + Speed_Positive * 0.2f;

        if (Rotation_Sound.pitch >= 1)
        {
            Rotation_Sound.pitch = 1;
        }
    }

    public void StartPuzzle()
    {
        Control = true;

        // The highlight mesh is the first child's first child. ID must be a valid index when this
        // is called.
        Bolt[ID].gameObject.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = true;

        foreach (Transform Tr in Bolt)
        {
            Tr.gameObject.SetActive(true);
        }
    }

    public void Speed_Translate(float _Speed)
    {
        Speed = _Speed;
    }

    public void Fast_Puzzle_Done()
    {
        Bolt[ID].gameObject.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = false;

        QTERotation.Reset();

        if (ID <= Bolt.Length - 1)
        {
            ID++;
        }

        // When ID reaches Bolt.Length the puzzle ends, and the highlight step below is skipped.
        if (ID >= Bolt.Length)
        {
            FinPuzzle();
        }

        if (ID <= Bolt.Length - 1)
        {
            Bolt[ID].gameObject.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
        }

        Done_Sound.Play();
        Rotation_Sound.volume = 0;
    }

    public void HideBolts()
    {
        foreach (Transform Tr in Bolt)
        {
            Tr.gameObject.SetActive(false);
        }
    }

    public void FinPuzzle()
    {
        QTERotation.Player_Controller.QTERotation_Off();
        // This expects ID ≥ 1, as when Fast_Puzzle_Done has moved it past the last bolt.
        Bolt[ID - 1].gameObject.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = false;

        StartCoroutine(FinPuzzle_Corut());
    }

    IEnumerator FinPuzzle_Corut()
    {
        yield return new WaitForSeconds(1f); // Время до конца работы с паззлом

        Take_Item.WheelPuzzleFin();
    }
}
