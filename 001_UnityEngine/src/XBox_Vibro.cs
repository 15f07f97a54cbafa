/*
 * Controls only how long its own GameObject stays active after it is enabled. OnEnable reads four
 * flags; one deactivates the object at once, and the others start coroutines that deactivate it
 * after a delay. The delays use scaled game time.
 */
using System.Collections;
using UnityEngine;

public class XBox_Vibro : MonoBehaviour {
    public float vibro = 1;
    public float timer = 1;
    public float timer2 = 1;
    public float timer3 = 1;
    public GameObject Dead_Vibro;

    [Header("Timer Vibro __________________________________")]
    public bool TimerVibro = false;
    [Header("Timer Vibro Electro __________________________________")]
    public bool TimerVibro_electro = false;
    [Header("Timer Vibro Random__________________________________")]
    public bool TimerVibro_random = false;
    [Header("Vibro Null __________________________________")]
    public bool Vibro_Null = false;

    void OnEnable() {
        if (TimerVibro) {
            StartCoroutine(timerVibro_func());
        }
        // This flag is checked after TimerVibro has already started its coroutine. Deactivating
        // the object here stops any coroutines running on it.
        if (Vibro_Null) {
            gameObject.SetActive(false);
        }
        if (TimerVibro_electro) {
            StartCoroutine(timerVibro_Electro_func());
        }
        if (TimerVibro_random) {
            StartCoroutine(timerVibro_random_func());
        }
    }
    //Coroutines
    IEnumerator timerVibro_random_func() {
        // If Dead_Vibro is active, the wait is skipped and the object turns off in the same frame;
        // otherwise it stays on for timer3 seconds.
        if (!Dead_Vibro.active) {
            yield return new WaitForSeconds(timer3);
        }
        gameObject.SetActive(false);
    }
    //Coroutines
    IEnumerator timerVibro_func() {
        yield return new WaitForSeconds(timer);
        gameObject.SetActive(false);
    }
    //Coroutines
    IEnumerator timerVibro_Electro_func() {
        // The total delay is timer2 × 0.5 plus 0.9 s, which gives 1.4 s with the default timer2 of
        // 1.
        yield return new WaitForSeconds(timer2 * 0.5f);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(0.3f);
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(0.2f);
        gameObject.SetActive(false);
    }
}
