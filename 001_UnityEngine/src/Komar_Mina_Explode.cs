/*
 * Handles a mine that explodes on collision while CanExplode is set. ExplodeAct damages the player
 * through ExplodeScript unless a cutscene is running or the player is dead, hides and stops the
 * mine, and leaves a trail effect, plus a splash for a river-water hit. Start creates the splash
 * once, hidden, for reuse.
 */
using UnityEngine;

public class Komar_Mina_Explode : MonoBehaviour
{
    public PlayerController Player_Controller;
    public bool CanExplode;
    public Explode_Script ExplodeScript;
    public GameObject ExplodeTrail;
    public GameObject WaterExplode;
    public GameObject WaterExplode_Inst;

    private void OnEnable()
    {
        // Re-enabling shows the mesh again after ExplodeAct has hidden it.
        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (!WaterExplode_Inst)
        {
            WaterExplode_Inst = Instantiate(WaterExplode, gameObject.transform.position, Quaternion.identity) as GameObject;
            WaterExplode_Inst.SetActive(false);
        }
    }

    public void KamikadzeExplode()
    {
        ExplodeAct(0);
    }

    public void ExplodeAct(int _ID)
    {
        ExplodeScript.DamageForPlayer = 0.8f;
        if (!Player_Controller.Menu_Script.CutSceneOn)
            if (!Player_Controller.DamageController.Dead)
            {
                ExplodeScript.Explode();
            }
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.GetComponent<Rigidbody>().Sleep();
        // Cleared so later collisions cannot trigger a second explosion.
        CanExplode = false;

        // Detached so the trail stays at the blast point.
        ExplodeTrail.transform.parent = null;
        ExplodeTrail.SetActive(true);
        ExplodeTrail.transform.position = gameObject.transform.position;
        ExplodeTrail.transform.eulerAngles = new Vector3(90, 0, 0);
        ExplodeTrail.transform.localScale = new Vector3(8, 8, 8);
        // An ID of 1 marks a river-water hit and adds the splash.
        if (_ID == 1)
        {
            WaterExplode_Inst.SetActive(true);
            WaterExplode_Inst.transform.position = gameObject.transform.position;
            WaterExplode_Inst.transform.eulerAngles = new Vector3(0, 0, 0);
            WaterExplode_Inst.GetComponent<ParticleSystem>().Play();
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        if (CanExplode)
        {
            if (other.collider.CompareTag("RiverWater"))
            {
                ExplodeAct(1);
            }
            else
            {
                ExplodeAct(0);
            }
        }
    }

}
