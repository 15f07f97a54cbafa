/*
 * Tracks the player's distance from a spider transform. Once the player has stayed beyond MaxDist
 * long enough, it makes the bot controller hear the player's position. PlayerTR is filled by a
 * coroutine three seconds after Start, and Update does nothing until then. Distance is sampled
 * every three seconds, while FarScore grows every frame that Far is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


public class System_Control_Spider : MonoBehaviour
{
	public CutScene_Controller CutScene_ContComp;
	public Buratino_Controller BuratinoController;
	public Transform PlayerTR;
	public Transform Spider;

	float Dist;
	float Timer = 3;
	public float MaxDist = 100; // дальность, дальше которой игрок считается далеко
	public float FarScore; // счет времени, пока игрок далеко
	public float FarScore_Max = 30; // время когда бот проснется
	public bool Far;


	// Update is called once per frame
    void Update() // проверка дистанции
	{
		if (!PlayerTR) return;
		// While the bot object is inactive, neither the timer nor FarScore advances.
		if (!BuratinoController.gameObject.activeSelf) return;
			 // проверка дистанции
			Timer -= Time.deltaTime;
			if (Timer <= 0){
			    CheckDistance();
			    Timer = 3;
			 }

			if (Far) {
				FarScore += Time.deltaTime;
			} else
			{
			 if (FarScore != 0) FarScore = 0;
			}
	}

	void Start(){StartCoroutine(LoadPlayer());}

    
   IEnumerator LoadPlayer()
   {

		yield return new WaitForSeconds(3);

		PlayerTR = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller.gameObject.transform;

   } 

	void CheckDistance()
	{
	  Dist = Vector3.Distance(PlayerTR.position, Spider.position);

	  if (Dist >= MaxDist){
	    Far = true;
	    } else
	    {Far = false;}

	  // FarScore is not reset here, so while the player stays far the bot is woken again at every
	  // three-second check. With FarScore_Max at 30, the first wake comes about 30 to 33 seconds
	  // after Far turns true.
	  if (FarScore >= FarScore_Max) 
	   { BuratinoController.BotHearReady();
		 BuratinoController.BotHear(PlayerTR.position); // будим бот
		Debug.Log("Bot Far !!!!!!!!!!!!!!!!");
	   }

		
	}
}
