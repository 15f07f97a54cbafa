/*
 * Pulls a boat toward target while it is inside this trigger. The trigger callbacks cache the
 * Rigidbody and Transform of the object named "Boat_Rigid", and FixedUpdate pushes it toward
 * target with a force that ramps up.
 */
using UnityEngine;

public class BoatPrityashenie : MonoBehaviour
{
    public Rigidbody rb;
    public float attractionForce = 10f;
    public float Power = 1;
    public Transform _Tr;
    public bool InTrigger;
    public Transform target; // Указываем целевой объект

    void FixedUpdate()
    {
        if (InTrigger && target != null && rb != null)
        {
            // A kinematic boat resets Power to 0, so the ramp starts again once physics resumes.
            if (rb.isKinematic)
            {
                if (Power != 0)
                {
                    Power = 0;
                }
                return;
            }

            // Плавное нарастание силы
            if (Power <= 0.99f)
            {
                // Power rises by 0.5 per second and stops growing above 0.99. From 0, it reaches
                // about 1 in two seconds.
                Power += Time.fixedDeltaTime * 0.5f;
            }

            // Вычисляем направление к целевому объекту
            Vector3 direction = (target.position - _Tr.position).normalized;

            // Применяем силу к Rigidbody
            rb.AddForce(direction * attractionForce * Power); // Сила с коэффициентом
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Boat_Rigid")
        {
            rb = other.gameObject.GetComponent<Rigidbody>();
            _Tr = other.gameObject.GetComponent<Transform>();
            InTrigger = true;
        }
    }
    /// <summary>
    /// The Rigidbody stays cached and Power keeps its value, so a re-entry continues the ramp.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Boat_Rigid")
        {
            InTrigger = false;
        }
    }
}
