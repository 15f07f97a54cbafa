/*
 * Gives a GameObject a public integer _ID field.
 */
using UnityEngine;

public class QRCode : MonoBehaviour
{
    public int _ID;
}
