/*
 * Runs a tic-tac-toe round against a simple computer opponent on a 3×3 grid of sprites. Update
 * reads stick, pad button and keyboard input only while it is the player's turn. That input moves
 * a cursor over the nine cells and calls TryPlace, which writes an X and schedules ComputerMove
 * half a second later. MakeMove is the one place that writes a symbol to both the board array and
 * its sprite. It ends the round on a win or a full board, shows the result through WinIcon and
 * starts a two-second RestartGame. Scores persist across rounds and are copied into TakeItem by
 * Score_Set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Krestik_Nolik_New : MonoBehaviour
{
    public TakeItem Take_Item;
    public CutScene_Controller CutScene_ContComp;
    public Key_Manager KeyManager;
    /// <summary>
    /// Gates placement: it stays false for 0.1 s after each enable and is cleared on disable, so a
    /// button release left over from before activation does not place a mark.
    /// </summary>
    public bool CanPressUse_Start;
    //Конфиг.  _____________________________________________________________________
    private bool UseButtonUpState = false; // отслеживаем, была ли отпущена кнопка 
    /// <summary>
    /// Per-direction latches: a held stick moves the cursor only once, and must fall back under the
    /// 0.4 threshold before that direction moves again.
    /// </summary>
    private bool UpBut = false;
    private bool DownBut = false;
    private bool RightBut = false;
    private bool LeftBut = false;
    //_________________________________
    [Header("New_Input  ________________________________________________________")]
    private New_Input controlsNew;


    public SpriteRenderer[] cellRenderers;   // 9 ячеек поля
    public Sprite xSprite;                   // спрайт X
    public Sprite oSprite;                   // спрайт O
    public Sprite emptySprite;               // пустая ячейка
    public Transform cursor;                 // префаб курсора (стрелка-спрайт)

    /// <summary>
    /// Cells are numbered row by row (index = row * 3 + column) and hold "X", "O" or empty. Entries
    /// start null and ResetGame, run from OnEnable, sets them to ""; every check uses
    /// IsNullOrEmpty, so both count as free.
    /// </summary>
    private string[] board = new string[9];  // состояние поля
    /// <summary>
    /// False from the player's mark until the computer has moved; Update ignores all input while it
    /// is false.
    /// </summary>
    private bool playerTurn = true;          // сейчас ход игрока
    private int cursorIndex = 0;             // позиция курсора 0–8

    private bool gameOver = false;


    public Sprite[] SpriteWin;
    public SpriteRenderer Win;
    public GameObject Nichya;
    /// <summary>
    /// Handle of the pending delayed restart, kept so ResetRestartCorutine can stop it.
    /// </summary>
    private Coroutine restartCoroutine;

    /// <summary>
    /// ResetGame never touches the scores, so totals carry over between rounds.
    /// </summary>
    public int ScorePlayer;
    public int ScoreComputer;
    public TextMesh ScorePlayer_Text;
    public TextMesh ScoreComputer_Text;

    public Transform SoundTR;
    public AudioSource SoundBip;
    public AudioClip SoundBip_Clip_Act;
    public AudioClip SoundBip_Clip_Mov;
    public AudioSource SoundStart;
    public AudioClip SoundStart_Clip;
    public AudioClip SoundRestart_Clip;
    public AudioClip SoundWin_Clip;
    public AudioClip SoundFail_Clip;
    public AudioClip SoundNichya_Clip;

    /// <summary>
    /// Each activation starts a fresh board with the cursor on cell 0, stops any restart left
    /// pending and plays the start sound; scores are kept.
    /// </summary>
    private void OnEnable()
    {
        ResetGame();
        UpdateCursorPosition();

        ResetRestartCorutine();

        SoundStart.clip = SoundStart_Clip;
        SoundStart.Play();

        StartCoroutine(CanPressUse_Start_On());
    }

    private void OnDisable()
    {
        CanPressUse_Start = false;
    }

    /// <summary>
    /// controlsNew is fetched here, after the first OnEnable, and stays null without an
    /// InputManager; Update checks it before each use.
    /// </summary>
    void Start()
    {
        if (InputManager.Instance != null)
        {
            controlsNew = InputManager.Instance.controlsNew;
        }
    }



    private IEnumerator CanPressUse_Start_On()
    {
        yield return new WaitForSeconds(0.1f);
        CanPressUse_Start = true;
    }

    void Update()
    {
        // Blocks input during the computer's 0.5 s delay and during the 2 s pause before a
        // restart.
        if (gameOver || !playerTurn) return;

        // Чтение стика
        Vector2 leftStick = Vector2.zero;
        if (KeyManager.New_Input_Mode)
        {
            if (controlsNew != null)
            {
                leftStick = controlsNew.Menu_System.MenuSelect.ReadValue<Vector2>();
            }
        }

        //Вверх  -y
        if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) >= 0.4f || KeyManager.New_Input_Mode && leftStick.y >= 0.4f)
        {
            // && binds tighter than ||, so each direction test reads as (old input mode and pad
            // axis past 0.4) or (new input mode and stick past 0.4). Up is -3 because a row holds
            // three cells.
            if (!UpBut) MoveCursor(-3);
            UpBut = true;
        }
        else { UpBut = false; }

        //Вниз  +y
        if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LY, PlayerIndex.One) <= -0.4f || KeyManager.New_Input_Mode && leftStick.y <= -0.4f)
        {
            if (!DownBut) MoveCursor(3);
            DownBut = true;
        }
        else { DownBut = false; }

        //Вправо  +x
        if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) >= 0.4f || KeyManager.New_Input_Mode && leftStick.x >= 0.4f)
        {
            if (!RightBut) MoveCursor(1);
            RightBut = true;
        }
        else { RightBut = false; }


        //Влево  -x
        if (!KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.One) <= -0.4f || KeyManager.New_Input_Mode && leftStick.x <= -0.4f)
        {
            if (!LeftBut) MoveCursor(-1);
            LeftBut = true;
        }
        else { LeftBut = false; }




        // The keyboard confirm acts on key release, as the pad button does below.
        if (Input.GetKeyUp(KeyManager.EnterKey) && CanPressUse_Start)
        {
            TryPlace();
        }

        // Проверяем состояние кнопки
        if (!KeyManager.New_Input_Mode && GamePad_Manager.GetButton(KeyManager.GP_UseButton, PlayerIndex.One) == false ||
            KeyManager.New_Input_Mode && controlsNew != null && controlsNew.PlayerActions.PlayerUse.IsPressed() == false)
        {
            // Если кнопка не нажата, считаем, что она отпущена
            if (!UseButtonUpState && CanPressUse_Start)
            {
                // Fires on the first unpressed frame after a pressed one. UseButtonUpState starts
                // false, but idle frames during the 0.1 s CanPressUse_Start delay set it true
                // first, so enabling alone places nothing.
                TryPlace();
            }
            UseButtonUpState = true;
        }
        else
        {
            // Если кнопка нажата, сбрасываем флаг
            UseButtonUpState = false;
        }




        // Key-down events give exactly one cell per press, so these moves need no latch flags.
        if (Input.GetKeyDown(KeyManager.ForwMovKey)) MoveCursor(-3);
        if (Input.GetKeyDown(KeyManager.BackMovKey)) MoveCursor(3);
        if (Input.GetKeyDown(KeyManager.RightMovKey)) MoveCursor(1);
        if (Input.GetKeyDown(KeyManager.LeftMovKey)) MoveCursor(-1);

    }

    void MoveCursor(int delta)
    {
        // Only the 0–8 range is checked. -3 from the top row and +3 from the bottom row are
        // ignored, while ±1 crosses row ends: +1 from cell 2 lands on cell 3.
        int target = cursorIndex + delta;

        if (target < 0 || target >= 9) return;
        cursorIndex = target;
        UpdateCursorPosition();
        SoundBipPlay(1.1f, 0.4f, 1);
    }

    void UpdateCursorPosition()
    {
        cursor.position = cellRenderers[cursorIndex].transform.position;
    }




    public bool Check_MenuPause()
    {
        // True only when the key manager and menu exist, the menu is closed, the game is not
        // paused, a player controller exists and its inventory is closed.
        return KeyManager && KeyManager.Menu_Script
           && !KeyManager.Menu_Script.Menu_On && !KeyManager.Menu_Script.PauseAct && KeyManager.Menu_Script.Player_Controller && !KeyManager.Menu_Script.Player_Controller.InventarController.InventarOn;
    }

    void TryPlace()
    {
        if (!Check_MenuPause()) return;
        // An occupied cell is ignored, with no sound and no turn change.
        if (!string.IsNullOrEmpty(board[cursorIndex])) return;

        MakeMove(cursorIndex, "X");
        playerTurn = false;

        // Invoke finds ComputerMove by its name string. If the X ended the round, no computer move
        // is queued and playerTurn stays false until ResetGame.
        if (!gameOver)
            Invoke("ComputerMove", 0.5f);


        //Bip
        SoundBipPlay(1.1f, 1f, 0);
    }

    /// <summary>
    /// Win is checked before draw, so a winning ninth mark counts as a win. Either outcome sets
    /// gameOver and starts the restart coroutine.
    /// </summary>
    void MakeMove(int index, string symbol)
    {
        board[index] = symbol;
        cellRenderers[index].sprite = (symbol == "X") ? xSprite : oSprite;

        if (CheckWin(symbol))
        {
            Debug.Log(symbol + " wins!");
            gameOver = true;
            if (symbol == "X") { WinIcon(0); }
            if (symbol == "O") { WinIcon(1); }
            restartCoroutine = StartCoroutine(RestartGame());
        }
        else if (IsDraw())
        {
            Debug.Log("Draw!");
            gameOver = true;
            WinIcon(2);
            restartCoroutine = StartCoroutine(RestartGame());
        }
    }

    /// <summary>
    /// Picks by priority: a cell that completes three O's, else a cell that would complete three
    /// X's, else a random free cell. Candidates are tested by writing them into board and calling
    /// CheckWin, so each trial is undone before the next one.
    /// </summary>
    void ComputerMove()
    {
        SoundBipPlay(0.9f, 1f, 0);

        // Находим все свободные клетки
        List<int> emptyCells = new List<int>();

        for (int i = 0; i < board.Length; i++)
        {
            if (string.IsNullOrEmpty(board[i])) emptyCells.Add(i);
        }

        if (emptyCells.Count == 0) return;

        // 1) Компьютер ищет победный ход
        foreach (int index in emptyCells)
        {
            board[index] = "O";
            if (CheckWin("O"))
            {
                // board[index] already holds "O", so MakeMove only changes the sprite and checks
                // the end of the round.
                MakeMove(index, "O");
                playerTurn = true;
                return;
            }
            board[index] = "";
        }

        // 2) Компьютер блокирует игрока
        foreach (int index in emptyCells)
        {
            board[index] = "X";
            if (CheckWin("X"))
            {
                board[index] = "";
                MakeMove(index, "O");
                playerTurn = true;
                return;
            }
            board[index] = "";
        }

        // 3) Если победы и угроз нет — выбираем случайную клетку
        int randomIndex = emptyCells[Random.Range(0, emptyCells.Count)];
        // The integer Random.Range excludes its upper bound, so the pick always lies inside
        // emptyCells.
        MakeMove(randomIndex, "O");
        playerTurn = true;
    }


    bool CheckWin(string symbol)
    {
        // The eight lines are three rows, three columns and two diagonals, given as row-major cell
        // indices.
        int[,] wins = new int[,]
        {
        {0,1,2}, {3,4,5}, {6,7,8},
        {0,3,6}, {1,4,7}, {2,5,8},
        {0,4,8}, {2,4,6}
        };

        for (int i = 0; i < wins.GetLength(0); i++)
        {
            if (board[wins[i, 0]] == symbol &&
                board[wins[i, 1]] == symbol &&
                board[wins[i, 2]] == symbol)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Called only after CheckWin failed, so a full board here means nobody has three in a row.
    /// </summary>
    bool IsDraw()
    {
        foreach (string c in board)
            if (string.IsNullOrEmpty(c)) return false;

        return true;
    }

    /// <summary>
    /// Clears only the round; scores and the pending-restart handle are left as they are.
    /// </summary>
    public void ResetGame()
    {
        for (int i = 0; i < board.Length; i++)
        {
            board[i] = "";
            cellRenderers[i].sprite = emptySprite;
        }

        cursorIndex = 0;
        playerTurn = true;
        gameOver = false;
        UpdateCursorPosition();

        Win.gameObject.SetActive(false);
        Nichya.SetActive(false);
    }


    /// <summary>
    /// _Var 0 is a player win, 1 a computer win and 2 a draw. The achievement fires only on the
    /// step from 4 to 5, because the check is equality.
    /// </summary>
    public void WinIcon(int _Var)
    {
        if (_Var == 0)
        {
            Win.gameObject.SetActive(true);
            Win.sprite = SpriteWin[0];
            ScorePlayer += 1;

            SoundStart.clip = SoundWin_Clip;
            SoundStart.Play();

            if (ScorePlayer == 5)
            {
                CutScene_ContComp.Ach_Activation(26, 0);
            }
        }

        if (_Var == 1)
        {
            Win.gameObject.SetActive(true);
            Win.sprite = SpriteWin[1];
            ScoreComputer += 1;

            SoundStart.clip = SoundFail_Clip;
            SoundStart.Play();
        }

        if (_Var == 2)
        {
            Win.gameObject.SetActive(false);

            Nichya.SetActive(true);
            SoundStart.clip = SoundNichya_Clip;
            SoundStart.Play();
        }

        Score_Set();
    }



    /// <summary>
    /// The 2 s wait leaves the result icon and sound visible; ResetGame then restores playerTurn
    /// and gameOver.
    /// </summary>
    IEnumerator RestartGame()
    {
        yield return new WaitForSeconds(2f);
        SoundStart.clip = SoundRestart_Clip;
        SoundStart.Play();
        ResetGame();
        UpdateCursorPosition();
    }

    public void ResetRestartCorutine()
    {
        // Does nothing when no restart is recorded.
        if (restartCoroutine != null)
        {
            StopCoroutine(restartCoroutine);
            restartCoroutine = null;
        }
    }


    public void Score_Set()
    {
        ScorePlayer_Text.text = $"{ScorePlayer}";
        ScoreComputer_Text.text = $"{ScoreComputer}";

        // Keeps TakeItem's copies in step with the displayed totals.
        Take_Item.KrestNul_Score_Player = ScorePlayer;
        Take_Item.KrestNul_Score_Computer = ScoreComputer;
    }

    /// <summary>
    /// Does not zero the scores; it only pushes the current totals to the texts and TakeItem.
    /// </summary>
    public void ResetAll()
    {
        Score_Set();
    }

    public void SoundTransform(Vector3 _trans)
    {
        SoundTR.position = _trans;
    }


    /// <summary>
    /// _ID 0 loads the action clip and 1 the movement clip; any other value replays the clip
    /// already loaded. Player placement uses pitch 1.1 and the computer's move 0.9, so the two
    /// sound different.
    /// </summary>
    public void SoundBipPlay(float _pitch, float _vol, int _ID)//0 _Act 1 _Mov
    {
        if (_ID == 0)
        {
            SoundBip.clip = SoundBip_Clip_Act;
        }

        if (_ID == 1)
        {
            SoundBip.clip = SoundBip_Clip_Mov;
        }

        SoundBip.volume = _vol;
        SoundBip.pitch = _pitch;
        SoundBip.Play();
    }


}
