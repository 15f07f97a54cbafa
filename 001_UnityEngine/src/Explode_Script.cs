/*
 * Resolves an explosion around ExplodeCenter. Explode pushes every rigidbody in radius except the
 * one named "Boat_Rigid" and damages NPCs through their NPC_Connector. It then damages the player
 * in three distance bands, scaled by difficulty and by how many raycasts from Cast_Point reach the
 * player. ExplodeSimpleForNPC does the same physics and NPC damage without touching the player.
 * Each NPC hit schedules SecondForce 0.1 s later, which pushes rigidbodies on layer 21 from
 * ExplodeCenter_Enemy.
 */
using System.Collections;
using UnityEngine;

public class Explode_Script : MonoBehaviour
{
    public Transform ExplodeCenter;                       //центр взрыва
    public Transform ExplodeCenter_Enemy;                 //центр взрыва для врага, чтобы смести его в будущем

    public GameObject ExplodeParticle;                    //эффект взрыва

    public float radius = 5f;                             //радиус воздействия
    public float power = 10f;                             //сила выброса
    public float DamageForPlayer = 1;                     //урон для игрока (при каждом поце = 15 хп)
    public int _FastDead = 1;                             //Убиство единичное
    public float powerEnemy = 1f;                         //сила выброса для врагов

    public float AddDistForLiteDamage;                    //добавка к дистанции для врагов, чтобы лёгкий урон наносился всегда

    private float dist;
    private float distEnemy;

    public bool ParentNull;
    public PlayerController Player_Controller;
    public AudioSource ExplodeSound;
    public GameObject ExplodeSprite;
    public GameObject TriggerOff;

    public bool CheckObstacles;
    public int Obstacles_Score;
    public int Damage_Phrase = -1;
    private RaycastHit hit_Cast;
    public LayerMask Cast_Mask;
    private string NameCash;

    public bool CheckDifficult;
    /// <summary>
    /// Difficulty index read from the menu; 0, 1 and 2 map to DifficultPower 0.8, 1 and 1.1, and
    /// any other value leaves DifficultPower unchanged.
    /// </summary>
    public int Diff = 1;

    public float DifficultPower = 1f;
    public float ObstaclesPower = 1f;

    private Vector3 dir;
    /// <summary>
    /// Needs at least five entries. Index 0 is cast last and, if it reaches the player, forces
    /// Obstacles_Score to 4; indices 1 to 4 each add one.
    /// </summary>
    public Transform[] Cast_Point;

    public void ExplodeSimpleForNPC()
    {
        Vector3 explosionPos = ExplodeCenter.position;

        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);                           //собираем здесь баунды всех близлежащих объектов

