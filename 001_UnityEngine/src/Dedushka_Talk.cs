/*
 * Drives a character during a cutscene: talk calls show subtitles through the cutscene controller,
 * and the other calls fire named animator triggers.
 */
using UnityEngine;

public class Dedushka_Talk : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;

	public Animator DedAnimator;

	public int _ID;

	public void Dedushka_Talk_1(int ID_Sub)
	{
		CutScene_ContComp.Subtitles_Uni(_ID, 0);
		// _ID advances after each call, so repeated calls show successive subtitles, starting from
		// its inspector value.
		_ID++;
	}

	public void Dedushka_TakeCardAnim()
	{
		DedAnimator.SetTrigger("Ded_Take_Card");
	}

	public void Dedushka_AfterCard()
	{
		DedAnimator.SetTrigger("Ded_AfterCard");
	}

	public void Dedushka_Smile()
	{
		DedAnimator.SetTrigger("Ded_Smile");
	}

	public void Father_HandTogether()
	{
		DedAnimator.SetTrigger("HandsTogether");
	}
}
