/*
 * Subclasses the library's skinned decal projector group without adding any members.
 */
using UnityEngine;
using Edelweiss.DecalSystem;

public class DS_SkinnedDecalProjectorGroup : SkinnedDecalProjectorGroup
{

}
