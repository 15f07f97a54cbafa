/*
 * Holds an inspector-filled array of transforms used as points.
 */
using UnityEngine;

public class RandomPointsBuratino : MonoBehaviour {

    public Transform[] BuratinoPoints;
}
