/*
 * Applies hits to a scene prop and turns them into a destruction sequence chosen by the integer
 * ID. SosulkaDamage lowers Life by one, or by the rounded damage for IDs 4, 7 and 8, and calls
 * that ID's crush routine once Life reaches zero. Crush routines swap visuals through Go_On and
 * Mesh_Off, whose slot meanings differ per ID, and disable colliders and play sounds. Explosive
 * props wait in a coroutine before calling ExplodeScript, and Prop_Dead keeps the IDs 7, 8 and 16
 * crushes from starting twice. InventarController must be assigned before damage arrives, since
 * most branches read it. A separate coroutine pulses the _Impuls value of TulMaterial after some
 * glass breaks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.Rendering;

public class Damage_Prop : MonoBehaviour {
	public NPC_Anim_Programm NPCAnimProgramm;
	public CutScene_Controller CutSceneController;

	/// <summary>
	/// Selects which branch of SosulkaDamage handles hits; the Go_On and Mesh_Off layout each crush
	/// routine expects depends on this value.
	/// </summary>
	public int ID;
	/// <summary>
	/// Remaining hits. Branches subtract only while it is at least 1, so it goes below zero only
	/// through the rounded damage of IDs 4, 7 and 8 (Life 1, damage 2.6 rounds to 3 and gives -2).
	/// </summary>
	public int Life = 1;

	public Inventar_Controller InventarController;

	public MeshRenderer[] Mesh_Off;

	public GameObject[] Go_On;

    public bool MinaDetailAutoOff;

    public bool RigidSleep;

	public Base_Door_Script Base_Door_Comp;
    /// <summary>
    /// Fetched in Start only when ID is 2; RigidbodyActiv reads it, so that method is only usable
    /// on an ID 2 prop.
    /// </summary>
    private Rigidbody Rigid;

    public Material NewMat;
    public Explode_Script ExplodeScript;
	/// <summary>
	/// Latched true by the mine branches so their crush starts once even if more damage arrives
	/// while the fuse coroutine waits.
	/// </summary>
	public bool Prop_Dead;

    public Material Off_Material;

    /// <summary>
    /// A value of 1 makes Mina_Crush also call MinaExplodeRiver on the cutscene controller.
    /// </summary>
    public int MinaEvent;

    public Explode_Object ExplodeObject;

    /// <summary>
    /// Parallel to SpawnProp: KolobokCrush activates SpawnProp[i] only where SpawnProp_Bool[i] is
    /// true, so this array must be at least as long as SpawnProp.
    /// </summary>
    public bool[] SpawnProp_Bool;
    public GameObject[] SpawnProp;

    public AudioSource DestroySound;
    private int DestroySoundClipID;
    public AudioClip[] DestroySoundClip;

    /// <summary>
    /// Bodies pushed by the explosion force in Glass_Crush_Interact and later frozen by
    /// RigidSleepFunc.
    /// </summary>
    public Rigidbody[] _RigExplode;

    public SphereCollider SphereCollider1;
    public SphereCollider SphereCollider2;

    public ParticleSystem Particle_System;

    public bool Random_GlassSound;
    public bool TulAnim;
    public Material TulMaterial;
    public Transform TargetWindow;

    // Internal
    private float pulseValue;
    /// <summary>
    /// Handle of the running PulseRoutine so TriggerPulse can stop it and restart the pulse from
    /// zero.
    /// </summary>
    private Coroutine pulseCoroutine;
    /// <summary>
    /// Total pulse length in seconds; the first 40% rises and the rest fades.
    /// </summary>
    public float pulseDuration = 1f;

    public Animator SvechaOff;

    public bool SnegovikAch;

    /// <summary>
    /// Cached 2.3 s wait reused by GazBallon_Crush so each run does not allocate a new
    /// WaitForSeconds.
    /// </summary>
    private readonly WaitForSeconds wfs_2 = new WaitForSeconds(2.3f);

    void Start() {
		if(ID == 2)
			Rigid = this.gameObject.GetComponent<Rigidbody>();
	}

    /// <summary>
    /// A pulse already running is stopped first, so two coroutines never write _Impuls at the same
    /// time.
    /// </summary>
    public void TriggerPulse() {
        // Включить свечу перед пульсацией
        if (SvechaOff != null && SvechaOff.gameObject.activeSelf)
        {
            SvechaOff.enabled = true;
        }

        if (pulseCoroutine != null) StopCoroutine(pulseCoroutine);
        pulseCoroutine = StartCoroutine(PulseRoutine());
    }

    /// <summary>
    /// Writes TargetWindow's position to _PoseShoot once, then each frame sets _Impuls from the
    /// elapsed time t. With pulseDuration 1, halfDuration is 0.4: at t = 0.1 the rise gives
    /// sqrt(0.25) = 0.5; at t = 0.7 the fade has x = 0.5, SmoothStep gives 0.5, and the value is
    /// 0.5. TulMaterial and TargetWindow must both be assigned, because the first line uses them
    /// directly.
    /// </summary>
    private IEnumerator PulseRoutine() {
        TulMaterial.SetVector("_PoseShoot", TargetWindow.position);

        float t = 0f;
        float halfDuration = pulseDuration * 0.4f; // 40% на разгон
        float totalDuration = pulseDuration;

        while (t < totalDuration) {
            float value;

            if (t < halfDuration) {
                // Фаза 1 — стремительный вход
                float x = t / halfDuration;
                value = Mathf.Pow(x, 0.5f); // делает старт резким
            }
            else {
                // Фаза 2 — плавное затухание (SmoothStep)
                float x = (t - halfDuration) / (totalDuration - halfDuration);
                value = Mathf.Lerp(1f, 0f, Mathf.SmoothStep(0f, 1f, x));
            }

            pulseValue = value;
            if (TulMaterial != null) TulMaterial.SetFloat("_Impuls", pulseValue);

            t += Time.deltaTime;
            yield return null;
        }

        // Убедиться, что финальное значение ровно 0
        pulseValue = 0f;
        if (TulMaterial != null) TulMaterial.SetFloat("_Impuls", pulseValue);
    }

	/// <summary>
	/// Single entry point for hits. Every ID block is tested in turn and only the one matching ID
	/// runs. For IDs 3, 5, 6 and 9 to 13 the crush call sits outside the Life &gt;= 1 test, so it
	/// runs again on every hit once Life is zero.
	/// </summary>
	public void SosulkaDamage(float damagePower) {
		// ID 0 breaks on the first hit, hiding the Mesh_Off renderers, enabling every Go_On object
		// and playing ice smoke at the prop.
		if (ID == 0 && Life >= 1) {
			foreach (MeshRenderer Take_MR in Mesh_Off) {
				Take_MR.enabled = false;
			}
			foreach (GameObject Take_GM in Go_On) {
				Take_GM.SetActive(true);
			}
			InventarController.VFXController.Play_IceSmoke (this.transform.position);
			Life = Life - 1;
		}
		// While alive, ID 1 always plays smoke at Go_On[0], but it loses Life only when
		// Items_Quest[2] is true; Check_GO then updates the stage objects.
		if (ID == 1) {
			if(Life >= 1) {
                InventarController.VFXController.Play_IceSmoke(Go_On[0].transform.position);
			}

			if (InventarController.Items_Quest [2] && Life >= 1) {
				Life = Life - 1;
				Check_GO ();
			}
		}
		// ID 2 drops under gravity on its first hit; later hits do nothing.
		if (ID == 2 && Life >= 1) {
				RigidbodyActiv ();
				Life = Life - 1;
		}

		if (ID == 3) {
			if(Life >= 1) {
				Life = Life - 1;
			}
			if (Life <= 0) {
				Go_Crush ();
			}
		}
		// ID 4 crushes only while Go_On[0] is inactive; GazBallon_Crush activates Go_On[0]
		// immediately, which keeps later hits from starting a second coroutine.
		if (ID == 4) {
			if(Life >= 1) {
				Life = Life - Mathf.RoundToInt (damagePower);
			}
			if (Life <= 0 && Go_On[0].activeSelf == false) {
				StartCoroutine(GazBallon_Crush ());
			}
		}
		if (ID == 5) {
			// Life drops only when ToolUpgrade is at least 1. At zero, the ToolAction on this
			// object must have at least one Anim and one Sound entry.
			if ( InventarController.ToolUpgrade >= 1 && Life >= 1) {
				Life = Life - 1;
			}
			if (Life <= 0) {
                Zamok_Crush();
                this.gameObject.GetComponent<ToolAction>().Anim[0].enabled = true;
                this.gameObject.GetComponent<ToolAction>().On_State = 3;
                this.gameObject.GetComponent<ToolAction>().Sound[0].Play();
            }
		}
		if(ID == 6) {
			if(Life >= 1) {
				Life = Life - 1;
			}
			if (Life <= 0) {
				Glass_Crush ();
			}
		}
		// Mines test Prop_Dead both before and after subtracting, so the crush coroutine starts
		// exactly once.
		if (ID == 7 && Prop_Dead == false) {
			if(Life >= 1) {
				Life = Life - Mathf.RoundToInt (damagePower);
			}
			if (Life <= 0 && Prop_Dead == false) {
				StartCoroutine(Mina_Crush ());
				Prop_Dead = true;
			}
		}
		if (ID == 8 && Prop_Dead == false) {
			if(Life >= 1) {
				Life = Life - Mathf.RoundToInt (damagePower);
			}
			if (Life <= 0 && Prop_Dead == false) {
				// Sticky mine fuse of 2 s; TriggerExplode runs the same routine with 0.3 s.
				StartCoroutine(Mina_Lipuchka_Crush (2f));
				Prop_Dead = true;
			}
		}
        if (ID == 9)
        {
            if (Life >= 1)
            {
                Life = Life - 1;
            }
            if (Life <= 0)
            {
                Scvorechnik_Crush();
            }
        }
        if (ID == 10)
        {
            if (Life >= 1)
            {
                Life = Life - 1;
            }
            if (Life <= 0)
            {
                KolobokCrush();
            }
        }
        if (ID == 11)
        {
            if (Life >= 1)
            {
                Life = Life - 1;
            }
            if (Life <= 0)
            {
                MonitorCrush();
            }
        }
        if (ID == 12)
        {
            if (Life >= 1)
            {
                Life = Life - 1;
            }
            if (Life <= 0)
            {
                Glass_Crush_Interact();
            }
        }
        if (ID == 13)
        {
            if (Life >= 1)
            {
                Life = Life - 1;
            }
            if (Life <= 0)
            {
                CrushStekloPlotina();
            }
        }
        if (ID == 14)
        {
            // ID 14 has no Life and only plays a random clip on every hit.
            GlassPlotinaSound();
        }
        if (ID == 15)
        {
            // ID 15 reacts only while GunState or UziState is on. The sound is not restarted while
            // it is still playing, but the particles replay on each hit.
            if(InventarController.GunState == true || InventarController.UziState == true)
            {
                if (DestroySound.isPlaying == false)
                {
                    GlassPlotinaSound();
                }

                Particle_System.Play();
            }
        }
        if (ID == 16)
        {
            if (Life >= 1 && Prop_Dead == false)
            {
                Life = Life - 1;
            }
            if (Life <= 0 && Prop_Dead == false)
            {
                DronMina_Crush();
                Prop_Dead = true;
            }
        }
    }

	public void RigidbodyActiv() {
        Rigid.useGravity = true;
        Rigid.isKinematic = false;

        // The achievement fires once, because SnegovikAch is cleared right after.
        if(SnegovikAch == true)
        {
            CutSceneController.Ach_Activation(9, 2f);
            SnegovikAch = false;
        }
    }

	/// <summary>
	/// Maps the remaining Life of the ID 1 prop to a stage in Go_On[0..3]. If Life starts at 5,
	/// hits switch 0 to 1 at 4, 1 to 2 at 3, keep stage 2 at 2, switch 2 to 3 at 1 and hide stage 3
	/// at 0. At zero, a linked door gets CloseID 0.
	/// </summary>
	public void Check_GO() {
		if (Life == 4) {
			Go_On [0].SetActive (false);
			Go_On [1].SetActive (true);
		}
		if (Life == 3) {
			Go_On [1].SetActive (false);
			Go_On [2].SetActive (true);
		}
		if (Life == 1) {
			Go_On [2].SetActive (false);
			Go_On [3].SetActive (true);
		}
		if (Life == 0) {
			Go_On [3].SetActive (false);
			if (Base_Door_Comp) {
				Base_Door_Comp.CloseID = 0;
			}
		}
	}

	/// <summary>
	/// Swaps the material of Mesh_Off[0] and notifies the cutscene controller. It also disables the
	/// BoxCollider and clears the tag, so the object no longer collides or matches tag checks.
	/// </summary>
	public void Go_Crush() {
		Mesh_Off [0].sharedMaterial = NewMat;
		InventarController.Player_Controller.CutSceneController.Megafon_Crush ();
		this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		Go_On [0].SetActive (false);
		this.gameObject.tag = "Untagged";
		Go_On [1].GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Swaps Go_On[0] for Go_On[1]. Each collider type is disabled only if the object has one.
	/// </summary>
	public void Glass_Crush() {
		Go_On[0].SetActive (false);
		Go_On[1].SetActive (true);
		if(this.gameObject.GetComponent<BoxCollider> ()) {
			this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		}
		if(this.gameObject.GetComponent<CapsuleCollider> ()) {
			this.gameObject.GetComponent<CapsuleCollider> ().enabled = false;
		}

        DestroySoundPlay();
    }

    /// <summary>
    /// Physics variant that requires a CapsuleCollider, a MeshCollider and a Rigidbody on this
    /// object, which it freezes. It pushes each _RigExplode body with force 100 in a radius of 3
    /// and an upward modifier of 3, alerts the NPC if one is set, and optionally schedules the
    /// pieces to freeze.
    /// </summary>
    public void Glass_Crush_Interact()
    {
        Go_On[0].SetActive(false);
        Go_On[1].SetActive(true);
        this.gameObject.GetComponent<CapsuleCollider>().enabled = false;
        this.gameObject.GetComponent<MeshCollider>().enabled = false;
        this.gameObject.GetComponent<Rigidbody>().useGravity = false;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;

        DestroySoundPlay();

        if (NPCAnimProgramm)
        {
            NPCAnimProgramm.BottleCrushDetect(this.gameObject.transform);
        }

        foreach (Rigidbody Take_RG in _RigExplode) {
            Take_RG.AddExplosionForce(100f, this.gameObject.transform.position, 3f, 3f);
        }

        if (CutSceneController)
        {
            // Runs only when CutSceneController is set; BabkaHeart reports this position to the
            // Buratino_Controller in Elements_Act[10] one second later.
            StartCoroutine(BabkaHeart());
        }

        if(RigidSleep) {
            StartCoroutine(RigidSleepFunc());
        }
    }

    private IEnumerator BabkaHeart() {
        yield return new WaitForSeconds(1f);
        CutSceneController.Elements_Act[10].GetComponent<Buratino_Controller>().BotHear_OtherSound(gameObject.transform.position);
    }

    public void DestroySoundPlay() {
        // Random pitch between 0.8 and 1.1, so repeated breaks differ.
        DestroySound.pitch = Random.Range(0.8f, 1.1f);
        DestroySound.Play();
    }

	/// <summary>
	/// Hides the body, activates Go_On[0] and waits 2.3 s, then swaps effect objects and disables
	/// colliders. It explodes unless a cutscene is running, and TakeItem.On_State is set to 11 in
	/// both cases.
	/// </summary>
	private IEnumerator GazBallon_Crush() {
		ExplodeScript.Player_Controller = InventarController.Player_Controller;
		foreach (MeshRenderer Take_MR in Mesh_Off) {
			Take_MR.enabled = false;
		}
		Go_On[0].SetActive (true);
		yield return wfs_2;
		this.gameObject.GetComponent<SphereCollider> ().enabled = false;
		Go_On [1].SetActive (false);
		Go_On[2].SetActive (true);
		Go_On[3].GetComponent<BoxCollider>().enabled = false;
		if(InventarController.Player_Controller.Menu_Script.CutSceneOn == false) {
			ExplodeScript.Explode ();
		}
		this.gameObject.GetComponent<TakeItem>().On_State = 11;
	}

	public void Zamok_Crush() {
		this.gameObject.GetComponent<BoxCollider> ().enabled = false;
		foreach (MeshRenderer Take_MR in Mesh_Off) {
			Take_MR.enabled = false;
		}
		Go_On[0].SetActive (false);
		Go_On[1].SetActive (true);
	}

	/// <summary>
	/// Activates Go_On[0] and waits 1 s, then disables Go_On[4]'s collider and shows Go_On[2] and
	/// Go_On[3], so Go_On needs at least five entries. The explosion is skipped during a cutscene
	/// or when the player is already dead. With MinaDetailAutoOff, Go_On[2] is hidden 2 s later.
	/// </summary>
	private IEnumerator Mina_Crush() {
		ExplodeScript.Player_Controller = InventarController.Player_Controller;
		Go_On[0].SetActive (true);
		yield return new WaitForSeconds (1f);
        if (ExplodeObject) {
            ExplodeObject.Crush_Rigid_on();
        }
        this.gameObject.GetComponent<SphereCollider> ().enabled = false;
		Go_On [1].SetActive (false);
		Go_On[4].GetComponent<BoxCollider>().enabled = false;
		Go_On[2].SetActive (true);
		Go_On[3].SetActive (true);
        if(InventarController.Player_Controller.Menu_Script.CutSceneOn == false
            && InventarController.Player_Controller.DamageController.Dead == false) {
            ExplodeScript.Explode ();
		}

        if(MinaEvent == 1) {
            MinaExplodeRiver();
        }

        if (MinaDetailAutoOff) {
            yield return new WaitForSeconds(2f);
            Go_On[2].SetActive(false);
        }
    }

    /// <summary>
    /// _Time is the fuse delay in seconds: 2 from the ID 8 damage path, 0.3 from TriggerExplode.
    /// </summary>
    private IEnumerator Mina_Lipuchka_Crush(float _Time)
    {
        ExplodeScript.Player_Controller = InventarController.Player_Controller;

        Go_On[0].SetActive(true);

        yield return new WaitForSeconds(_Time);

        this.gameObject.GetComponent<SphereCollider>().enabled = false;
        Go_On[0].SetActive(false);
        Go_On[1].SetActive(false);
        if (InventarController.Player_Controller.Menu_Script.CutSceneOn == false)
        {
            ExplodeScript.Explode();
        }
        this.gameObject.GetComponent<TakeItem>().On_State = 14;
    }

    /// <summary>
    /// Entry used by Mina_Trigger; it starts the short fuse without going through Life or
    /// Prop_Dead.
    /// </summary>
    public void TriggerExplode() {
        StartCoroutine(Mina_Lipuchka_Crush(0.3f));
    }

    /// <summary>
    /// Hides Go_On[2] and Go_On[3] and gives every Mesh_Off renderer Off_Material.
    /// </summary>
    public void MinaOff()
    {
        Go_On[3].SetActive(false);
        Go_On[2].SetActive(false);
        foreach (MeshRenderer Take_MR in Mesh_Off)
        {
            Take_MR.sharedMaterial = Off_Material;
        }
    }

    /// <summary>
    /// Forces Life to 0, freezes the body, and disables both sphere colliders and the Kolobok
    /// component after setting DeadState 1. It leaves only Go_On[1] of the first five visible and
    /// activates the flagged spawn props.
    /// </summary>
    public void KolobokCrush()
    {
        Life = 0;
        this.gameObject.GetComponent<Rigidbody>().useGravity = false;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
        SphereCollider1.enabled = false;
        SphereCollider2.enabled = false;
        this.gameObject.GetComponent<Kolobok>().DeadState = 1;
        this.gameObject.GetComponent<Kolobok>().enabled = false;
        Go_On[0].SetActive(false);
        Go_On[1].SetActive(true);
        Go_On[2].SetActive(false);
        Go_On[3].SetActive(false);
        Go_On[4].SetActive(false);

        for (int i = 0; i < SpawnProp.Length; i++) {
            if(SpawnProp_Bool[i] == true) {
                SpawnProp[i].SetActive(true);
            }
        }
    }

    public void MonitorCrush()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        Go_On[0].SetActive(true);
    }

    /// <summary>
    /// Releases the body so it falls under gravity.
    /// </summary>
    public void Scvorechnik_Crush()
    {
        this.gameObject.GetComponent<Rigidbody>().useGravity = true;
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
    }

    public void MinaExplodeRiver() {
        CutSceneController.MinaExplodeRiver();
    }

    /// <summary>
    /// After 5 s, freezes each _RigExplode body and disables its MeshCollider, which every entry
    /// must have.
    /// </summary>
    IEnumerator RigidSleepFunc() {
        yield return new WaitForSeconds(5f);
        foreach (Rigidbody Take_RR in _RigExplode) {
            Take_RR.useGravity = false;
            Take_RR.isKinematic = true;
            Take_RR.gameObject.GetComponent<MeshCollider>().enabled = false;
        }
    }

    /// <summary>
    /// With Random_GlassSound, the integer Random.Range(0, 5) excludes 5 and picks indices 0 to 4,
    /// so DestroySoundClip needs at least five clips; otherwise the source's assigned clip plays.
    /// TulAnim also starts the shader pulse.
    /// </summary>
    public void CrushStekloPlotina() {
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        Mesh_Off[0].enabled = false;
        Go_On[0].SetActive(true);
        Go_On[1].GetComponent<ParticleSystem>().Play();

        if(Random_GlassSound == false) {
            DestroySound.Play();
        }
        if(Random_GlassSound == true) {
            DestroySoundClipID = Random.Range(0, 5);
            DestroySound.clip = DestroySoundClip[DestroySoundClipID];
            DestroySound.pitch = Random.Range(0.9f, 1.1f);
            DestroySound.Play();
        }

        if (TulAnim == true)
        {
            TriggerPulse();
        }
    }

    /// <summary>
    /// Ends the drone's action and shooting before disabling its MinaDrone and Animator components.
    /// </summary>
    public void DronMina_Crush()
    {
        Go_On[0].SetActive(true);
        Go_On[1].GetComponent<MinaDrone>().ActionEnd();
        Go_On[1].GetComponent<MinaDrone>().ShootEnd();
        Go_On[1].GetComponent<MinaDrone>().enabled = false;
        Go_On[1].GetComponent<Animator>().enabled = false;
        Go_On[2].SetActive(false);
        Go_On[3].SetActive(false);
    }

    /// <summary>
    /// Picks any clip in DestroySoundClip, so the array must not be empty.
    /// </summary>
    public void GlassPlotinaSound() {
        DestroySoundClipID = Random.Range(0, DestroySoundClip.Length);
        DestroySound.clip = DestroySoundClip[DestroySoundClipID];
        DestroySound.pitch = Random.Range(0.9f, 1.1f);
        DestroySound.Play();
    }
}
