/*
 * When an object named PlayerPrefab enters, this zone asks the linked NPC to begin the phase named
 * by To_Phasa (2, 3 or 4). It then disables its BoxCollider so it fires only once.
 */
using UnityEngine;

public class NPC_Anim_Trigger : MonoBehaviour
{
    public NPC_Anim_Programm NPC_Anim_Prog;
    public int To_Phasa = 1;

    void Start()
    {
        
    }

    public void Act()
    {
        if (To_Phasa == 2)
        {
            NPC_Anim_Prog.To_Phasa_2();
        }
        if (To_Phasa == 3)
        {
            NPC_Anim_Prog.To_Phasa_3();
        }
        if (To_Phasa == 4)
        {
            NPC_Anim_Prog.To_Phasa_4();
        }
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "PlayerPrefab")
        {
            Act();
        }
    }

    
}
