/*
 * Plays a random clip through an assigned AudioSource when the player enters this trigger. In
 * spider mode, a remembered spider object also triggers it. Start may disable the object by coin
 * flip and, in spider mode, sets the source up for 3D linear falloff. OnTriggerEnter then sets
 * position, clip, pitch and volume.
 */
using UnityEngine;

public class Bush_Sound : MonoBehaviour
{
    public bool SpiderContact;
    public GameObject SpiderGO;
    public PlayerController Player_Controller;
    public AudioSource _Sound;
    public AudioClip[] _SoundClip;
    public Transform _Tr;
    public int _ID;
    public int _ID_Cash;

    public bool RandomOff;
    public int RandomInt;

    void Start()
    {
        if (RandomOff)
        {
            // With int bounds the upper one is excluded, so the result is 0 or 1 and about half of
            // these objects switch off.
            RandomInt = Random.Range(0, 2);
            if (RandomInt == 1)
            { gameObject.SetActive(false); }
        }

        if (SpiderContact)
        {
            _Sound.spatialBlend = 1f;
            _Sound.rolloffMode = AudioRolloffMode.Linear;
            _Sound.maxDistance = 50f;
            _Sound.minDistance = 1f;
            _Sound.spread = 0f;
            _Sound.SetCustomCurve(AudioSourceCurveType.SpatialBlend, AnimationCurve.Linear(0f, 1f, 1f, 0f));
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the first object named Rigidbody_Spider to enter is kept; later ones with that name
        // don't match.
        if (SpiderContact && SpiderGO == null && other.gameObject.name == "Rigidbody_Spider")
        {
            SpiderGO = other.gameObject;
        }

        if (other.CompareTag("PlayerTag") || (SpiderContact && other.gameObject == SpiderGO))
        {
            if (!Player_Controller)
            { Player_Controller = other.gameObject.GetComponent<PlayerController>(); }

            if (_Tr)
            { _Tr.position = other.gameObject.transform.position; }

            _ID = Random.Range(0, _SoundClip.Length - 1);
            // Re-rolls once when the pick equals the previous clip, to avoid repeating it back to
            // back.
            if (_ID == _ID_Cash)
            { _ID = Random.Range(0, _SoundClip.Length - 2); }

            _Sound.pitch = Random.Range(0.9f, 1.1f);
            
            if (other.CompareTag("PlayerTag"))
            { _Sound.PlayOneShot(_SoundClip[_ID], 0.3f + Player_Controller.FactPlayerSpeed * 0.2f); }
            else { _Sound.PlayOneShot(_SoundClip[_ID], 0.8f); }
            _ID_Cash = _ID;
        }
    }
}
