/*
 * Points a bot's hearing at two spots in turn. InTrigger1 or InTrigger2 stores a target, resets
 * the countdown to 8 and starts it, and OutTrigger stops it. Each time the countdown runs out, Act
 * sends the next target's position to the controller.
 */
using UnityEngine;

public class Sphere_Forest_System : MonoBehaviour
{

	public CutScene_Controller CutScene_ContComp;
	public Transform Target;
	public Transform Target1;
	public Transform Target2;
	public Buratino_Controller _BuratinoController;
	public bool TargetBool;
	public bool CanUpdate;
	public float _Timer = 10;
	
	public void InTrigger1(Transform _Targ)
	{
		Target1 = _Targ;
		TimerFirstUpdate();
		CanUpdate = true;
	}
	public void InTrigger2(Transform _Targ)
	{
		Target2 = _Targ;
		TimerFirstUpdate();
		CanUpdate = true;
	}
	public void OutTrigger()
	{
		CanUpdate = false;
	}
	public void Act ()
	{
		TargetBool = !TargetBool;
		if(TargetBool)
		{
			Target = Target1;
		}
		if(!TargetBool)
		{
			Target = Target2;
		}
		_BuratinoController.BotHear_OtherSound(Target.position);
	}
	
	void TimerFirstUpdate()
	{
		_Timer = 8;
	}
	
	void Update () 
	{
		if(CanUpdate)
		{
			// DifID 0 drains 1.6 times faster, so 8 runs out in 5 s. Values outside 0 to 2 hold
			// the timer.
			if(CutScene_ContComp.DifID == 0)
			{
				_Timer-=Time.deltaTime*1.6f;
			}
			if(CutScene_ContComp.DifID == 1)
			{
				_Timer-=Time.deltaTime;
			}
			if(CutScene_ContComp.DifID == 2)
			{
				_Timer-=Time.deltaTime*0.9f;
			}
			if(_Timer<=0)
			{
				Act();
				_Timer=Random.Range(9f,14f);
			}
		}
	}
}
