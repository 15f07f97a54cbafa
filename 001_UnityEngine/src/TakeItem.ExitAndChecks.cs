using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Playables;

public partial class TakeItem : MonoBehaviour
{
    /// <summary>
    /// Runs the puzzle raycast and then the detail selection, but only while the RaycastTR object
    /// is active; otherwise the call does nothing.
    /// </summary>
    public void DetailPuzzle_Func()
    {
        if (RaycastTR.gameObject.activeSelf)
        {
            PuzzleRaycast();

            Puzzle_Select_Detail();
        }
    }
    /// <summary>
    /// Builds up the Exit value over time and, once it reaches 1, closes every interaction mode
    /// whose flags are set. At 1.2 per second, Exit needs about 0.83 s of frames that meet the
    /// conditions. Nothing builds up while the player is dead or the inventory is open.
    /// </summary>
    public void Exit_Func()
    {
        if (!Do_Controller.Player_Controller.DamageController.Dead && !Do_Controller.Player_Controller.InventarController.InventarOn)
        {
            // Outside book mode, time counts only while E_Button_Block is shown.
            if (!Book && Do_Controller.Player_Controller.E_Button_Block.activeSelf)
            {
                Exit += Time.deltaTime * 1.2f;
            }

            if (Book)
            {
                // In book mode, time counts when the book screen is open and ItemsAll[7] is set,
                // or whenever ItemsAll[7] is unset. The two cases exclude each other, so Exit
                // grows at most once per frame.
                if (Do_Controller.Player_Controller.InventarController.BookScreenGO.activeSelf && Do_Controller.Player_Controller.InventarController.ItemsAll[7])
                {
                    Exit += Time.deltaTime * 1.2f;
                }
                if (!Do_Controller.Player_Controller.InventarController.ItemsAll[7])
                {
                    Exit += Time.deltaTime * 1.2f;
                }
            }

            // Several flags can be set at once, and each matching close routine is called in this
            // frame. Those started as coroutines may finish in later frames.
            if (Exit >= 1)
            {
                if (Book)
                {
                    BookOFF();
                }
                if (Photo)
                {
                    PhotoOFF();
                }
                if (Game35MM)
                {
                    Game35MMOFF();
                }
                if (Terminal)
                {
                    TerminalOFF();
                }

                if (MetallBox_Puzzle && MetallBox_Puzzle_State)
                {
                    MetallBox_PuzzleOFF();
                }
                if (Dorveno_EWM)
                {
                    Dorveno_EWM_Off_Func();
                }
                if (Puzzle_Sborka)
                {
                    Puzzle_Sborka_Off_Func();
                }
                if (LebedkaPuzzle)
                {
                    LebedkaOff();
                }

                if (Velobike_Rul && Velobike_Rul_On)
                {
                    Velobike_Rul_Off();
                }
                if (Mina_Lipuchka && Mina_Lipuchka_On)
                {
                    Mina_Lipuchka_Off();
                }
                if (Plotina_Ventil && Plotina_Ventil_On)
                {
                    Plotina_Ventil_Off(0);
                }
                if (GraviPuzzle && GraviPuzzle_State)
                {
                    StartCoroutine(GraviPuzzle_Off());
                }
                if (Car_Toy_State)
                {
                    StartCoroutine(Car_Toy_Off());
                }
                if (Safe_State)
                {
                    StartCoroutine(Safe_OFF());
                }
                if (SlotmashineState)
                {
                    StartCoroutine(Slotmashine_OFF());
                }
                if (Door_Glazok_State)
                {
                    StartCoroutine(Door_Glazok_Off());
                }

                if (Biblioteka_Puzzle_State)
                {
                    StartCoroutine(Biblioteka_Puzzle_Off(0));
                }

                if (Kachalka_State)
                {
                    StartCoroutine(Kachalka_Off());
                }

                if (EWM_Translator_State)
                {
                    StartCoroutine(EWM_Translator_Off());
                }
                if (Obogrevatel && Obogrevatel_State)
                {
                    StartCoroutine(Obogrevatel_Off());
                }
                // The RAN terminal closes only while the RAN_Terminal component on ActionGO[0]
                // reports CanControl.
                if (RAN_Terminal_State && ActionGO[0].gameObject.GetComponent<RAN_Terminal>().CanControl)
                {
                    StartCoroutine(RAN_Terminal_Off());
                }
            }
        }
    }

    public bool Check_Simple_Free()
    {
        // True when either the player is free or a simple prop is in use.
        return(Player_Free || Simple_Prop);
    }

    public bool Check_InventBusy()
    {
        // A simple prop lets this pass even while the inventory is open.
        return(!InventarController.InventarOn || Simple_Prop);
    }
    public bool Check_PlayerBusy()
    {
        // The player counts as available when not busy, or when busy but in medic state with a
        // simple prop.
        return (!InventarController.PlayerBusy || (InventarController.MedicState && Simple_Prop));
    }
    

    public bool Check_MenuPause()
    {
        // True only when the menu is closed and PauseShoot is off.
        return (!Player_Controller.Menu_Script.Menu_On && !Player_Controller.Menu_Script.PauseShoot);
    }
}