        foreach (Collider hit in colliders)                                                           //отправка всем объектам у за баундов к раскидыванию
        {
            // Применяем силу взрыва ко всем ригидбодям в радиусе
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            // Every rigidbody except the one named "Boat_Rigid" gets the push, with an upward
            // modifier of 3.
            if (rb != null && rb.gameObject.name != "Boat_Rigid")
            {
                rb.AddExplosionForce(power, explosionPos, radius, 3.0F);
            }

            //для врагов
            if (rb != null && rb.gameObject.GetComponent<NPC_Connector>())
            {
                // Starts one delayed SecondForce per NPC rigidbody found, so several NPCs in range
                // repeat the second push.
                StartCoroutine(Enemy_Force_Corut());

                // Вычисляем расстояние до объекта
                distEnemy = Vector3.Distance(rb.gameObject.transform.position, ExplodeCenter.position);

                if (rb.gameObject.GetComponent<NPC_Connector>().BuratinoController)
                {
                    // Passes the distance padded by AddDistForLiteDamage and a range of radius +
                    // 2; Explode passes the unpadded distance instead.
                    rb.gameObject.GetComponent<NPC_Connector>().BuratinoController.Damage_From_Explode(distEnemy + AddDistForLiteDamage, radius + 2, _FastDead, powerEnemy);
                }

                //for eniges
                if (rb.gameObject.GetComponent<NPC_Connector>().SpiderEnemy)
                {
                    rb.gameObject.GetComponent<NPC_Connector>().SpiderEnemy.Damage_From_Explode(distEnemy + AddDistForLiteDamage, radius + 2);
                }
            }
        }
    }

    public void ObstaclesRaycast(Transform _PointTR)  
    {
        // Casts from the point toward the player's camera, up to 100 units against Cast_Mask. The
        // cast counts only if its first hit is the collider named PlayerPrefab or PlayerCamera,
        // meaning nothing in between blocks the line.
        dir = Player_Controller.PlayerCamera_TR.position - _PointTR.position;
        dir.Normalize();

        if (Physics.Raycast(_PointTR.position, dir, out hit_Cast, 100f, Cast_Mask))
        {
            NameCash = hit_Cast.collider.name;

            if (NameCash == "PlayerPrefab" || NameCash == "PlayerCamera")
            {
                Obstacles_Score += 1;
                
                if (_PointTR == Cast_Point[0])
                {
                    // Because Cast_Point[0] is cast last in Explode, a clear line from it
                    // overrides the side counts and gives full damage.
                    Obstacles_Score = 4;
                }
            }
        }
    }

    public void Explode()
    {
        if (CheckDifficult)
        {
            if (Player_Controller)
            {
                if (Player_Controller.Menu_Script)
                {
                    Diff = Player_Controller.Menu_Script.DifID;
                }
            }

            // With no Player_Controller or menu, Diff keeps its inspector value.
            if (Diff == 0)
            {
                DifficultPower = .8f;
            }

            if (Diff == 1)
            {
                DifficultPower = 1;
            }

            if (Diff == 2)
            {
                DifficultPower = 1.1f;
            }
        }

        if (CheckObstacles)
        {
            // Reset for each explosion; with CheckObstacles off, ObstaclesPower keeps its last
            // value, which is 1 by default.
            Obstacles_Score = 0;

            if (Player_Controller)
            {
                ObstaclesRaycast(Cast_Point[1]);
                ObstaclesRaycast(Cast_Point[2]);
                ObstaclesRaycast(Cast_Point[3]);
                ObstaclesRaycast(Cast_Point[4]);
                ObstaclesRaycast(Cast_Point[0]);
            }

            // Example: two of points 1 to 4 reach the player and point 0 is blocked, so a score of
            // 2 gives ObstaclesPower 0.5.
            if (Obstacles_Score == 0)
            {
                ObstaclesPower = 0.05f;
            }

            if (Obstacles_Score == 1)
            {
                ObstaclesPower = 0.2f;
            }

            if (Obstacles_Score == 2)
            {
                ObstaclesPower = 0.5f;
            }

            if (Obstacles_Score == 3)
            {
                ObstaclesPower = 0.8f;
            }

            if (Obstacles_Score == 4)
            {
                ObstaclesPower = 1f;
            }
        }

        if (ParentNull)
        {
            // Moves the effect to this object and zeroes its rotation before it is detached below,
            // so it stays where the blast happened.
            ExplodeParticle.gameObject.transform.position = gameObject.transform.position;              //убираем эффект от объекта
            ExplodeParticle.gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
        }

        if (ExplodeSprite)
        {
            ExplodeSprite.SetActive(true);
        }

        //если звуки
        if (ExplodeSound)
        {
            ExplodeSound.pitch = Random.Range(.9f, 1.1f);
            ExplodeSound.Play();
        }       

        // Вычисляем расстояние до объекта
        dist = Vector3.Distance(Player_Controller.gameObject.transform.position, ExplodeCenter.position);

        Vector3 explosionPos = ExplodeCenter.position;                                                //заплатка с поправкой локального центра, отрубает баг с отменяющим результат эффектом взрыва

        // A rigidbody with several colliders in the sphere appears once per collider, so it is
        // pushed and damaged that many times.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);                           //собираем здесь баунды всех близлежащих объектов

        foreach (Collider hit in colliders)                                                           //отправка всем объектам у за баундов к раскидыванию
        {
            // Применяем силу взрыва ко всем ригидбодям в радиусе
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (rb != null && rb.gameObject.name != "Boat_Rigid")
            {
                rb.AddExplosionForce(power, explosionPos, radius, 3.0F);
            }

            //для врагов
            if (rb != null && rb.gameObject.GetComponent<NPC_Connector>())
            {
                StartCoroutine(Enemy_Force_Corut());

                // Вычисляем расстояние до объекта
                distEnemy = Vector3.Distance(rb.gameObject.transform.position, ExplodeCenter.position);

                if (rb.gameObject.GetComponent<NPC_Connector>().BuratinoController)
                {
                    rb.gameObject.GetComponent<NPC_Connector>().BuratinoController.Damage_From_Explode(distEnemy, radius + 2, _FastDead, powerEnemy);
                }
            }
        }

        // Активируем эффект взрыва
        ExplodeParticle.SetActive(true);

        //снимаем с родителя
        if (ParentNull)
        {
            ExplodeParticle.gameObject.transform.parent = null;        
        }

        //основное
        if (dist >= radius / 1.5f && dist <= radius)
        {
            Player_Controller.MouseLook.CameraHit_Noise(2.5f);
            Player_Controller.BloodEffect(0);
            Damage_PhraseFunc();
            Player_Controller.DamageController.Damage_From_explode(15 * DamageForPlayer * DifficultPower * ObstaclesPower);
        }

        if (dist >= radius / 3 && dist <= radius / 1.5f)
        {
            Player_Controller.MouseLook.CameraHit_Noise(4f);
            Player_Controller.BloodEffect(1);
            Damage_PhraseFunc();
            Player_Controller.DamageController.Damage_From_explode(50 * DamageForPlayer * DifficultPower * ObstaclesPower);
        }

        if (dist <= radius / 3)
        {
            Player_Controller.MouseLook.CameraHit_Noise(5f);
            Player_Controller.BloodEffect(0);
            Damage_PhraseFunc();
            Player_Controller.DamageController.Damage_From_explode(100 * DamageForPlayer * DifficultPower * ObstaclesPower);
        }

        if (TriggerOff)
        {
            TriggerOff.SetActive(false);
        }
    }

    public void Damage_PhraseFunc()
    {
        // Phrases are skipped while SmallGodMode is on. Any value of 1 or more pauses the death
        // phrase, and only 1 also plays partner voice 24.
        if (Damage_Phrase >= 1 && !Player_Controller.SmallGodMode)
        {
            Player_Controller.DamageController.PauseDeadPhraseFunc();

            if (Damage_Phrase == 1)
            {
                Player_Controller.CutSceneController.Partner_UinversalVoice(24);
            }
        }
    }

    public void SecondForce()
    {
        Vector3 explosionPos = ExplodeCenter_Enemy.position;                                                //заплатка с поправкой локального центра, отрубает баг с отменяющим результат эффектом взрыва

        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);                           //собираем здесь баунды всех близлежащих объектов

        foreach (Collider hit in colliders)                                                           //отправка всем объектам у за баундов к раскидыванию
        {
            // Применяем силу взрыва ко всем ригидбодям в радиусе
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            // Only rigidbodies on layer 21 get this second push, centred on ExplodeCenter_Enemy
            // rather than ExplodeCenter.
            if (rb != null && rb.gameObject.layer == 21)
            {
                rb.AddExplosionForce(power, explosionPos, radius, 3.0F);
            }
        }
    }

    private IEnumerator Enemy_Force_Corut()
    {
        yield return new WaitForSeconds(.1f);
        SecondForce();
    }

    // Отображение радиуса взрыва в редакторе    
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        // Draws the blast radius in the editor; ExplodeCenter must be assigned for this to draw.
        Gizmos.DrawWireSphere(ExplodeCenter.position, radius);
    }

    public void RestartExplode()
    {
        // Hides the effect object so a later Explode can enable it again.
        ExplodeParticle.SetActive(false);
    }
}
