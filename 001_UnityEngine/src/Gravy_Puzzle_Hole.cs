/*
 * Trigger on one board hole that recognises a sphere by GameObject name and hands it this hole's
 * HoleTarget to pull it in. It then restarts the puzzle for a plain or other-colour hole, or marks
 * that colour done and checks for a win.
 */
using UnityEngine;

public class Gravy_Puzzle_Hole : MonoBehaviour
{
    public Gravi_Puzzle GraviPuzzle;
    public bool HoleSimple,HoleRed,HoleBlue;
    public Transform HoleTarget;


    public void RestartFunc(){
        // Skips the call while a restart is already running, for example when the second sphere
        // drops in during a reset.
        if(!GraviPuzzle.RestartState){
            
            GraviPuzzle.Restart();
        }
    }

    private void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.name == "Sphere Blue"){
            GraviPuzzle.HoleTarget_Blue = HoleTarget;
            GraviPuzzle.BlueSphereLerp();
            if(HoleSimple) RestartFunc();
            if(HoleRed) RestartFunc();
            if(HoleBlue) {
                GraviPuzzle.BlueDone = true;
                GraviPuzzle.CheckWin();
            }
        }
        if(other.gameObject.name == "Sphere Red"){
            GraviPuzzle.HoleTarget_Red = HoleTarget;
            GraviPuzzle.RedSphereLerp();
            if(HoleSimple) RestartFunc();
            if(HoleBlue) RestartFunc();
            if(HoleRed) {
                GraviPuzzle.RedDone = true;
                GraviPuzzle.CheckWin();
            }
        }

    }
}
