/*
 * Swings a constant force back and forth along x: every _timerRef seconds it flips the force
 * between +0.5 and -0.5.
 */
using UnityEngine;

public class Chain_Dinamic : MonoBehaviour
{
    public AudioSource _Sound;
    public ConstantForce _Force;
    private float PowerForce = 0.5f;
    public float _timerRef = 3f;
    private float _timer = 3f;
    private bool ForceVector;

    void Update()
    {
        _timer -= Time.deltaTime;
        // The first flip comes after the private start value of 3 seconds, not after _timerRef; it
        // gives +0.5 because ForceVector starts false.
        if(_timer <= 0)
        {
            ForceVector = !ForceVector;

            if (ForceVector)
            {
                _Force.force = new Vector3(PowerForce, 0, 0);
            }
            else
            {
                _Force.force = new Vector3(-PowerForce, 0, 0);
            }


            _timer = _timerRef;
        }
    }
}
