/*
 * Sets CanPhonarBotLook to false on a PlayerTag-tagged object with a PlayerController while it is
 * inside, and to true on exit whatever it was before.
 */
using UnityEngine;

public class Trigger_PhonarCanLook : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerTag") &&
            other.gameObject.TryGetComponent(out PlayerController player))
        {
            player.CanPhonarBotLook = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerTag") &&
            other.gameObject.TryGetComponent(out PlayerController player))
        {
            player.CanPhonarBotLook = true;
        }
    }
}
