/*
 * Has no behaviour: its Start and Update bodies are empty.
 */
using UnityEngine;

public class Spider_MomContactDead : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
