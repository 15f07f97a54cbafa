/*
 * Routes interaction focus to whichever handlers are assigned on this object (tool, pickup, door,
 * base door, loot door, switch). OnFunc passes them the player and key manager and switches them
 * on, and OffFunc switches them off. Outline renderers are shown while focused and hidden
 * otherwise, and while Active is false both calls do nothing.
 */
using UnityEngine;

public class DoController : MonoBehaviour
{
	public Key_Manager KeyManager;
	public PlayerController Player_Controller;

	public ToolAction Tool_Action;
	public TakeItem Take_Item;
	public DoorScript Door_Script;
	public Base_Door_Script Base_DoorScript;
	public Door_For_Lut DoorFor_Lut;
	public Tumbler_On_Off Tumbler_OnOff;

	public MeshRenderer[] MeshContur;
	public SkinnedMeshRenderer[] MeshContur_Skin;

	[Header(" Простой физический объект____________________________________")]
	public bool PhysicGO;
	public bool SaveInventarItem;
	public bool TankEsh;
	public AudioSource TakeSoundSimple;
	public MeshCollider MeshCollider_Base;
	public MeshCollider MeshCollider_Big;

	[Header(" Триггер для апгрейда предмета____________________________________")]
	public bool UpgradeTrigger;

	public bool Active = true;

	
	void Awake()
	{
		if (Take_Item)
		{
			// Registers this controller with the pickup early, before any OnFunc call assigns it
			// again.
			Take_Item.Do_Controller = GetComponent<DoController>();
		}
	}

	void Start()
	{
		// Outlines start hidden until the first OnFunc.
		OnlyMeshOff();
	}

	void OnEnable()
	{
		
	}


	public void OnFunc(bool _PlayerFree)
	{
		if (Active)
		{
			if (Tool_Action)
			{
				Tool_Action.Player_Controller = Player_Controller;
				Tool_Action.On(_PlayerFree);
				Tool_Action.KeyManager = KeyManager;
				Tool_Action.Do_Controller = GetComponent<DoController>();

				// A boat-exit tool whose boat in ActionGO[0] is not under Control is switched off
				// right after being switched on.
				if (Tool_Action.Boat_Exit && !Tool_Action.ActionGO[0].GetComponent<Boat_Script>().Control)
                {
						Tool_Action.Off();
                }
			}

			if (Take_Item)
			{
				Take_Item.Player_Controller = Player_Controller;
				Take_Item.Do_Controller = GetComponent<DoController>();
				Take_Item.On(_PlayerFree);
				Take_Item.KeyManager = KeyManager;
			}

			if (Door_Script)
			{
				Door_Script.Player_Controller = Player_Controller;
				Door_Script.On();
				Door_Script.KeyManager = KeyManager;
			}

			if (Base_DoorScript)
			{
				Base_DoorScript.Player_Controller = Player_Controller;
				Base_DoorScript.Do_Controller = GetComponent<DoController>();
				Base_DoorScript.On();
				Base_DoorScript.KeyManager = KeyManager;
			}

			if (DoorFor_Lut)
			{
				DoorFor_Lut.On();
				DoorFor_Lut.KeyManager = KeyManager;
			}

			if (Tumbler_OnOff)
			{
				Tumbler_OnOff.On();
				Tumbler_OnOff.KeyManager = KeyManager;
			}

			OnlyMeshOn();

		}
	}

	/// <summary>
	/// Toggles the outline objects themselves, unlike OnlyMeshOn and OnlyMeshOff, which only enable
	/// or disable the renderer components.
	/// </summary>
	public void ConturGO_On()
    {

		foreach (MeshRenderer Mesh in MeshContur)
		{
			Mesh.gameObject.SetActive(true);
		}

		foreach (SkinnedMeshRenderer Mesh in MeshContur_Skin)
		{
			Mesh.gameObject.SetActive(true);
		}
	}

	public void ConturGO_Off()
	{

		foreach (MeshRenderer Mesh in MeshContur)
		{
			Mesh.gameObject.SetActive(false);
		}

		foreach (SkinnedMeshRenderer Mesh in MeshContur_Skin)
		{
			Mesh.gameObject.SetActive(false);
		}
	}

	public void OnlyMeshOn()
	{

		foreach (MeshRenderer Mesh in MeshContur)
		{
			Mesh.enabled = true;
		}

		foreach (SkinnedMeshRenderer Mesh in MeshContur_Skin)
		{
			Mesh.enabled = true;
		}


		// Mirrors the check in OnFunc: for an unusable boat exit the plain mesh outlines are
		// hidden again, while skinned outlines stay enabled.
		if (Tool_Action && Tool_Action.Boat_Exit && !Tool_Action.ActionGO[0].GetComponent<Boat_Script>().Control)
		{
			foreach (MeshRenderer Mesh in MeshContur)
			{
				Mesh.enabled = false;
			}
		}

	}

	public void OnlyMeshOff()
	{
		foreach (MeshRenderer Mesh in MeshContur)
		{
			Mesh.enabled = false;
		}

		foreach (SkinnedMeshRenderer Mesh in MeshContur_Skin)
		{
			Mesh.enabled = false;
		}
	}

	public void OffFunc()
	{
		if (Active)
		{
			if (Tool_Action)
			{
				Tool_Action.Off();
			}

			if (Take_Item)
			{
				Take_Item.Off();
			}

			if (Door_Script)
			{
				Door_Script.Off();
			}

			if (Base_DoorScript)
			{
				Base_DoorScript.Off();
			}

			if (DoorFor_Lut)
			{
				DoorFor_Lut.Off();
			}

			if (Tumbler_OnOff)
			{
				Tumbler_OnOff.Off();
			}
		
			OnlyMeshOff();
		}
	}

	public void ActiveInteract()
	{
		Active = true;
	}

	/// <summary>
	/// While inactive, OnFunc and OffFunc are no-ops, so the outline and handler states stay as
	/// they were.
	/// </summary>
	public void DeactiveInteract()
	{
		Active = false;
	}
}
