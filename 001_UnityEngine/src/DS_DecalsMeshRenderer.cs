/*
 * Empty subclass of the library's DecalsMeshRenderer, which DS_Decals adds to game objects.
 */
using System.Diagnostics;
using UnityEngine;
using Edelweiss.DecalSystem;
using Debug = UnityEngine.Debug;

public class DS_DecalsMeshRenderer : DecalsMeshRenderer
{
}
