/*
 * Applies melee hits from a Buratino_Controller robot or a Spider_Enemy to the player through
 * sphere triggers. An instance with MainComponent set owns up to four attack triggers: Start
 * switches them off, and EnableAttackTrigger opens one for 0.4 s. Instances without MainComponent
 * handle OnTriggerEnter. They damage an object named exactly "PlayerPrefab" unless the attacker's
 * DeadState is 1, and scale the damage down while the player's hands animator reports a block.
 * ChainOn and ChainOff only toggle the Chain object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Damage_From_NPC : MonoBehaviour
    {
    public Buratino_Controller BuratinoController;
    public Spider_Enemy SpiderEnemy;

    /// <summary>
    /// When NoDamage_IfZahvat is set, no hit lands while the player's Zahvat flag is true.
    /// </summary>
    [Header("  ___________________________________________")]
    public bool NoDamage_IfZahvat;
    public bool MainComponent;
    public GameObject TargetCollision;
    public SphereCollider TriggerGO;
    public SphereCollider TriggerGO2;
    public SphereCollider TriggerGO3;
    public SphereCollider TriggerGO4;

    public bool HardDamage;
    public float Damage_CoeffFrom_Block = 1f;
    public GameObject Chain;
    public Transform HandCenter;

    void Start()
    {
        // TriggerGO must be assigned here, while the other three triggers are optional.
        if (MainComponent)
        {
            TriggerGO.enabled = false; // Наносим урон после того, как он занесет удар перед собой.
            if (TriggerGO2)
            {
                TriggerGO2.enabled = false;
            }
            if (TriggerGO3)
            {
                TriggerGO3.enabled = false;
            }
            if (TriggerGO4)
            {
                TriggerGO4.enabled = false;
            }
        }

    }
    /// <summary>
    /// A single wait object is reused by every attack coroutine.
    /// </summary>
    readonly WaitForSeconds wfs_04 = new WaitForSeconds(0.4f);
    private void OnTriggerEnter(Collider other)
    {
        if (!MainComponent)
        {
            if (BuratinoController)
            {
                if (other.gameObject.name == "PlayerPrefab")
                {
                    if (BuratinoController.DeadState != 1)
                    {
                        // This condition blocks the hit only when the flag is set and Zahvat is
                        // true together.
                        if (!NoDamage_IfZahvat || (NoDamage_IfZahvat && !other.gameObject.GetComponent<PlayerController>().Zahvat))
                        {
                            TargetCollision = other.gameObject;
                            // Can_Damage gates only the damage: the camera shake and blood effect
                            // below still play when it is false.
                            if (BuratinoController.Can_Damage)
                            {
                                Damage_CoeffFrom_Block = 1f;
                                if (other.gameObject.GetComponent<PlayerController>().HandsAnimator.GetBool("ToolBlock")) // Блок на красную кнопку
                                {
                                    if (!BuratinoController.IgnoreBlock)
                                    {
                                        Damage_CoeffFrom_Block = 0.02f;
                                    }
                                    if (BuratinoController.IgnoreBlock) // Метод добивания теперь пробивает блок, но меньше урон
                                    {
                                        Damage_CoeffFrom_Block = 0.1f;
                                    }
                                }
                                if (!HardDamage) // Обычный удар
                                {
                                    other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_NPC(BuratinoController.Damage_FromNPC * Damage_CoeffFrom_Block);
                                }
                                if (HardDamage) // Жесткий удар по кроке, которого в блок
                                {
                                    // Worked example with Damage_FromNPC at 20: an unblocked
                                    // normal hit deals 20 and a hard one 40. Blocked without
                                    // IgnoreBlock they deal 0.4 and 0.8, and with IgnoreBlock 2
                                    // and 4.
                                    other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_NPC(BuratinoController.Damage_FromNPC * 2 * Damage_CoeffFrom_Block);
                                }
                            }
                            other.gameObject.GetComponent<PlayerController>().MouseLook.CameraHit_Noise(2);
                            other.gameObject.GetComponent<PlayerController>().BloodEffect(0);
                        }
                    }
                }
            }                   
            if (SpiderEnemy != null)
            {
                if (other.gameObject.name == "PlayerPrefab")
                {
                    if (SpiderEnemy.DeadState != 1)
                    {
                        if (!NoDamage_IfZahvat || (NoDamage_IfZahvat && !other.gameObject.GetComponent<PlayerController>().Zahvat))
                        {
                            // The spider branch is checked separately from the robot branch. It
                            // has no Can_Damage gate and cuts blocked hits to 5%.
                            Damage_CoeffFrom_Block = 1f;
                            if (other.gameObject.GetComponent<PlayerController>().HandsAnimator.GetBool("ToolBlock")) // Блок на красную кнопку
                            {
                                Damage_CoeffFrom_Block = 0.05f;
                            }
                            TargetCollision = other.gameObject;
                            other.gameObject.GetComponent<PlayerController>().DamageController.Damage_From_NPC(SpiderEnemy.Damage_FromNPC * Damage_CoeffFrom_Block);
                            other.gameObject.GetComponent<PlayerController>().MouseLook.CameraHit_Noise(2);
                            other.gameObject.GetComponent<PlayerController>().BloodEffect(0);
                        }
                    }
                }
            }
        }      
    }

    public void EnableAttackTrigger(int ID_Trigger)
    {
        StartCoroutine(EnableAttackTrigger_Corut(ID_Trigger));
    }
    /// <summary>
    /// IDs 0, 1, 2 and 4 map to the first to fourth triggers, and any other ID opens nothing but
    /// still waits. If two calls overlap on the same ID, the earlier call's switch-off closes the
    /// window before the later call's 0.4 s are up.
    /// </summary>
    IEnumerator EnableAttackTrigger_Corut(int ID_Trigger)
    {
        if (ID_Trigger == 0)
        {
            TriggerGO.enabled = true;
        }
        if (ID_Trigger == 1)
        {
            TriggerGO2.enabled = true;
        }
        if (ID_Trigger == 2)
        {
            TriggerGO3.enabled = true;
            Debug.Log("Trigger3_ON");
        }
        if (ID_Trigger == 4)
        {
            TriggerGO4.enabled = true;
        }
        yield return wfs_04;
        if (ID_Trigger == 0)
        {
            TriggerGO.enabled = false;
        }
        if (ID_Trigger == 1)
        {
            TriggerGO2.enabled = false;
        }
        if (ID_Trigger == 2)
        {
            TriggerGO3.enabled = false;
        }
        if (ID_Trigger == 4)
        {
            TriggerGO4.enabled = false;
        }
    }

    public void ChainOn()
    {
        Chain.SetActive(true);
    }
    public void ChainOff()
    {
        Chain.SetActive(false);
    }


}
