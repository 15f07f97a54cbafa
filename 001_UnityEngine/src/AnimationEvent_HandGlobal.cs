/*
 * Receives animation-event calls; the two Pricel events are forwarded to the sound controller, and
 * the Pregrada events do nothing.
 */
using UnityEngine;

public class AnimationEvent_HandGlobal : MonoBehaviour
{
	public void PricelOn()
	{
		this.Player_SoundController.GunPricel_On();
	}

	public void PricelOff()
	{
		this.Player_SoundController.GunPricel_Off();
	}

	public void PregradaOn()
	{
	}

	public void PregradaOff()
	{
	}

	public Player_Sound_Controller Player_SoundController;
}
