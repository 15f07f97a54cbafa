/*
 * From the Inspector context menu, rebinds targetSkin's bones by name to active Transforms under
 * rootBone. A bone with no match becomes null, and a repeated name takes the last match found.
 */
using UnityEngine;

public class Recalculate_SkinMesh : MonoBehaviour 
{
	public SkinnedMeshRenderer targetSkin;
	public Transform rootBone;
	
	[ContextMenu("Recalculate_Skin_Mesh")]
	void Recalculate() 
	{
	    Transform[] newBoneList = new Transform[targetSkin.bones.Length];
	    for (int i = 0; i < targetSkin.bones.Length; i++) 
		{ foreach (Transform bone in rootBone.GetComponentsInChildren<Transform>()) 
		    { if (bone.name == targetSkin.bones[i].name) 
		    { newBoneList[i] = bone; } } }
	    targetSkin.bones = newBoneList;
	}
}
