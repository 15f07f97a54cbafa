/*
 * Each time the object is enabled, picks one of the first six clips at random and plays it at a
 * pitch between 0.85 and 1.1, so at least six clips are needed.
 */
using System;
using UnityEngine;

public class RandomSound_Start : MonoBehaviour
{
	public AudioSource SoundGO;
	public AudioClip[] SoundClip;
	public int _Var;

	private void OnEnable()
	{
		this._Var = UnityEngine.Random.Range(0, 6);
		this.SoundGO.pitch = UnityEngine.Random.Range(0.85f, 1.1f);
		this.SoundGO.clip = this.SoundClip[this._Var];
		this.SoundGO.Play();
	}
}
