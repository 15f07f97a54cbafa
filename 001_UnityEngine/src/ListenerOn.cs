/*
 * Turns the assigned audio listener on once, when the object starts.
 */
using UnityEngine;

public class ListenerOn : MonoBehaviour
{
	public AudioListener ListenerComponent;

	private void Start()
	{
		this.ListenerComponent.enabled = true;
	}
}
