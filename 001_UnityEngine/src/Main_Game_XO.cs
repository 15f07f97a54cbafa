using System.Collections;
using UnityEngine;

/// <summary>
/// Noughts and crosses against the computer, on the object tagged Player. The board is nine
/// ImgChange cells (Status 0 empty, 1 cross, 2 nought), row by row, that the player clicks.
/// GameMode 1: the player picks a side by clicking a cross or a nought (ImgChange sets Player and
/// Comp). GameMode 2: the round runs; crosses go first; the player's click marks an empty cell and
/// clears CanStep, then the computer answers and gives the move back. A full line or a full board
/// ends the round (GameMode 3), and after a pause the board clears for a new choice of side.
/// </summary>
public class Main_Game_XO : MonoBehaviour
{
    public ImgChange[] Cells = new ImgChange[9];

    public int GameMode = 1;
    public int Player;
    public int Comp;
    public bool CanStep;

    private static readonly int[,] Lines =
    {
        { 0, 1, 2 }, { 3, 4, 5 }, { 6, 7, 8 },
        { 0, 3, 6 }, { 1, 4, 7 }, { 2, 5, 8 },
        { 0, 4, 8 }, { 2, 4, 6 }
    };

    private bool CompThinking;

    void Update()
    {
        if (GameMode == 1 && Player != 0)
        {
            StartRound();
        }

        // CanStep is cleared by the player's move, or at the start when the computer plays crosses.
        if (GameMode == 2 && !CanStep && !CompThinking)
        {
            if (!RoundOver())
            {
                StartCoroutine(CompStep());
            }
        }
    }

    void StartRound()
    {
        ClearBoard();
        GameMode = 2;
        CanStep = Player == 1;
    }

    IEnumerator CompStep()
    {
        CompThinking = true;
        yield return new WaitForSeconds(0.5f);
        int cell = ChooseCell();
        if (cell >= 0)
        {
            Cells[cell].Status = Comp;
        }
        CompThinking = false;
        if (!RoundOver())
        {
            CanStep = true;
        }
    }

    // Wins if it can, else blocks the player's line, else takes the centre, else any free cell.
    int ChooseCell()
    {
        int cell = FindLineEnd(Comp);
        if (cell < 0) { cell = FindLineEnd(Player); }
        if (cell < 0 && Cells[4].Status == 0) { cell = 4; }
        if (cell < 0)
        {
            int free = 0;
            for (int i = 0; i < Cells.Length; i++)
            {
                if (Cells[i].Status == 0) { free++; }
            }
            if (free > 0)
            {
                int pick = Random.Range(0, free);
                for (int i = 0; i < Cells.Length; i++)
                {
                    if (Cells[i].Status == 0)
                    {
                        if (pick == 0) { cell = i; break; }
                        pick--;
                    }
                }
            }
        }
        return cell;
    }

    // The empty cell that completes a line of two marks of this side, or -1.
    int FindLineEnd(int mark)
    {
        for (int l = 0; l < Lines.GetLength(0); l++)
        {
            int count = 0;
            int empty = -1;
            for (int k = 0; k < 3; k++)
            {
                int status = Cells[Lines[l, k]].Status;
                if (status == mark) { count++; }
                if (status == 0) { empty = Lines[l, k]; }
            }
            if (count == 2 && empty >= 0)
            {
                return empty;
            }
        }
        return -1;
    }

    // The side that holds a full line, or 0.
    int LineOwner()
    {
        for (int l = 0; l < Lines.GetLength(0); l++)
        {
            int first = Cells[Lines[l, 0]].Status;
            if (first != 0 && Cells[Lines[l, 1]].Status == first && Cells[Lines[l, 2]].Status == first)
            {
                return first;
            }
        }
        return 0;
    }

    bool RoundOver()
    {
        bool full = true;
        for (int i = 0; i < Cells.Length; i++)
        {
            if (Cells[i].Status == 0) { full = false; }
        }
        int winner = LineOwner();
        if (winner == 0 && !full)
        {
            return false;
        }
        GameMode = 3;
        CanStep = false;
        if (winner == Player) { Debug.Log("XO - player wins"); }
        else if (winner == Comp) { Debug.Log("XO - computer wins"); }
        else { Debug.Log("XO - draw"); }
        StartCoroutine(NewRound());
        return true;
    }

    IEnumerator NewRound()
    {
        yield return new WaitForSeconds(2f);
        ClearBoard();
        Player = 0;
        Comp = 0;
        GameMode = 1;
    }

    void ClearBoard()
    {
        for (int i = 0; i < Cells.Length; i++)
        {
            Cells[i].Status = 0;
        }
    }
}
