/*
 * Exposes two public methods whose empty bodies do nothing.
 */
using UnityEngine;

public class Debug_TestFreeze : MonoBehaviour {

    public void Debug_BeforeZabor () {
    }

    public void Debug_AfterZabor () {
    }

}
