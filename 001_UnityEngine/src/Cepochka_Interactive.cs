/*
 * Ties the player to a chain whose first and last links are tracked each frame, but only by the
 * instance flagged MainComponent. While the last link's rigidbody has gravity off and the chain is
 * not Done, the distance between the links either pulls the player through
 * PlayerController.Skolshenie or, when FixOnCar, builds a strain Score scaled by the car's
 * SpeedInt. Enough strain calls CepochkaDestroy, which fades the chain material, hands the first
 * link to physics and sets Done, which ends the tracking.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Playables;

public class Cepochka_Interactive : MonoBehaviour
{
	public Farkop_Trigger FarkopComponent;
	
	public MSVehicleControllerFree Car_Component;
	public bool MainComponent;
	/// <summary>
	/// Slack length: at or below this distance SpeedCash is zeroed, so the player is not pulled.
	/// </summary>
	public float Cepochka_Long = 3;
	public float FinSpeed = 5;
	public float Distance_Stress = 2;
	public bool FixOnCar;
	public PlayerController Player_Controller;
	public Cepochka_Interactive Cepochka_Interactive_Zveno;

	public Transform DirectionTR;
	public Transform FirstZveno;
	public Transform LastZveno;
	public Rigidbody LastZveno_RB;
	public float Distance;
	float SpeedCash;

	/// <summary>
	/// Strain collected while the links are farther apart than Cepochka_Long + Distance_Stress;
	/// reaching 1.6 breaks the chain.
	/// </summary>
	public float Score;
	public int PartnerTalk = 1;
	public int PartnerTalk2 = 1;
	public TakeItem Take_Item;

	public bool Done;
	public bool Stress;

	public SkinnedMeshRenderer CepochkaMesh1;
	public SkinnedMeshRenderer CepochkaMesh2;
	public Material CepochkaAlphaMat;
	public bool ToAlpha;
	public float AlphaLevel;

	public bool BonesStab_Mode;
	public Transform[] BonesStab;
	void Start()
    {

    }

    public void MaterialToAlpha()
    {
		CepochkaAlphaMat.SetFloat("AlphaCutoff", 0.43f);
		CepochkaMesh1.sharedMaterial = CepochkaAlphaMat;
		CepochkaMesh2.sharedMaterial = CepochkaAlphaMat;
		AlphaLevel = 0.43f;
		ToAlpha = true;
	}

	public void SetPlayerComp()
    {
		Cepochka_Interactive_Zveno.Player_Controller = Player_Controller;
	}
	public void CepochkaDestroy()
    {
		MaterialToAlpha();

		Take_Item.CepochkaDestroy(gameObject);

		if (Player_Controller.CutSceneController && PartnerTalk2 == 1)
		{
			Player_Controller.CutSceneController.PartnerCepochka_Super();
			PartnerTalk2 = 0;
		}

		Done = true;
		FirstZveno.gameObject.GetComponent<Rigidbody>().useGravity = true;
		FirstZveno.gameObject.GetComponent<Rigidbody>().isKinematic = false;
	}

	void Update()
    {
		if (MainComponent)
		{
			if (BonesStab_Mode)
            {
				foreach(Transform bonesTransform in BonesStab)
                {
					Vector3 targetPostition = bonesTransform.up;
					bonesTransform.rotation = Quaternion.LookRotation(targetPostition, Vector3.up);
				}
			}

			if (ToAlpha)
			{
				if (AlphaLevel <= 0.7f)
				{
					// At 0.06 per second from the 0.43 set by MaterialToAlpha, the cutoff reaches
					// 0.7 in about 4.5 s and may pass it slightly on the last frame.
					AlphaLevel += Time.deltaTime * 0.06f;
				}
				CepochkaAlphaMat.SetFloat("_Cutoff", AlphaLevel);
			}

			// Once the last link falls under gravity or the chain is Done, the player's chain
			// speed factor is restored to full.
			if (LastZveno_RB.useGravity || Done)
			{
				Player_Controller.Walk_Speed_Chain = 1;
			}

			if (!LastZveno_RB.useGravity && !Done)
			{
				Distance = Vector3.Distance(FirstZveno.position, LastZveno.position);

				DirectionTR.LookAt(LastZveno, Vector3.forward);
				if (!FixOnCar)
				{
					// Cubic pull: at Distance 5 this is 0.003*125 = 0.375, and at 10 it is 3; at
					// or below the slack it is zeroed just after.
					SpeedCash = 0.003f * Distance * Distance * Distance;
					if (Distance <= Cepochka_Long)
					{
						SpeedCash = 0;
					}
					
					if (Distance >= 7)
					{
						// From 7 units the walk factor drops 2.5 per second down to about 0.3;
						// below 7 it recovers 1 per second up to about 1.
						if (Player_Controller.Walk_Speed_Chain >= 0.3f)
						{
                            Player_Controller.Walk_Speed_Chain -= Time.deltaTime * 2.5f;
						}
					}
					else
					{
						if (Player_Controller.Walk_Speed_Chain <= 1)
						{
							Player_Controller.Walk_Speed_Chain += Time.deltaTime;
						}
					}

					Player_Controller.Skolshenie(DirectionTR.TransformDirection(Vector3.forward), SpeedCash);
				}

				if (FixOnCar)

				{
					SpeedCash = 0.003f * Distance * Distance;
					if (Distance <= Cepochka_Long)
					{
						SpeedCash = 0;
					}

					if (Distance >= Cepochka_Long + Distance_Stress)
					{

						// Score grows with car speed: at SpeedInt 20 it gains 2 per second, so the
						// 1.6 limit is reached after 0.8 s of strain.
						Score += Time.deltaTime * 0.1f * Car_Component.SpeedInt;

                        Act();

                        // Stress stays true until the distance drops back under the threshold, so
                        // the sound and camera shake fire once per strain episode.
                        if (!Stress)
						{
							SoundStress();
							Stress = true;
                            Player_Controller.PlayerCamera_TR.parent.gameObject.GetComponent<Animator>().SetTrigger("CarDamage_Simple");
						}


						if (Score >= 1.6f)
						{
							CepochkaDestroy();
							return;
						}
					}
					else
					{
						Stress = false;
					}

				}

			}
		}
	}

    public void Act()
    {
        Take_Item.ActionGO[1].GetComponent<Animator>().SetTrigger("Act");

        if (PartnerTalk >= 1)
        {
			if(Player_Controller.CutSceneController)
			{
				StartCoroutine(PartnerTalkFunc());
			}
			PartnerTalk = 0;
		}
    }
	public void SoundStress()
    {
        if (FarkopComponent.SoundStress.isPlaying == true)
        {
            return;
        }
        else
        {
            // Pitch scales with car speed: at SpeedInt 10 it lands between 0.8 and 1.2, and volume
            // is 0.3 + 0.4 = 0.7. Nothing happens while the clip is still playing.
            FarkopComponent.SoundStress.pitch = UnityEngine.Random.Range(0.4f, 0.6f) * Car_Component.SpeedInt * 0.2f;
            FarkopComponent.SoundStress.volume = 0.3f + Car_Component.SpeedInt * 0.04f;
            FarkopComponent.SoundStress.Play();
        }
    }

    IEnumerator PartnerTalkFunc()
    {
        yield return new WaitForSeconds(1);

        Player_Controller.CutSceneController.Partner_Sound_Play(28);
    }

}
