/*
 * Holds a shadows flag and a sun-shaft component reference, and Start does nothing.
 */
using UnityEngine;
public class Configuration_Script : MonoBehaviour
{
public bool ShadowsOff;

[Header("SunShaft ________________________________________________________")]
public MonoBehaviour Sun_Shafts;
float Timer = 1f;



void Start()
{
}


}
