/*
 * Activates the crows in CrowGO one by one. PlayFalling drops the next crow and switches on play
 * mode, and Update then drops another each time the timer runs out, until the index reaches the
 * end of the array.
 */
using UnityEngine;

public class CrowFall_Controller : MonoBehaviour
{
    public bool PlayMode;
    public GameObject[] CrowGO;
    public float _Timer = 2f;
    public float _TimerIntervalMax = 4f;

    public int CrowGO_ID;

    public void PlayFalling()
    {
        CrowGO[CrowGO_ID].SetActive(true);
        PlayMode = true;
        CrowGO_ID++;
        // Play mode is switched off once the index passes the last crow, so Update stops calling
        // FallNext.
        if (CrowGO_ID >= CrowGO.Length)
        {
            PlayMode = false;
        }
    }

    public void FallNext()
    {
        CrowGO[CrowGO_ID].SetActive(true);
        CrowGO_ID++;
        if (CrowGO_ID >= CrowGO.Length)
        {
            PlayMode = false;
        }
    }

    void Update()
    {
        if (PlayMode)
        {
            _Timer -= Time.deltaTime;
            if (_Timer <= 0f)
            {
                FallNext();
                // The next gap is random between a third of the max and the max; for example, a
                // max of 4 gives 1.33 to 4 seconds.
                _Timer = Random.Range(_TimerIntervalMax / 3, _TimerIntervalMax);
            }
        }
    }
}
