/*
 * Handles a snowball hit. On collision it damages some tagged props, can trigger a robot's snow
 * reaction, plays a detached particle effect and places a decal from a fixed pool on the hit
 * object. It then hides itself, asks the gun controller to spawn a snowball and passes a point
 * above the hit to the heart robot if one exists. Start fills the pool. Contact reuses the slots
 * in turn, so each new hit takes the next slot even if its decal is still showing. Update shrinks
 * active decals and disables each one when its timer runs out.
 */
using UnityEngine;

public class SnowBullet : MonoBehaviour
{
    public PlayerController Player_Controller;

    public ParticleSystem ParticleGO;
    public GameObject[] DecalPool;
    public float[] DecalPool_Time;

    public GameObject DecalSnow;
    /// <summary>
    /// Read only in Start; changing it later does not resize the pool.
    /// </summary>
    public int DecalPool_Number = 5;
    int DecalPool_ID;

    float RandRot;
    Vector3 RotatCash, ScaleCash;
    private void OnCollisionEnter(Collision collision)
    {
        // Ends up as the last contact's normal, or zero if there are no contacts.
        Vector3 normal = new Vector3(0f, 0f, 0f);

        foreach (ContactPoint var in collision.contacts)
        {
            normal = var.normal;
        }

        if (collision.collider.tag == "Destroyable_GO" && collision.gameObject.GetComponent<Damage_Prop>() && collision.gameObject.GetComponent<Damage_Prop>().ID == 2)
        {
            collision.gameObject.GetComponent<Damage_Prop>().SosulkaDamage(1);
        }

        // Setting Life to -1 before crushing makes later hits fail the Life >= 1 test, so the
        // crush runs once.
        if (collision.collider.tag == "Skvorechnik" && collision.gameObject.GetComponent<Damage_Prop>() && collision.gameObject.GetComponent<Damage_Prop>().Life >= 1)
        {
            collision.gameObject.GetComponent<Damage_Prop>().Life = -1;
            collision.gameObject.GetComponent<Damage_Prop>().Scvorechnik_Crush();
        }
        Contact(normal, collision.gameObject);
    }


    void Start()
    {
        DecalPool = new GameObject[DecalPool_Number];
        DecalPool_Time = new float[DecalPool_Number];
        for (int i = 0; i < DecalPool.Length; i++)
        {
            // Each decal is created at the bullet's pose and disabled until a hit uses it.
            DecalPool[i] = Instantiate(DecalSnow, transform.position, transform.rotation);
            DecalPool[i].SetActive(false);
        }

        DecalSnow.SetActive(false);
        // Unparenting the particles keeps them where they were placed after the bullet is hidden.
        ParticleGO.transform.parent = null;
    }

    public void Contact(Vector3 normal, GameObject GO)
    {
        if (GO.tag == "Metall_Enemy" && GO.GetComponent<NPC_Damage>() && GO.GetComponent<NPC_Damage>().Category == 1)
        {
            GO.GetComponent<NPC_Damage>().BuratinoController.Snow_On();
        }

        ParticleGO.gameObject.transform.position = gameObject.transform.position;
        ParticleGO.Play();

        DecalPool[DecalPool_ID].transform.parent = null; //ЧТОБЫ сбросить масштаб
        DecalPool[DecalPool_ID].transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
        // worldPositionStays keeps the 0.35 world scale while the decal follows the hit object.
        DecalPool[DecalPool_ID].transform.SetParent(GO.transform, true);
        DecalPool[DecalPool_ID].transform.position = gameObject.transform.position;
        RotatCash = DecalPool[DecalPool_ID].transform.eulerAngles;
        // The same random offset, between 10 and 240 degrees, is added to all three axes.
        RandRot = Random.Range(10f, 240f);
        RotatCash.x = RotatCash.x + RandRot;
        RotatCash.y = RotatCash.y + RandRot;
        RotatCash.z = RotatCash.z + RandRot;
        DecalPool[DecalPool_ID].transform.eulerAngles= RotatCash;
        DecalPool[DecalPool_ID].SetActive(true);
        // Each decal lives 10 s. With a pool of 5, the sixth hit reuses slot 0.
        DecalPool_Time[DecalPool_ID] = 10f;
        DecalPool_ID++;
        if (DecalPool_ID >= DecalPool_Number) DecalPool_ID = 0;
        GO_Off();

        Player_Controller.Gun_Controller.Spawn_SnowBall(gameObject.transform.position);

       // The point passed to the heart robot is 2 units above the hit.
       if(Player_Controller.CutSceneController && Player_Controller.CutSceneController.RobotForHeart) Player_Controller.CutSceneController.RobotForHeart.GetComponent<Buratino_Controller>().CheckHeartSnowBall(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+2, gameObject.transform.position.z));
        
        
    }

    /// <summary>
    /// Hides the ball and freezes its body. GO_On restores only the renderer and collider, so the
    /// body stays kinematic.
    /// </summary>
    public void GO_Off()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<SphereCollider>().enabled = false;
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }
    public void GO_On()
    {
        gameObject.GetComponent<MeshRenderer>().enabled = true;
        gameObject.GetComponent<SphereCollider>().enabled = true;
    }
    void Update()
    {
        for (int i = 0; i < DecalPool_Time.Length; i++)
        {
            if (DecalPool[i].activeSelf)
            {
                if (DecalPool_Time[i] >= 0.01)
                {
                    DecalPool_Time[i] -= Time.deltaTime;
                    // Each frame the scale is multiplied by 0.998 plus the timer times 0.0001:
                    // about 0.999 at 10 s and 0.998 near the end. The decal shrinks steadily until
                    // its timer drops to 0.01 or below.
                    DecalPool[i].transform.localScale = DecalPool[i].transform.localScale * ((DecalPool_Time[i] * 0.0001f) + 0.998f);
                }
                if (DecalPool_Time[i] <= 0.01)
                {
                    DecalPool[i].SetActive(false);
                }
            }
        }
    }
}
