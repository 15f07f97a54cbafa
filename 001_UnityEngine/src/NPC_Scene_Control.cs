/*
 * Collects the Simple_AI components among its children each time it is enabled. Target_Walk then
 * sets Target_For_Cut_Mode on every one of them.
 */
using UnityEngine;

public class NPC_Scene_Control : MonoBehaviour
{
	public Simple_AI[] AI;

	public Transform AI_Target;

	private void OnEnable()
	{
		AI = GetComponentsInChildren<Simple_AI>();
	}

	public void Target_Walk()
	{
		Simple_AI[] aI = AI;
		for (int i = 0; i < aI.Length; i++)
		{
			aI[i].Target_For_Cut_Mode = true;
		}
	}
}
