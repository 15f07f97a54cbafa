/*
 * Drives a player's per-frame sensing and actions: sphere casts and raycasts from the camera, feet
 * and head decide interaction targets, snow pickup, crouch clearance, wall blocking of held
 * weapons, aim assist and the room size used for gunshot echo. FixedUpdate and DoRaycast feed the
 * DoController highlight state, which is shared through DoControllerGO, DoControllerGOCash and
 * DoLookGO, so the car and on-foot paths must clear them the same way. AttackFunc turns a press
 * into tool, snow, pistol or Uzi actions through the hands and camera animators. LateUpdate then
 * adds procedural bone offsets on top of the animated pose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public partial class PlayerController : MonoBehaviour
{
	public void Set_KillerHand()
	{
		// The hand objects are switched at once and switched again after wfs_02, so any change
		// made to them in between is overwritten.
		Hands_Killer.SetActive(true);
		Hands_KurtkaDorveno.SetActive(false);
		StartCoroutine(Set_KillerHandCorut());
	}

	private IEnumerator Set_KillerHandCorut()
	{
		yield return wfs_02;
		Hands_Killer.SetActive(true);
		Hands_KurtkaDorveno.SetActive(false);
	}

	public void GlassDamage_Func(int _Var, float _PowerDamage)
	{
		// The scream plays on every call, even when the early return below skips the glass damage.
		Player_SoundController.Damage_Scream_Play(10);
		if (CarGlass_Dam > 1f)
		{
			return;
		}
		// Variant 1 maxes the crack value outright, but the random roll below still runs and
		// clamps back to 1.
		if (_Var == 1)
		{
			this.CarGlass_Dam = 1f;
			this.CarGlass_Material.SetFloat("_GlassDamage", this.CarGlass_Dam);
		}
		// Random.Range with int bounds excludes the upper bound, so this picks 0 to 11 and the
		// value 2 comes up one time in twelve. Example: damage 0.5 becomes 0.8 on a hit, then 1.0
		// on the next hit, where it is clamped.
		this.CarGlass_Dam_Random = Random.Range(0, 12);
		if (this.CarGlass_Dam_Random == 2)
		{
			this.CarGlass_Dam += 0.3f;
			if (this.CarGlass_Dam >= 1f)
			{
				this.CarGlass_Dam = 1f;
			}
			this.CarGlass_Material.SetFloat("_GlassDamage", this.CarGlass_Dam);
		}
	}

	public void Hands_Kofta_Nogty_On()
	{
		GameObject[] hands_Kofta_Nogty = Hands_Kofta_Nogty;
		foreach (GameObject gameObject in hands_Kofta_Nogty)
		{
			gameObject.SetActive(value: true);
		}
	}

	public void Hands_Kofta_Nogty_Off()
	{
		GameObject[] hands_Kofta_Nogty = Hands_Kofta_Nogty;
		foreach (GameObject gameObject in hands_Kofta_Nogty)
		{
			gameObject.SetActive(value: false);
		}
	}

	public void Set_Kurtka_Kofta()
	{
		// Only IDs 0 and 1 are handled; any other value leaves all three hand sets as they were.
		if (Kurtka_Kofta_ID == 0)
		{
			Hands_Kofta.SetActive(value: false);
			Hands_Kofta_Nogty_Off();
			Hands_Kurtka.SetActive(value: true);
		}
		if (Kurtka_Kofta_ID == 1)
		{
			Hands_Kofta.SetActive(value: true);
			Hands_Kofta_Nogty_On();
			Hands_Kurtka.SetActive(value: false);
		}
	}

	private void FixedUpdate()
	{
		// The in-car interaction ray runs on a fixed-time countdown, so it fires about every 0.2 s
		// of physics time instead of every step.
		if (InCar)
		{
			LookUpdateTimer_Fix -= Time.fixedDeltaTime;
			if (LookUpdateTimer_Fix <= 0f)
			{
				DoRaycast_Car();
				LookUpdateTimer_Fix = 0.2f;
			}
		}
	}

	public void Select_Button_Set()
	{
		if (KeyManager.GamepadID == 0)
		{
			// On keyboard (GamepadID 0) the key names are printed as text and the icon is hidden;
			// a gamepad shows a sprite instead.
			Select_Button_L = KeyManager.GetKeyName(KeyManager.LeftKey.ToString(), 1);
			Select_Button_R = KeyManager.GetKeyName(KeyManager.RightKey.ToString(), 1);
			Select_Button_L_2 = "";
			Select_Button_R_2 = "";
			// Only indices 0 to 4 are copied, so each key name is cut to at most five characters,
			// for example "LeftArrow" becomes "LeftA". An empty name stays empty.
			for (int i = 0; i < Select_Button_L.Length; i++)
			{
				if (i <= 4)
				{
					Select_Button_L_2 += Select_Button_L[i];
				}
			}
			for (int j = 0; j < Select_Button_R.Length; j++)
			{
				if (j <= 4)
				{
					Select_Button_R_2 += Select_Button_R[j];
				}
			}
			Select_Button_Text_Str = Select_Button_L_2 + "\n" + Select_Button_R_2;
			Select_Button_Image.enabled = false;
			Select_Button_Text.text = Select_Button_Text_Str;
		}
		if (KeyManager.GamepadID != 0)
		{
			Select_Button_Image.enabled = true;
			Select_Button_Image.sprite = Buttons_Controller.ButtonImageFin[2];
			Select_Button_Text.text = "";
		}
		// The null-coalescing falls back to an empty label when the localized entry is null.
		Select_Button_Text_Descript.text = SubtitlesInterface.InGame_Inteface[5] ?? "";
	}

	public void Rot_Button_Set(int _Position, int _Descript, int VarButton)
	{
		if (KeyManager.GamepadID == 0)
		{
			Rot_Button_L = KeyManager.GetKeyName(KeyManager.LeftMovKey.ToString(), 1);
			Rot_Button_R = KeyManager.GetKeyName(KeyManager.RightMovKey.ToString(), 1);
			Rot_Button_L_2 = "";
			Rot_Button_R_2 = "";
			for (int i = 0; i < Rot_Button_L.Length; i++)
			{
				if (i <= 4)
				{
					Rot_Button_L_2 += Rot_Button_L[i];
				}
			}
			for (int j = 0; j < Rot_Button_R.Length; j++)
			{
				if (j <= 4)
				{
					Rot_Button_R_2 += Rot_Button_R[j];
				}
			}
			Rot_Button_Text_Str = Rot_Button_L_2 + "\n" + Rot_Button_R_2;
			Rot_Button_Image.enabled = false;
			Rot_Button_Text.text = Rot_Button_Text_Str;
		}
		if (KeyManager.GamepadID != 0)
		{
			// Gamepad icon 3 is the default; VarButton 1 swaps in icon 2, the same icon the select
			// prompt uses.
			Rot_Button_Image.sprite = Buttons_Controller.ButtonImageFin[3];
			if (VarButton == 1)
			{
				Rot_Button_Image.sprite = Buttons_Controller.ButtonImageFin[2];
			}
			Rot_Button_Image.enabled = true;
			Rot_Button_Text.text = "";
		}
		Rot_Button_Text_Descript.text = SubtitlesInterface.InGame_Inteface[_Descript] ?? "";
		// Position 0 puts the rotate prompt 35 units above the E prompt, in line with the select
		// block. Positions 1 and 2 keep the E prompt's height and shift left by 224 or 185 units.
		// Any other value leaves it where it was.
		if (_Position == 0)
		{
			RotBlock.gameObject.transform.localPosition = new Vector3(SelectBlock.transform.localPosition.x, E_Button_Block.transform.localPosition.y + 35f, 0f);
		}
		if (_Position == 1)
		{
			RotBlock.gameObject.transform.localPosition = new Vector3(SelectBlock.transform.localPosition.x - 224f, E_Button_Block.transform.localPosition.y, 0f);
		}
		if (_Position == 2)
		{
			RotBlock.gameObject.transform.localPosition = new Vector3(SelectBlock.transform.localPosition.x - 185f, E_Button_Block.transform.localPosition.y, 0f);
		}
	}

	public void SKIP_Button_Set()
	{
		// The reduced 0.72 scale is only applied here and is not set back when SteamDeck is not 1.
		if ((bool)Menu_Script && Menu_Script.SteamDeck == 1)
		{
			SKIP_Button_Block.transform.localScale = new Vector3(0.72f, 0.72f, 0.72f);
		}
		if (KeyManager.GamepadID == 0)
		{
			SKIP_Button_Image.enabled = false;
			SKIP_Button_Text.text = SKIP_Button_Text_Str;
		}
		if (KeyManager.GamepadID != 0)
		{
			SKIP_Button_Image.sprite = Buttons_Controller.ButtonImageFin[14];
			SKIP_Button_Image.enabled = true;
			SKIP_Button_Text.text = "";
		}
		// Unlike the other prompt setters, this reads the subtitles through Player_Controller and
		// has no null fallback.
		SKIP_Button_Text_Descript.text = Player_Controller.SubtitlesInterface.UI_Comment[1];
	}

	public void E_Button_Set()
	{
		if (KeyManager.GamepadID == 0)
		{
			E_Button_Image.enabled = false;
			E_Button_Text.text = E_Button_Text_Str;
		}
		if (KeyManager.GamepadID != 0)
		{
			E_Button_Image.sprite = Buttons_Controller.ButtonImageFin[0];
			E_Button_Image.enabled = true;
			E_Button_Text.text = "";
		}
	}

	public void ActFire_Button_Set()
	{
		if (KeyManager.GamepadID == 0)
		{
			ActFire_Button_Image.enabled = true;
			ActFire_Button_Image.sprite = Buttons_Controller.ButtonImageFin[11];
		}
		if (KeyManager.GamepadID != 0)
		{
			ActFire_Button_Image.enabled = true;
			ActFire_Button_Image.sprite = Buttons_Controller.ButtonImageFin[11];
		}
	}

	public void Shkala_Button_Set()
	{
		if (KeyManager.GamepadID == 0 && ShkalaQTE_Button_Image.sprite != Buttons_Controller.ButtonImageFin[1])
		{
			ShkalaQTE_Button_Image.sprite = Buttons_Controller.ButtonImageFin[1];
		}
		if (KeyManager.GamepadID != 0 && ShkalaQTE_Button_Image.sprite != Buttons_Controller.ButtonImageFin[1])
		{
			ShkalaQTE_Button_Image.sprite = Buttons_Controller.ButtonImageFin[1];
		}
	}

	public void SitOff()
	{
		// Restores the standing capsule: the stored full height, a zero center and the starting
		// camera position.
		controller.skinWidth = 0.08f;
		controller.height = PersHeightRef;
		controller.center = new Vector3(0f, 0f, 0f);
		camPos = startCamPos;
	}

	public void ToolPregradaRaycast()
	{
		// The probe starts from the camera's forward direction, is swung 30 degrees to the right
		// around world up, then tilted 10 degrees upward around the camera's right axis, to detect
		// an obstacle on the right of the held tool.
		Vector3 normalized = CameraPoseRay.TransformDirection(Vector3.forward);
		Vector3 dir_ = Quaternion.AngleAxis(30f, Vector3.up) * normalized;
		dir_ = Quaternion.AngleAxis(-10f, CameraPoseRay.right) * dir_;
		if (Physics.SphereCast(CameraPoseRay.position, 0.03f, dir_, out hitToolPregrada, HandsPregradaLong, HandsPregradalayerMask))
		{
			ToolPregradaRight = true;
		}
		else
		{
			ToolPregradaRight = false;
		}
	}

	public void HandsRaycast()
	{
		if (Physics.SphereCast(CameraPoseRay.position, 0.05f, CameraPoseRay.TransformDirection(Vector3.forward), out hitHandsPregrada, HandsPregradaLong, HandsPregradalayerMask))
		{
			// Inside a locker a hit still counts for the close-range check below, but it is not
			// reported as an obstacle.
			if (InventarController.InLocker)
			{
				HandsPregrada = false;
			}
			else
			{
				HandsPregrada = true;
			}
			// Within 0.4 units the pistol or Uzi is blocked. If neither is held, the block flag
			// keeps its previous value; only a farther hit or no hit clears it.
			if (Vector3.Distance(CameraPoseRay.position, hitHandsPregrada.point) <= 0.4f)
			{
				if (InventarController.GunState || InventarController.UziState)
				{
					HandsPregrada_Block = true;
				}
			}
			else
			{
				HandsPregrada_Block = false;
			}
		}
		else
		{
			HandsPregrada = false;
			HandsPregrada_Block = false;
		}
		HandsGlobalAnim.SetBool("HandsPregrada_Block", HandsPregrada_Block);
	}

	public void Raycast_Foot()
	{
		// A 0.05-radius sphere swept 0.2 units down from the foot point detects ground. FootFly
		// records an airborne state, so the fast landing step plays once per landing.
		if (Physics.SphereCast(FootPoint_Down.position, 0.05f, -base.transform.up, out hitFoot, 0.2f, FootlayerMask))
		{
			if (FootFly)
			{
				if (controller.enabled && CanSoundPlay)
				{
					SoundStepsScript.FastStepAfterJump();
				}
				FootFly = false;
			}
		}
		else
		{
			FootFly = true;
		}
	}

	public void RoomSizeCast()
	{
		if (Physics.Raycast(FootPoint.position, base.transform.up, out hit, 200f, SitlayerMask))
		{
			// Vertical distance from the feet to the first ceiling hit. Example: 8 units gives
			// 0.2. Up to 5 gives 0, and no hit within 200 gives 0.8. GunShoot_SoundPlay plays its
			// echo tail only at 0.1 or more.
			RoomSize_Dist = Mathf.Abs(hit.point.y - FootPoint.position.y);
			if (RoomSize_Dist <= 5f)
			{
				RoomSize = 0f;
			}
			else if (RoomSize_Dist <= 12f)
			{
				RoomSize = 0.2f;
			}
			else
			{
				RoomSize = 0.5f;
			}
		}
		else
		{
			RoomSize = 0.8f;
		}
	}

	public void RaycastFunc()
	{
		// Headroom probe: a sphere slightly thinner than the capsule is swept up from the feet for
		// RaysacsLong. Any hit blocks standing, except surfaces tagged UpIgnore or RiverWater.
		if (Physics.SphereCast(FootPoint.position, controller.radius - 0.1f, base.transform.up, out hit, RaysacsLong, SitlayerMask))
		{
			TargetRaycast = hit.transform;
			
			Debug.DrawRay(FootPoint.position, base.transform.up * RaysacsLong, UnityEngine.Color.blue);
			
			if (TargetRaycast.CompareTag("UpIgnore") || TargetRaycast.CompareTag("RiverWater"))
			{
				
				CanUp = true;
				// With clear headroom, a player who is not sitting gets the full standing capsule
				// back.
				if (!SitState)
				{
					SitOff();
				}
			}
			
			if (!TargetRaycast.CompareTag("UpIgnore") && !TargetRaycast.CompareTag("RiverWater"))
			{
				CanUp = false;
			}
		}
		else
		{
			TargetRaycast = null;
			CanUp = true;
			if (!SitState)
			{
				SitOff();
			}
		}
	}

	public void AutotargetRaycast()
	{
		if (Physics.SphereCast(CameraPoseRay.position, 0.5f, CameraPoseRay.TransformDirection(Vector3.forward), out hitAutotarget, InventarController.GunAttackDist, Gun_Controller.ShootMask1))
		{
			// Aim assist only locks onto colliders tagged Metall_Enemy. An NPC_Autotarget
			// component can redirect the lock to its own target transform, otherwise the collider
			// itself is used.
			if (hitAutotarget.collider.CompareTag("Metall_Enemy"))
			{
				if (hitAutotarget.collider.TryGetComponent<NPC_Autotarget>(out var _autotargetTR) && _autotargetTR._target != null)
				{
					CameraAutotarget_Target = _autotargetTR._target;
				}
				else
				{
					CameraAutotarget_Target = hitAutotarget.collider.transform;
				}
			}
			else
			{
				CameraAutotarget_Target = null;
				// CameraAutotarget is only cleared here; nothing in this method turns it on.
				CameraAutotarget = false;
			}
		}
		else
		{
			CameraAutotarget_Target = null;
			CameraAutotarget = false;
		}
	}

	public void LookFarRaycast()
	{
		if (Physics.SphereCast(CameraPoseRay.position, 0.3f, CameraPoseRay.TransformDirection(Vector3.forward), out hitAutotarget, 50f, Gun_Controller.ShootMask1))
		{
			// On a miss the previous look point is kept.
			Look_ToTarget_TR = hitAutotarget.point;
		}
	}

	public void AttackRaycast(int _ID)
	{
		// A tool hit uses the gun controller's shot routine: its range is set to the tool's attack
		// distance and its type to 1 with gun 0 before Shoot_1_Func is called.
		Gun_Controller.ShootDist1 = InventarController.ToolAttackDist;
		Gun_Controller.GunType = 1;
		Gun_Controller.Gun_ID = 0;
		Gun_Controller.Shoot_1_Func(0, 0, _ID);
	}

	public void DoRaycastDebug()
	{
		if (MouseLook.yRot <= 3f && MouseLook.yRot >= -3f && MouseLook.xRot <= 3f && MouseLook.xRot >= -3f)
		{
			Debug.Log("____ ");
		}
		else
		{
			Debug.Log("MouseLook Speed ");
		}
		Physics.Raycast(CameraPoseRay.position, CameraPoseRay.TransformDirection(Vector3.forward), out hitDo, DoLong, DolayerMask);
	}

	private bool Player_Free()
	{
		// The player counts as not free while reloading either weapon or healing. DoRaycast passes
		// this to the looked-at DoController's OnFunc.
		if (InventarController.ReloadUziState || InventarController.ReloadGunState || InventarController.MedicState)
		{
			return false;
		}
		return true;
	}

	public void DoRaycast()
	{
		if (!PhysicGO_Magnet)
		{
			// The snow check uses half the interaction range. It only offers snow when the hit is
			// tagged SnowTerrain, lies no more than 0.4 above the feet, and the player is neither
			// busy nor dead.
			if (Physics.Raycast(CameraPoseRay.position, CameraPoseRay.TransformDirection(Vector3.forward), out hitDo_Snow, DoLong * 0.5f, DolayerMask))
			{
				if (hitDo_Snow.collider.CompareTag("SnowTerrain") && !InventarController.PlayerBusy && hitDo_Snow.point.y <= FootPoint.position.y + 0.4f && !DamageController.Dead)
				{
					// SnowOn is only called while the prompt is hidden, so its fill amount is not
					// reset to 0 every frame.
					if (!Snow_GUI.activeSelf)
					{
						SnowOn();
					}
				}
				else
				{
					SnowOff();
				}
			}
			else
			{
				SnowOff();
			}
		}
		if (Physics.Raycast(CameraPoseRay.position, CameraPoseRay.TransformDirection(Vector3.forward), out hitDo, DoLong, DolayerMask))
		{
			// DoLookGO remembers the last hit object, so the miss branch below runs its cleanup
			// once rather than every frame.
			DoLookGO = hitDo.collider.gameObject;
			if ((hitDo.collider.CompareTag("Subject") || hitDo.collider.CompareTag("Subject_No_Bullet")) && hitDo.collider.gameObject.TryGetComponent<DoController>(out var _Var) && !_Var.UpgradeTrigger && !DamageController.Dead)
			{
				// When the ray moves straight from one interactable to another, the previous one
				// is switched off before the new one is stored.
				if ((bool)DoControllerGOCash && DoControllerGOCash.gameObject != hitDo.collider.gameObject)
				{
					DoControllerGOCash.OffFunc();
					DoControllerGO_Cleeeeeeeeeear();
				}
				DoControllerGO = _Var;
				DoControllerGOCash = DoControllerGO;
				// References are pushed into the DoController only when they differ, so one
				// controller can serve whichever player last looked at it.
				if (DoControllerGO.KeyManager != KeyManager)
				{
					DoControllerGO.KeyManager = KeyManager;
				}
				if (DoControllerGO.Player_Controller != Player_Controller)
				{
					DoControllerGO.Player_Controller = Player_Controller;
				}
				DoControllerGO.OnFunc(Player_Free());
				// Looking at a non-physics interactable while a rigidbody is held releases the
				// held object.
				if (!DoControllerGO.PhysicGO && (bool)PhysicGO_RB)
				{
					MagnetGOFunc_Off();
				}
			}
			else if ((bool)DoControllerGO)
			{
				DoControllerGO.OffFunc();
				DoControllerGO_Cleeeeeeeeeear();
			}
		}
		else if (DoLookGO != null)
		{
			DoLookGO = null;
			if ((bool)DoControllerGO)
			{
				DoControllerGO.OffFunc();
				DoControllerGO_Cleeeeeeeeeear();
			}
		}
	}

	public void DoControllerGO_Cleeeeeeeeeear()
	{
		// Both the current and the cached controller are cleared together, so the next hit starts
		// with no previous target.
		DoControllerGO = null;
		DoControllerGOCash = null;
	}

	public void DoRaycast_Car()
	{
		// Same target handling as the second half of DoRaycast, but with no snow check and no
		// release of a held object; FixedUpdate calls it while InCar.
		if (Physics.Raycast(CameraPoseRay.position, CameraPoseRay.TransformDirection(Vector3.forward), out hitDo, DoLong, DolayerMask))
		{
			DoLookGO = hitDo.collider.gameObject;
			if ((hitDo.collider.CompareTag("Subject") || hitDo.collider.CompareTag("Subject_No_Bullet")) && hitDo.collider.gameObject.TryGetComponent<DoController>(out var _Var) && !_Var.UpgradeTrigger && !DamageController.Dead)
			{
				if ((bool)DoControllerGOCash && DoControllerGOCash.gameObject != hitDo.collider.gameObject)
				{
					DoControllerGOCash.OffFunc();
					DoControllerGO_Cleeeeeeeeeear();
				}
				DoControllerGO = _Var;
				DoControllerGOCash = DoControllerGO;
				if (DoControllerGO.KeyManager != KeyManager)
				{
					DoControllerGO.KeyManager = KeyManager;
				}
				if (DoControllerGO.Player_Controller != Player_Controller)
				{
					DoControllerGO.Player_Controller = Player_Controller;
				}
				DoControllerGO.OnFunc(Player_Free());
			}
			else if ((bool)DoControllerGO)
			{
				DoControllerGO.OffFunc();
				DoControllerGO_Cleeeeeeeeeear();
			}
		}
		else if (DoLookGO != null)
		{
			DoLookGO = null;
			if ((bool)DoControllerGO)
			{
				DoControllerGO.OffFunc();
				DoControllerGO_Cleeeeeeeeeear();
			}
		}
	}

	public void SnowOn()
	{
		// The prompt is not shown while snow is already held.
		if (!InventarController.SnowState)
		{
			Snow_GUI.SetActive(value: true);
			Snow_GUI_Image.fillAmount = 0f;
		}
	}

	public void SnowOff()
	{
		// Only acts while the prompt is visible, so calling it every frame costs nothing, and the
		// fill is always left at 0.
		if (Snow_GUI.activeSelf)
		{
			Snow_GUI.SetActive(value: false);
			Snow_GUI_Image.fillAmount = 0f;
		}
	}

	public void TakeSnow()
	{
		if (!InventarController.InventPause && !InventarController.PlayerBusy)
		{
			// The inventory is reset and the prompt hidden before SnowTake, so the snow replaces
			// whatever was held.
			InventarController.InventarReset();
			SnowOff();
			InventarController.SnowTake();
		}
	}

	public void SitSet()
	{
		// Crouching is ignored entirely during drone control, cutscenes and the TankEsh state.
		if (InventarController.DronState || Menu_Script.CutSceneOn || TankEsh || CutScenePlayer)
		{
			return;
		}
		// The headroom check runs first so CanUp is current before the toggle.
		RaycastFunc();
		if (!InventarController.PlayerBusy || InBoat || InventarController.MedicState)
		{
			// The toggle is allowed when not busy, or while in a boat or healing. A blocked
			// ceiling forces sitting: a player crouched under a low ceiling who presses again
			// stays seated and gets the sit effects again.
			SitState = !SitState;
			if (!CanUp)
			{
				SitState = true;
			}
			if (!SitState && CanUp)
			{
				SitOff();
				CameraAnimator.SetTrigger("SitEffectUp");
				Player_SoundController.Sit_Sound.pitch = 0.8f;
				Player_SoundController.Sit_Sound.Play();
			}
		}
		// This runs whether or not the toggle above happened, so a busy player who is already
		// seated still gets the sit effects.
		if (SitState)
		{
			if (SoundStepsScript.Step_Water == 1)
			{
				SnowEffect_Part_Play_Func();
			}
			CameraAnimator.SetTrigger("SitEffect");
			Player_SoundController.Sit_Sound.pitch = 1.1f;
			Player_SoundController.Sit_Sound.Play();
			InventarController.DorvenoForDrone_Sit();
		}
		else
		{
			InventarController.DorvenoForDrone_Stay();
		}
		if (!PlayerTrail.enabled)
		{
			PlayerTrail.enabled = true;
		}
	}

	private void LateUpdate()
	{
		// When both apply, the animator camera FOV wins over the menu FOV, because it is assigned
		// second.
		if (HardFov)
		{
			PlayerCamera.fieldOfView = FOV_FromMenu_Fin;
		}
		if (AnimatorCamera.enabled && !Photomode_Mode)
		{
			PlayerCamera.fieldOfView = FOV_Ref;
		}
		if (!Shitok_Richag_On)
		{
			// The lever offset eases toward RichagLimit while the lever is active at rate 30 and
			// back to 0 at rate 10, scaled by frame time.
			RichagLimitLerp = Mathf.Lerp(RichagLimitLerp, 0f, Time.deltaTime * 10f);
		}
		if (Shitok_Richag_On)
		{
			RichagLimitLerp = Mathf.Lerp(RichagLimitLerp, RichagLimit, Time.deltaTime * 30f);
		}
		// The timer only counts down while it is at least 0.1. Offsets below keep being added
		// while it stays at or above that, which lets the hand settle after the lever is released.
		if (HandRotateTimer >= 0.1f)
		{
			HandRotateTimer -= Time.deltaTime;
		}
		if (Player_ID == 0)
		{
			if (HandZapastye_Flex_On && InventarController.DetectorState)
			{
				HandZapastye_Flex_Cash = HandZapastye_Flex.localEulerAngles;
				// Offsets are added after animation has posed the bone in this frame. Example: a
				// detector factor of 0.5 adds 0.5*100-27 = 23 degrees to the wrist's z.
				HandZapastye_Flex_Cash.z += factorX0_DetectorLerp*100f-27f;
				HandZapastye_Flex.localEulerAngles = HandZapastye_Flex_Cash;
			}
		}
		if ((Shitok_Richag_On || HandRotateTimer >= 0.1f) && Player_ID == 0)
		{
			HandRotate_BoneCash = HandRotate_Bone.localEulerAngles;
			// The elbow gets a small share of the wrist offset: 5 percent for player 0 and 3
			// percent for player 1.
			HandRotate_BoneCash.z += RichagLimitLerp;
			HandRotate_Bone.localEulerAngles = HandRotate_BoneCash;
			HandRotate_BoneCash = HandRotate_BoneLokot.localEulerAngles;
			HandRotate_BoneCash.z += RichagLimitLerp * 0.05f;
			HandRotate_BoneLokot.localEulerAngles = HandRotate_BoneCash;
		}
		if ((Shitok_Richag_On || HandRotateTimer >= 0.1f) && Player_ID == 1)
		{
			HandRotate_BoneCash = HandRotate_Bone_Killer.localEulerAngles;
			HandRotate_BoneCash.z += RichagLimitLerp;
			HandRotate_Bone_Killer.localEulerAngles = HandRotate_BoneCash;
			HandRotate_BoneCash = HandRotate_BoneLokot_Killer.localEulerAngles;
			HandRotate_BoneCash.z += RichagLimitLerp * 0.03f;
			HandRotate_BoneLokot_Killer.localEulerAngles = HandRotate_BoneCash;
		}
		if (InventarController.PhotoState)
		{
			// Mouse X input builds up a tilt that decays toward 0, is held within -10 to 10
			// degrees and is then smoothed before it is applied to the camera hand.
			Hand_PhotoRot += MouseLook.X_Input_Final * 0.1f;
			Hand_PhotoRot = Mathf.Lerp(Hand_PhotoRot, 0f, Time.deltaTime * 0.6f);
			if (Hand_PhotoRot >= 10f)
			{
				Hand_PhotoRot = 10f;
			}
			if (Hand_PhotoRot <= -10f)
			{
				Hand_PhotoRot = -10f;
			}
			Hand_PhotoRot_Lerp = Mathf.Lerp(Hand_PhotoRot_Lerp, Hand_PhotoRot, Time.deltaTime * 3f);
			if (Player_ID == 0)
			{
				HandRotate_BoneCash = PhotoHand_Bone.localEulerAngles;
				HandRotate_BoneCash.z -= Hand_PhotoRot_Lerp;
				HandRotate_BoneCash.y += Hand_PhotoRot_Lerp;
				HandRotate_BoneCash.x -= Hand_PhotoRot_Lerp;
				PhotoHand_Bone.localEulerAngles = HandRotate_BoneCash;
			}
			if (Player_ID == 1)
			{
				HandRotate_BoneCash = PhotoHand_Bone_Killer.localEulerAngles;
				HandRotate_BoneCash.z += Hand_PhotoRot_Lerp;
				PhotoHand_Bone_Killer.localEulerAngles = HandRotate_BoneCash;
			}
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = UnityEngine.Color.yellow;
	}

	private IEnumerator SnowReset()
	{
		yield return wfs_02;
		// After the wfs_02 delay the snow flags are cleared and the inventory rebuilt, so the
		// throw animation can start before the hand empties.
		InventarController.SnowState = false;
		InventarController.SnowReady = false;
		InventarController.SetInventarNew();
	}

	public void AttackFunc(int Tool_Press)
	{
		// A throw needs both the ready flag and the first snow component to be active.
		if (InventarController.SnowReady && InventarController.SnowComponents[0].activeSelf)
		{
			HandsAnimator.SetTrigger("Snow_Shoot");
			InventarController.SnowShoot();
			CameraAnimator.SetTrigger("CameraAttackStateTR2");
			StartCoroutine(SnowReset());
		}
		if (InventarController.ToolState)
		{
			InventarController.InventarPauseCoroutineRun();
			// Up to two rerolls make repeating the last swing less likely but still possible. With
			// three animations, a repeat needs three matching rolls, a chance of 1 in 27.
			AttackAnimID = Random.Range(0, 3);
			if (AttackAnimID == AttackAnimIDCash)
			{
				AttackAnimID = Random.Range(0, 3);
			}
			if (AttackAnimID == AttackAnimIDCash)
			{
				AttackAnimID = Random.Range(0, 3);
			}
			// Press 0 is a light swing chosen from the three. Press 1 is the hard attack, whose
			// follow-up is handled by HardAttack_Can_Corut. AttackVector takes a value that goes
			// with the chosen swing.
			if (Tool_Press == 0)
			{
				if (AttackAnimID == 0)
				{
					HandsAnimator.SetBool("ToolAttackState1", value: true);
					AttackVector = 1.4f;
				}
				if (AttackAnimID == 1)
				{
					HandsAnimator.SetBool("ToolAttackState2", value: true);
					AttackVector = 1.3f;
				}
				if (AttackAnimID == 2)
				{
					HandsAnimator.SetBool("ToolAttackState3", value: true);
					AttackVector = -1f;
				}
				ToolIdle_Uni3_Null();
			}
			if (Tool_Press == 1)
			{
				HandsAnimator.SetBool("ToolAttackState_Hard", value: true);
				AttackVector = 1.4f;
				StartCoroutine(HardAttack_Can_Corut());
			}
			AttackAnimIDCash = AttackAnimID;
		}
		// The pistol does not fire while the animator's CanBigReload flag is set; with no bullets
		// it plays a dry-fire animation and an empty click.
		if (InventarController.GunState && !HandsAnimator.GetBool("CanBigReload"))
		{
			if (InventarController.GunBullets >= 1)
			{
				HandsAnimator.SetTrigger("GunShoot");
			}
			if (InventarController.GunBullets <= 0)
			{
				HandsAnimator.SetTrigger("Gun_Holost");
				Player_SoundController.PatronEmptyPlay();
			}
		}
		if (InventarController.UziState)
		{
			if (InventarController.UziBullets >= 1)
			{
				// Only the Uzi spends its ammo here. Mode 0 fires a single first shot; mode 1 sets
				// the auto animation and adds 0.3 camera recoil per shot, reaching the cap of 3
				// after ten shots.
				InventarController.UziBullets--;
				HandsAnimator.SetFloat("Uzi_Random", Random.Range(0f, 1f));
				CameraAnimator.SetFloat("Uzi_Random", Random.Range(0f, 1f));
				if (InventarController.Uzi_AutomaticMode == 0)
				{
					Uzi_FirstShoot();
				}
				if (InventarController.Uzi_AutomaticMode == 1)
				{
					HandsAnimator.SetBool("Uzi_Auto", value: true);
					cam_Uzi_Shoot_Ref += 0.3f;
					if (cam_Uzi_Shoot_Ref >= 3f)
					{
						cam_Uzi_Shoot_Ref = 3f;
					}
				}
				InventarController.UziShootEffect();
				UziShoot_SoundPlay();
			}
			if (InventarController.UziBullets <= 0)
			{
				Player_SoundController.PatronEmptyPlay();
			}
		}
	}

	public void GunShoot_SoundPlay()
	{
		// Two sources are used in turn, so one shot's sound is not cut off by the next.
		Shoot_GunSoundVar = !Shoot_GunSoundVar;
		if (Shoot_GunSoundVar)
		{
			Shoot_GunSound.pitch = Random.Range(0.9f, 1.1f);
			Shoot_GunSound.Play();
		}
		if (!Shoot_GunSoundVar)
		{
			Shoot_GunSound2.pitch = Random.Range(0.9f, 1.1f);
			Shoot_GunSound2.Play();
		}
		if (RoomSize >= 0.1f)
		{
			Player_SoundController.GunShoot_HvostPlay(RoomSize);
		}
	}

	public void UziShoot_SoundPlay()
	{
		// The Uzi cycles through its sources in a ring and picks a random clip from the first two,
		// Random.Range(0, 2) giving 0 or 1, with a slight pitch change.
		Uzi_GunSound_ID++;
		if (Uzi_GunSound_ID >= Uzi_GunSound.Length)
		{
			Uzi_GunSound_ID = 0;
		}
		Uzi_ShootSound_ID = Random.Range(0, 2);
		Uzi_GunSound[Uzi_GunSound_ID].clip = Uzi_ShootSound[Uzi_ShootSound_ID];
		Uzi_GunSound[Uzi_GunSound_ID].pitch = Random.Range(0.9f, 1.1f);
		Uzi_GunSound[Uzi_GunSound_ID].Play();
	}

	public void RigidShoot(float PowerShoot)
	{
		// A push is only applied while a rigidbody is held and TankEsh is set.
		if (!PhysicGO_RB || !TankEsh)
		{
			return;
		}

		Vector3 screenCenter = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Ray ray = PlayerCamera.ScreenPointToRay(screenCenter);
		// RigidForceVector is only stored in a field; the forces below are built from CameraPose
		// directions instead.
		RigidForceVector = ray.direction.normalized * ShootRigidImpulse;
		RigidForceVector.x *= CameraPose.TransformDirection(Vector3.right).x;
		// The push is 0.6 of the impulse forward, plus sideways and upward parts scaled by the
		// smoothed mouse movement, all multiplied by PowerShoot. Example: impulse 100 and power 1
		// give 60 forward. The torque is a fixed spin around the local x axis.
		PhysicGO_RB.AddForce(CameraPose.TransformDirection(Vector3.forward) * ShootRigidImpulse * 0.6f * PowerShoot);
		PhysicGO_RB.AddForce(CameraPose.TransformDirection(Vector3.right) * ShootRigidImpulse * xMouseLerp * 0.3f * PowerShoot);
		PhysicGO_RB.AddForce(CameraPose.TransformDirection(Vector3.up) * ShootRigidImpulse * yMouseLerp * 0.3f * PowerShoot);
		PhysicGO_RB.AddRelativeTorque(Vector3.right * ShootRigidImpulse * 0.01f);
	}
}
