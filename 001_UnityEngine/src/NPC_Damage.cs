/*
 * Applies one hit to whichever of the Buratino or spider controllers is assigned, packing the
 * damage into a Vector3. The vector's x is Damage_Level times Damage_Level_FromGun, y is Category
 * and z stays 0. For Buratino, it also sets body and head reaction values, unfreezes a frozen
 * controller, and passes the gun damage to the balloons. Targets whose DeadState is 1 get no
 * damage call.
 */
using UnityEngine;

public class NPC_Damage : MonoBehaviour
{
    public   Buratino_Controller BuratinoController;
    public Spider_Enemy  SpiderEnemy; 
    

    [Header("  ___________________________________________")]
    public float Damage_Level;
    public float Damage_Level_FromGun;
    
    public int   Category;
    public float AttackVector;
    Vector3 CategoryGroup; 
    public bool Ballon1_Crush;
    public bool Ballon2_Crush;

    void Start()
    {
        
    }


    
    
    public void Damage_Func()
    {
        // For example, 2 × 1.5 gives x = 3. A zero in either factor sends zero damage.
        CategoryGroup.x = Damage_Level * Damage_Level_FromGun;
        CategoryGroup.y = Category;

        if (BuratinoController) 
        {
            // Body reaction defaults to 0.5 and becomes 1 from an AttackVector of 1.4 up: 1.3
            // gives 0.5 and 1.4 gives 1. The head reaction is AttackVector as-is.
            BuratinoController.Dam_Body_Vector = 0.5f;
            BuratinoController.Dam_Head_Vector = AttackVector;
            {
                if (AttackVector >= 1.4f)
                {
                    BuratinoController.Dam_Body_Vector = 1f;
                }
                
            }

            if (BuratinoController.DeadState != 1)
            {
                if (BuratinoController.FreezeMode)
                {
                    // The controller is re-enabled before the unfreeze call and the damage call.
                    BuratinoController.enabled = true;
                    BuratinoController.UnFreezeStart_Function();
                }
                
                BuratinoController.DamageFunc(CategoryGroup);
            
                if (Ballon1_Crush)
                {
                    BuratinoController.Ballon1_Damage(Damage_Level_FromGun);
                }
            
                if (Ballon2_Crush)
                {
                    BuratinoController.Ballon2_Damage(Damage_Level_FromGun);
                }
            }
        } 

        
            if (SpiderEnemy)
            {if ( SpiderEnemy.DeadState != 1)    SpiderEnemy.DamageFunc(CategoryGroup); }


            
            
    }

   
}
