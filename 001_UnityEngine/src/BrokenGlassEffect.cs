/*
 * Records glass impacts on a shared material. Each accepted hit shows the glass object, can play a
 * random shatter sound at the hit point, and writes the hit position into one of seven shader
 * slots, _Pose1 to _Pose7, in rotation. A 0.5 s coroutine cooldown through CanHit drops hits that
 * arrive sooner.
 */
using System.Collections;
using UnityEngine;

public class BrokenGlassEffect : MonoBehaviour
{
    public bool CanHit = true;
    public int _ID_Point;
    public bool CanSound = true;
    public GameObject GlassGO;
    public Material GlassMat;
    public AudioSource SoundGlass;
    public int SoundGlass_ID;
    public Transform SoundGlassTR;
    public AudioClip[] SoundGlassClip;

    public void GlassHit(Vector3 _Pose)
    {
        if (CanHit)
        {
            if (!GlassGO.activeSelf)
            {
                GlassGO.SetActive(true);
            }

            if (CanSound)
            {
                SoundGlassTR.position = _Pose;
                // The integer overload excludes its upper bound, so only clips 0 to 3 are ever
                // picked.
                SoundGlass_ID = Random.Range(0, 4);
                SoundGlass.clip = SoundGlassClip[SoundGlass_ID];
                SoundGlass.pitch = Random.Range(0.9f, 1.1f);
                SoundGlass.Play();
            }

            if (_ID_Point == 0)
            {
                GlassMat.SetVector("_Pose1", _Pose);
            }

            if (_ID_Point == 1)
            {
                GlassMat.SetVector("_Pose2", _Pose);
            }

            if (_ID_Point == 2)
            {
                GlassMat.SetVector("_Pose3", _Pose);
            }

            if (_ID_Point == 3)
            {
                GlassMat.SetVector("_Pose4", _Pose);
            }

            if (_ID_Point == 4)
            {
                GlassMat.SetVector("_Pose5", _Pose);
            }

            if (_ID_Point == 5)
            {
                GlassMat.SetVector("_Pose6", _Pose);
            }

            if (_ID_Point == 6)
            {
                GlassMat.SetVector("_Pose7", _Pose);
            }

            // Advances to the next slot; after the seventh hit it wraps to 0, so the eighth hit
            // overwrites _Pose1.
            _ID_Point += 1;

            if (_ID_Point >= 7)
            {
                _ID_Point = 0;
            }

            StartCoroutine(HitTimer());
        }
    }

    IEnumerator HitTimer()
    {
        // Cleared at once, so the hit that started this coroutine blocks the following ones for
        // half a second.
        CanHit = false;
        yield return new WaitForSeconds(0.5f);
        CanHit = true;
    }
}
