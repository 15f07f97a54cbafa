/*
 * Each time the object is enabled, sets the chosen clip's playback speed on its Animation to
 * Speed.
 */
using UnityEngine;

public class AnimationSpeed : MonoBehaviour
{
	public float Speed;
	public Animation Anim;
	public AnimationClip AnimClip;

	private void OnEnable()
	{
		this.Anim[this.AnimClip.name].speed = this.Speed;
	}
}
