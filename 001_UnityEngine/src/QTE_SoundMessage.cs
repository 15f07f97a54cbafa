/*
 * Plays a random clip from SoundComp_Clip on SoundComp at a pitch of 0.9 to 1.1 plus the given
 * offset.
 */
using UnityEngine;

public class QTE_SoundMessage : MonoBehaviour {

	public AudioSource SoundComp;
	public AudioClip[] SoundComp_Clip;
	private int Sound_ID;

	public void PlaySound_FromPuzzle(float _Pitch)
	{
		Sound_ID = Random.Range (0, SoundComp_Clip.Length);
		SoundComp.clip = SoundComp_Clip [Sound_ID];
		SoundComp.pitch = Random.Range (0.9f, 1.1f) + _Pitch;
		SoundComp.Play ();
	}
}
