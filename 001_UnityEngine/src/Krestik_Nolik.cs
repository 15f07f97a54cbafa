/*
 * Runs a noughts-and-crosses round between the player and a computer opponent on a 3x3 grid of
 * integers in Pole_List_Vert (0 empty, 1 player, 2 computer), with matching cell transforms in
 * Pole_List_Vert_TR built by CreateGame. Update moves a cursor (Id_Vert, Id_Hor) and calls Use,
 * which places the player's mark, checks for a win or draw, and starts ActTimer; its delays end in
 * AI_Act choosing and placing the computer's mark. The cursor indices are shared: AI_Act
 * overwrites them with its chosen cell, and ActTimer_AI puts them back afterwards. A win or a full
 * board starts Reset, which waits, clears marks and board through Reset_Fast, flips who starts,
 * and lets the computer open when it is its turn. Pause, Win and CanAct block input while these
 * timed steps run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Krestik_Nolik : MonoBehaviour
{
    /// <summary>
    /// Receives the achievement call when the player's score reaches 10.
    /// </summary>
    public CutScene_Controller CutScene_ContComp;

    /// <summary>
    /// True while the new-gamepad A button is up. A change from false (held) to true calls Use
    /// once, so the action fires on release.
    /// </summary>
    private bool UseButtonUpState;
    /// <summary>
    /// Supplies axis names, button names and key codes; its NewGamepadInput flag chooses which
    /// input branch Update reads.
    /// </summary>
    public Key_Manager KeyManager;

    public string TextNichya;
    /// <summary>
    /// Its active state also tells ActTimer that a draw is pending, so the computer does not move
    /// on a full board.
    /// </summary>
    public TextMesh TextNichyaGO;
    public Transform RamkaParent;
    /// <summary>
    /// Template cloned for every cell frame and every placed mark; each clone copies its scale and
    /// rotation.
    /// </summary>
    public GameObject Ramka;
    /// <summary>
    /// Holds only the most recent clone; each Instantiate overwrites it.
    /// </summary>
    private GameObject RamkaCash;
    /// <summary>
    /// Element 0 is shown on the player's turn and element 1 on the computer's; both are hidden
    /// during checks and resets.
    /// </summary>
    public GameObject[] ManRobot;

    /// <summary>
    /// Local cell positions in row-major order. CreateGame fills rows of Pole_List_Vert_TR.Length
    /// cells, so 9 entries fill a 3x3 grid.
    /// </summary>
    public Vector3[] Ramka_List;
    [System.Serializable]
    public class PoleList
    {
        public int[] Pole_List_Hor;
    }
    [System.Serializable]
    public class PoleList_TR
    {
        public Transform[] Pole_List_Hor_TR;
    }
    /// <summary>
    /// Board state: the first index is the row (changed by Up/Down), the second the column
    /// (Left/Right). Several checks index 0..2 directly and the loops use the row count for both
    /// dimensions, so the grid must be square, 3 by 3.
    /// </summary>
    public PoleList[] Pole_List_Vert;
    /// <summary>
    /// Cell frame transforms filled by CreateGame; mark placement, the glow and the win line all
    /// read positions from here.
    /// </summary>
    public PoleList_TR[] Pole_List_Vert_TR;

    /// <summary>
    /// Each flag records whether its axis was past the 0.4 threshold on the previous frame, so
    /// holding a direction moves the cursor once rather than every frame.
    /// </summary>
    private bool UpBut;
    private bool DownBut;
    private bool RightBut;
    private bool LeftBut;
    public Transform Glow;
    /// <summary>
    /// Cursor row and column. During a computer move they briefly hold the computer's chosen cell
    /// until ActTimer_AI restores them.
    /// </summary>
    public int Id_Vert;
    public int Id_Hor;
    /// <summary>
    /// Flipped by every Reset_Fast, including the one in OnEnable. When Reset leaves it false, the
    /// computer opens the new round.
    /// </summary>
    public bool Act_Player = true;

    /// <summary>
    /// Blocks Use for 0.3 seconds after enabling and after each reset, through CanPressUse_Corut.
    /// </summary>
    public bool CanPressUse_Start;

    /// <summary>
    /// Index 0 is the computer's mark and index 1 the player's.
    /// </summary>
    public Sprite[] Simbol;
    /// <summary>
    /// Set by Check_Win on any completed line and cleared only by Reset_Fast; while set, input, Use
    /// and AI moves stop.
    /// </summary>
    public bool Win;
    public bool WinPlayer;
    public bool WinAI;
    /// <summary>
    /// True during the timed gaps after each move, blocking input.
    /// </summary>
    public bool Pause;
    /// <summary>
    /// Set false by Start and during Reset's waits; CanAct_Corut and Reset set it true again.
    /// </summary>
    public bool CanAct = true;
    public GameObject WinGUI;

    /// <summary>
    /// Parent of all placed marks, so one Destroy in Reset_Fast removes them all. It copies
    /// RamkaParent's local transform so marks line up with the cell frames.
    /// </summary>
    private GameObject DestroyableParent;
        /// <summary>
        /// The player's last cell, where ActTimer_AI returns the cursor after the computer moves.
        /// </summary>
        public int Last_Player_Vert;
        public int Last_Player_Hor;
        /// <summary>
        /// The computer's last cell, used by the fallback in AI_Variants. Reset_Fast does not clear
        /// it, so it carries into the next round.
        /// </summary>
        public int Last_AI_Vert;
        public int Last_AI_Hor;
        /// <summary>
        /// True until the computer places its first mark in a round; makes AI_Act start from a
        /// random cell.
        /// </summary>
        public bool FirstAI;

    /// <summary>
    /// Scores only grow in this class and are never reset here, so they count across rounds.
    /// </summary>
    public int ScorePlayer;
    public int ScoreComputer;
    public TextMesh ScorePlayer_Text;
    public TextMesh ScoreComputer_Text;

    public Sprite[] Sprite_Win; //0 - Player, 1 - Comp

    /// <summary>
    /// True from draw detection until Reset finishes; while set, Check_Win skips the first-row
    /// test.
    /// </summary>
    public bool Reset_Time;

    /// <summary>
    /// Per Check_All_Zanyat, 1 when every cell is 0 and 0 when any mark exists.
    /// </summary>
    public int All_Zanyat;

    /// <summary>
    /// Move counters zeroed by Reset_Fast; this class only increments them.
    /// </summary>
    public int Hod_Player;
    public int Hod_PC;

    /// <summary>
    /// Win line; LineDraw sets its three points and Reset_Fast hides it.
    /// </summary>
    public LineRenderer Line;
    int SoundVoiceID;
    /// <summary>
    /// Index of the previous DoIt clip, used by Talk_DoIt to make an immediate repeat less likely.
    /// </summary>
    int SoundVoiceIDCash;
    int SoundVoiceID2;
    int SoundVoiceID3;
    int SoundVoiceID4;
    public AudioSource SoundVoice;
    public AudioClip[] SoundVoiceClip_DoIt;
    public AudioClip[] SoundVoiceClip_Good;
    public AudioClip[] SoundVoiceClip_BotWin;
    public AudioClip[] SoundVoiceClip_DorvenoWin;
    public AudioSource SoundBip;
    public AudioClip SoundBip_Clip_Act;
    public AudioClip SoundBip_Clip_Mov;
    public Transform SoundTR;

    /// <summary>
    /// Plays the start, restart, win, fail and draw clips; each new clip replaces the one playing.
    /// </summary>
    public AudioSource SoundStart;
    public AudioClip SoundStart_Clip;
    public AudioClip SoundRestart_Clip;
    public AudioClip SoundWin_Clip;
    public AudioClip SoundFail_Clip;
    public AudioClip SoundNichya_Clip;

    /// <summary>
    /// Hides both turn indicators. Checks and resets call this, so an indicator shows only after
    /// ActTimer or ActTimer_AI sets one.
    /// </summary>
    public void ManRobot_Off()
    {
        ManRobot[0].SetActive(false);
        ManRobot[1].SetActive(false);
    }
    /// <summary>
    /// 0 shows the player's indicator, 1 the computer's; any other value changes nothing.
    /// </summary>
    public void ManRobot_Set(int _Var)
    {
        if (_Var == 0)
        {
            ManRobot[0].SetActive(true);
            ManRobot[1].SetActive(false);
        }
        if (_Var == 1)
        {
            ManRobot[0].SetActive(false);
            ManRobot[1].SetActive(true);
        }
    }
    /// <summary>
    /// Picks a random clip; if it matches the previous one it re-rolls once, so a repeat is less
    /// likely but still possible. With 3 clips, the chance of repeating is 1/3 × 1/3 = 1/9.
    /// </summary>
    public void Talk_DoIt()
    {
        SoundVoiceID = Random.Range(0, SoundVoiceClip_DoIt.Length);
        if(SoundVoiceID == SoundVoiceIDCash)
        {
            SoundVoiceID = Random.Range(0, SoundVoiceClip_DoIt.Length);
        }

        SoundVoice.clip = SoundVoiceClip_DoIt[SoundVoiceID];
        SoundVoice.Play();
        SoundVoiceIDCash = SoundVoiceID;
    }
    /// <summary>
    /// Picks uniformly, with no repeat check, as do Talk_BotWin and Talk_DorvenoWin.
    /// </summary>
    public void Talk_Good()
    {
        SoundVoiceID2 = Random.Range(0, SoundVoiceClip_Good.Length);
        SoundVoice.clip = SoundVoiceClip_Good[SoundVoiceID2];
        SoundVoice.Play();
    }
    public void Talk_BotWin()
    {
        SoundVoiceID3 = Random.Range(0, SoundVoiceClip_BotWin.Length);
        SoundVoice.clip = SoundVoiceClip_BotWin[SoundVoiceID3];
        SoundVoice.Play();
    }
    public void Talk_DorvenoWin()
    {
        SoundVoiceID4 = Random.Range(0, SoundVoiceClip_DorvenoWin.Length);
        SoundVoice.clip = SoundVoiceClip_DorvenoWin[SoundVoiceID4];
        SoundVoice.Play();
    }

    /// <summary>
    /// Draws through three cell centres. IDs 0–2 are rows 0–2, 3–5 are columns 0–2, 6 is the
    /// diagonal from (0,0) to (2,2), and 7 runs from (0,2) to (2,0). Any other ID leaves the points
    /// unchanged but still shows the line.
    /// </summary>
    private void LineDraw(int ID)
    {
        Debug.Log("LineDraw - " + ID);
        if(ID == 0)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[0].position);
            Line.SetPosition(1, Pole_List_Vert_TR[0].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[0].Pole_List_Hor_TR[2].position);
        }
        if(ID == 1)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[1].Pole_List_Hor_TR[0].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[1].Pole_List_Hor_TR[2].position);
        }
        if (ID == 2)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[2].Pole_List_Hor_TR[0].position);
            Line.SetPosition(1, Pole_List_Vert_TR[2].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[2].position);
        }
        if (ID == 3)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[0].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[0].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[0].position);
        }
        if (ID == 4)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[1].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[1].position);
        }
        if (ID == 5)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[2].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[2].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[2].position);
        }
        if (ID == 6)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[0].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[2].position);
        }
        if (ID == 7)
        {
            Line.SetPosition(0, Pole_List_Vert_TR[0].Pole_List_Hor_TR[2].position);
            Line.SetPosition(1, Pole_List_Vert_TR[1].Pole_List_Hor_TR[1].position);
            Line.SetPosition(2, Pole_List_Vert_TR[2].Pole_List_Hor_TR[0].position);
        }
        Line.gameObject.SetActive(true);
    }

    /// <summary>
    /// Locks Use before any coroutine has run.
    /// </summary>
    void Awake()
    {
        CanPressUse_Start = false;
    }
        /// <summary>
        /// On first enable this runs before Start, so CanAct_Corut resumes after Start has set
        /// CanAct false, and the 0.3 s glow delay from Reset_Fast(1) ends after CreateGame has
        /// built the cells. Each enable flips Act_Player through Reset_Fast.
        /// </summary>
        void OnEnable()
        {
        StartCoroutine(CanAct_Corut());
        StartCoroutine(CanPressUse_Corut());
        Reset_Fast(1);
        SoundStart.clip = SoundStart_Clip;
        SoundStart.Play();
    }
    public void SoundTransform(Vector3 _trans)
    {
        SoundTR.position = _trans;
    }
        /// <summary>
        /// Locks Use and hides the draw text, so neither carries over to the next enable.
        /// </summary>
        public void OnDisable()
        {
        CanPressUse_Start = false;
        TextNichyaGO.gameObject.SetActive(false);
    }

        /// <summary>
        /// Turns input on 0.1 s after enabling, overriding the false set in Start.
        /// </summary>
        IEnumerator CanAct_Corut()
        {
        yield return new WaitForSeconds(0.1f);
        CanAct = true;
    }
        /// <summary>
        /// Keeps Use unavailable for 0.3 s; Reset_Fast restarts it at each round.
        /// </summary>
        IEnumerator CanPressUse_Corut()
        {
        CanPressUse_Start = false;
        yield return new WaitForSeconds(0.3f);
        CanPressUse_Start = true;
    }

    /// <summary>
    /// CreateGame runs once; later rounds reuse the same cell frames and only replace the marks.
    /// </summary>
    void Start()
    {
        CanAct = false;
        CreateGame();
    }

    // Update is called once per frame
    void Update()
    {
        // Input is read only when no timed step is pending, no line is complete and CanAct is set.
        if(!Pause && !Win && CanAct)
        {
            // The old branch reads Input axes named by KeyManager; the new one reads the
            // GamePad_Manager D-pad axes. Both treat a value beyond ±0.4 as pressed and act only
            // on the frame it first crosses.
            if (!KeyManager.NewGamepadInput)
            {
                //Старый геймпад ввод
                if (Input.GetAxis(KeyManager.UpDown) >= 0.4f)
                {
                    // Fires only on the first frame past the threshold. UpBut stays true until the
                    // axis returns, so holding up for 10 frames moves one row.
                    if (!UpBut)
                    {
                        Up();
                    }
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
                if (Input.GetAxis(KeyManager.UpDown) <= -0.4f)
                {
                    if (!DownBut)
                    {
                        Down();
                    }
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }
                if (Input.GetAxis(KeyManager.LeftRight) >= 0.4f)
                {
                    if (!RightBut)
                    {
                        Right();
                    }
                    RightBut = true;
                }
                else
                {
                    RightBut = false;
                }
                if (Input.GetAxis(KeyManager.LeftRight) <= -0.4f)
                {
                    if (!LeftBut)
                    {
                        Left();
                    }
                    LeftBut = true;
                }
                else
                {
                    LeftBut = false;
                }

                // Use fires when the Enter button or key is released, and only after the
                // CanPressUse_Start lockout ends.
                if ((Input.GetButtonUp(KeyManager.Enter) || Input.GetKeyUp(KeyManager.EnterKey)) && CanPressUse_Start)
                {
                    Use();
                }
            }
            else
            {
                //Новый геймпад ввод
                if (GamePad_Manager.GetAxis(CAxis.DY) >= 0.4f)
                {
                    if (!UpBut)
                    {
                        Up();
                    }
                    UpBut = true;
                }
                else
                {
                    UpBut = false;
                }
                if (GamePad_Manager.GetAxis(CAxis.DY) <= -0.4f)
                {
                    if (!DownBut)
                    {
                        Down();
                    }
                    DownBut = true;
                }
                else
                {
                    DownBut = false;
                }
                if (GamePad_Manager.GetAxis(CAxis.DX) >= 0.4f)
                {
                    if (!RightBut)
                    {
                        Right();
                    }
                    RightBut = true;
                }
                else
                {
                    RightBut = false;
                }
                if (GamePad_Manager.GetAxis(CAxis.DX) <= -0.4f)
                {
                    if (!LeftBut)
                    {
                        Left();
                    }
                    LeftBut = true;
                }
                else
                {
                    LeftBut = false;
                }
                // The keyboard Enter key also acts on release in this mode.
                if ((Input.GetKeyUp(KeyManager.EnterKey)) && CanPressUse_Start)
                {
                    Use();
                }

                // While Use is locked, UseButtonUpState still updates, so a press and release
                // during the lockout is not replayed afterwards. A button held through the lockout
                // fires when released.
                if (!GamePad_Manager.GetButton(CButton.A))
                {
                    if (!UseButtonUpState && CanPressUse_Start)
                    {
                        Use();
                    }
                    UseButtonUpState = true;
                }
                else
                {
                    UseButtonUpState = false;
                }
            }

            // Movement keys act on key down in either input mode, alongside the axes.
            if (Input.GetKeyDown(KeyManager.ForwMovKey))
            {
                Up();
            }
            if (Input.GetKeyDown(KeyManager.BackMovKey))
            {
                Down();
            }
            if (Input.GetKeyDown(KeyManager.RightMovKey))
            {
                Right();
            }
            if (Input.GetKeyDown(KeyManager.LeftMovKey))
            {
                Left();
            }
        }
    }

    /// <summary>
    /// Clones Ramka once per Ramka_List entry under RamkaParent and stores each clone in
    /// Pole_List_Vert_TR, row by row, then creates the parent that later holds the marks.
    /// </summary>
    public void CreateGame()
    {
        //Позиции ячеек
        //0) 0, 0, 0 //Верх, лево
        //1) 1, 0, 0 //Верх, центр
        //2) 2, 0, 0 //Верх, право
        //3) 0, 1, 0 //центр, лево
        //4) 1, 1, 0 //центр, центр
        //5) 2, 1, 0 //центр, право
        //6) 0, 2, 0 //Вниз, Лево
        //7) 1, 2, 0 //Вниз, Центр
        //8) 2, 2, 0 //Вниз, Право

        DestroyableParent = new GameObject("Parent");
        DestroyableParent.transform.parent = RamkaParent.parent;
        DestroyableParent.transform.localPosition = RamkaParent.transform.localPosition;
        DestroyableParent.transform.localScale = RamkaParent.transform.localScale;
        DestroyableParent.transform.localEulerAngles = RamkaParent.transform.localEulerAngles;



        // Id_Hor and Id_Vert serve as fill counters here and are set back to 0 afterwards, so the
        // cursor starts top-left.
        Id_Hor = 0;
        Id_Vert = 0;
        for (int i = 0; i < Ramka_List.Length; i++)
        {
            RamkaCash = Instantiate(Ramka, Ramka.transform.position, Quaternion.identity);
            RamkaCash.transform.parent = RamkaParent;
            RamkaCash.SetActive(true);
            RamkaCash.transform.localPosition = Ramka_List[i];
            RamkaCash.transform.localScale = Ramka.transform.localScale;
            RamkaCash.transform.localEulerAngles = Ramka.transform.localEulerAngles;
            Pole_List_Vert_TR[Id_Vert].Pole_List_Hor_TR[Id_Hor] = RamkaCash.transform;

            Id_Hor++;
            // Columns wrap at the row count, so with 3 rows entry 3 goes to row 1, column 0 and
            // entry 8 to row 2, column 2.
            if(Id_Hor >= Pole_List_Vert_TR.Length)
            {
                Id_Hor = 0;
                Id_Vert++;
            }
        }
        Id_Hor = 0;
        Id_Vert = 0;
        GlowTransform(0);

        // Makes the computer's first move of the round start from a random cell.
        FirstAI = true;
    }

        /// <summary>
        /// Check_All_Zanyat sets All_Zanyat to 1 only on an empty board, so with GlowDef false the
        /// computer does nothing before any mark exists. Reset passes true so the computer can open
        /// a round.
        /// </summary>
        public void AI_Act(bool GlowDef)
        {
          Check_All_Zanyat();
          if (GlowDef)
          {
            All_Zanyat = 0;
          }
          if (All_Zanyat == 0)
          {

            // ActTimer_AI is started first; it resumes a second later, after this method returns,
            // and restores the cursor whichever cell is chosen below.
            StartCoroutine(ActTimer_AI(GlowDef));
            Debug.Log("StartCoroutine(ActTimer_AI(GlowDef))");

            // The choice starts at (0,0), or at a random cell on the first move; AI_Variants may
            // replace it.
            Id_Vert = 0;
            Id_Hor = 0;

            if (FirstAI) //Если первый ход, то рандомные числа
            {
              Id_Vert = Random.Range(0, Pole_List_Vert_TR.Length);
              Id_Hor = Random.Range(0, Pole_List_Vert_TR.Length);
            }

            // Overwrites Id_Vert and Id_Hor when it finds a line to block, or when its fallback
            // applies.
            AI_Variants();

            // Counts the move even if no free cell is found below.
            Hod_PC++;
            bool TestW = false;
            if (!Win)
            {
              // If the chosen cell is taken, up to 15 random cells are tried, then the first free
              // cell in order. If none is free, TestW stays false, no mark is placed, and the win
              // check still runs.
              for (int a = 0; a < 15; a++)
              {
                if (!Win && !TestW)
                {
                  if (Pole_List_Vert[Id_Vert].Pole_List_Hor[Id_Hor] == 0)
                  {
                    TestW = true;
                  }
                  else
                  {
                    Id_Vert = Random.Range(0, Pole_List_Vert_TR.Length);
                    Id_Hor = Random.Range(0, Pole_List_Vert_TR.Length);
                  }
                }
              }
              for (int v = 0; v < Pole_List_Vert.Length && !TestW; v++)
              {
                for (int h = 0; h < Pole_List_Vert.Length && !TestW; h++)
                {
                  if (Pole_List_Vert[v].Pole_List_Hor[h] == 0)
                  {
                    Id_Vert = v;
                    Id_Hor = h;
                    TestW = true;
                  }
                }
              }

              if (TestW)
              {
                // Records the mark and the computer's last cell for the next AI_Variants fallback.
                Pole_List_Vert[Id_Vert].Pole_List_Hor[Id_Hor] = 2;
                Last_AI_Vert = Id_Vert;
                Last_AI_Hor = Id_Hor;


                RamkaCash = Instantiate(Ramka, Ramka.transform.position, Quaternion.identity);
                // Parented to DestroyableParent so Reset_Fast removes it with the rest of the
                // round's marks.
                RamkaCash.transform.parent = DestroyableParent.transform;
                RamkaCash.SetActive(true);
                RamkaCash.transform.localPosition = Pole_List_Vert_TR[Id_Vert].Pole_List_Hor_TR[Id_Hor].localPosition;
                RamkaCash.transform.localScale = Ramka.transform.localScale;
                RamkaCash.transform.localEulerAngles = Ramka.transform.localEulerAngles;
                RamkaCash.gameObject.GetComponent<SpriteRenderer>().sprite = Simbol[0];
                if (FirstAI)
                {
                  FirstAI = false;
                }
              }
              Check_Win(2);
            }

          }

          // The move beep plays only when the check did not end the round.
          if (!Win)
          {
            SoundBipPlay(0.9f, 1f, 0);
          }
        }

        /// <summary>
        /// Tests only for cells holding 1, so each pattern is two player marks with the third cell
        /// of the line empty; that empty cell becomes the choice. Rows are checked, then columns,
        /// and each later match overwrites an earlier one. Example: with player marks at (0,0),
        /// (0,1) and (1,0), the row check picks (0,2), then the column check replaces it with
        /// (2,0).
        /// </summary>
        public void AI_Variants()
        {
            bool StopCheck = false;
            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[InN].Pole_List_Hor[0] == 1 && Pole_List_Vert[InN].Pole_List_Hor[1] == 1 && Pole_List_Vert[InN].Pole_List_Hor[2] == 0)
                {
                    Id_Vert = InN;
                    Id_Hor = 2;
                    StopCheck = true;
                }
            }
            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[InN].Pole_List_Hor[0] == 1 && Pole_List_Vert[InN].Pole_List_Hor[1] == 0 && Pole_List_Vert[InN].Pole_List_Hor[2] == 1)
                {
                    Id_Vert = InN;
                    Id_Hor = 1;
                    StopCheck = true;
                }
            }
            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[InN].Pole_List_Hor[0] == 0 && Pole_List_Vert[InN].Pole_List_Hor[1] == 1 && Pole_List_Vert[InN].Pole_List_Hor[2] == 1)
                {
                    Id_Vert = InN;
                    Id_Hor = 0;
                    StopCheck = true;
                }
            }
            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[0].Pole_List_Hor[InN] == 1 && Pole_List_Vert[1].Pole_List_Hor[InN] == 1 && Pole_List_Vert[2].Pole_List_Hor[InN] == 0)
                {
                    Id_Vert = 2;
                    Id_Hor = InN;
                    StopCheck = true;
                    Debug.Log(" BOK 0");
                }
            }

            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[0].Pole_List_Hor[InN] == 1 && Pole_List_Vert[1].Pole_List_Hor[InN] == 0 && Pole_List_Vert[2].Pole_List_Hor[InN] == 1)
                {
                    Id_Vert = 1;
                    Id_Hor = InN;
                    StopCheck = true;
                    Debug.Log(" BOK 1");
                }
            }
            for (int InN = 0; InN < 3; InN++)
            {
                if (Pole_List_Vert[0].Pole_List_Hor[InN] == 0 && Pole_List_Vert[1].Pole_List_Hor[InN] == 1 && Pole_List_Vert[2].Pole_List_Hor[InN] == 1)
                {
                    Id_Vert = 0;
                    Id_Hor = InN;
                    StopCheck = true;
                    Debug.Log(" BOK 2");
                }
            }

            // Diagonals are always tested when no row or column matched; otherwise only on a 50%
            // draw, so a diagonal threat replaces a row or column choice half the time.
            int RandDr = Random.Range(0, 2);
            if (!StopCheck || (StopCheck && RandDr == 1))
                {

                //ДИАГОНАЛИ
                //Primer Diagonali
                if (Pole_List_Vert[0].Pole_List_Hor[0] == 1 && Pole_List_Vert[1].Pole_List_Hor[1] == 1 && Pole_List_Vert[2].Pole_List_Hor[2] == 0)
                {
                    Id_Vert = 2;
                    Id_Hor = 2;
                    StopCheck = true;
                }
                if (Pole_List_Vert[0].Pole_List_Hor[0] == 1 && Pole_List_Vert[1].Pole_List_Hor[1] == 0 && Pole_List_Vert[2].Pole_List_Hor[2] == 1)
                {
                    Id_Vert = 1;
                    Id_Hor = 1;
                    StopCheck = true;
                }
                if (Pole_List_Vert[0].Pole_List_Hor[0] == 0 && Pole_List_Vert[1].Pole_List_Hor[1] == 1 && Pole_List_Vert[2].Pole_List_Hor[2] == 1)
                {
                    Id_Vert = 0;
                    Id_Hor = 0;
                    StopCheck = true;
                }
                //Vtoroi Diagonali
                if (Pole_List_Vert[0].Pole_List_Hor[2] == 1 && Pole_List_Vert[1].Pole_List_Hor[1] == 1 && Pole_List_Vert[2].Pole_List_Hor[0] == 0)
                {
                    Id_Vert = 2;
                    Id_Hor = 0;
                    StopCheck = true;
                }
                if (Pole_List_Vert[0].Pole_List_Hor[2] == 1 && Pole_List_Vert[1].Pole_List_Hor[1] == 0 && Pole_List_Vert[2].Pole_List_Hor[0] == 1)
                {
                    Id_Vert = 1;
                    Id_Hor = 1;
                    StopCheck = true;
                }
                if (Pole_List_Vert[0].Pole_List_Hor[2] == 0 && Pole_List_Vert[1].Pole_List_Hor[1] == 1 && Pole_List_Vert[2].Pole_List_Hor[0] == 1)
                {
                    Id_Vert = 0;
                    Id_Hor = 2;
                    StopCheck = true;
                }

            }

                // With no threat found, the computer picks a neighbour of its last cell. RandomVar
                // 0 gives the else pair, 1 the first pair, and 2 the last pair, which overrides
                // the else. For a last cell of (0,0), the values 0, 1 and 2 give (1,0), (0,1) and
                // (1,1).
                if (!StopCheck && !StopCheck)
                {
                    int RandomVar = Random.Range(0, 3);

                // Whenever Last_AI_Vert and Last_AI_Hor are both in 0..2, one branch matches and
                // replaces the start cell. A taken cell here is handled by AI_Act's retry loop.
                if (Last_AI_Vert == 0 && Last_AI_Hor == 0) //Если последний ход ПК соответствует
                {
                        if (RandomVar == 1)
                        {
                            Id_Vert = 0;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 0;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                    }

                    if (Last_AI_Vert == 1 && Last_AI_Hor == 0)
                    {
                        if (RandomVar == 1)
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 0;
                            Id_Hor = 0;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 2;
                            Id_Hor = 0;
                        }
                    }
                    if (Last_AI_Vert == 2 && Last_AI_Hor == 0)
                    {
                        if (RandomVar == 1)
                        {
                            Id_Vert = 2;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 1;
                            Id_Hor = 0;
                        }
                    }

                    if (Last_AI_Vert == 0 && Last_AI_Hor == 1)
                    {
                        if (RandomVar == 1)
                        {
                            Id_Vert = 0;
                            Id_Hor = 2;
                        }
                        else
                        {
                            Id_Vert = 0;
                            Id_Hor = 0;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                    }

                    if (Last_AI_Vert == 1 && Last_AI_Hor == 1)
                    {

                        if (RandomVar == 1)
                        {
                            Id_Vert = 1;
                            Id_Hor = 2;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 0;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 2;
                            Id_Hor = 1;
                        }
                    }
                    if (Last_AI_Vert == 2 && Last_AI_Hor == 1)
                    {

                        if (RandomVar == 1)
                        {
                            Id_Vert = 2;
                            Id_Hor = 2;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 2;
                            Id_Hor = 0;
                        }
                    }

                    if (Last_AI_Vert == 0 && Last_AI_Hor == 2)
                    {

                        if (RandomVar == 1)
                        {
                            Id_Vert = 0;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 1;
                            Id_Hor = 2;
                        }
                    }

                    if (Last_AI_Vert == 1 && Last_AI_Hor == 2)
                    {

                        if (RandomVar == 1)
                        {
                            Id_Vert = 1;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 0;
                            Id_Hor = 2;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 2;
                            Id_Hor = 2;
                        }
                    }
                    // For a last cell of (2,2), values 1 and 2 both give (2,1), so that cell is
                    // chosen two times out of three.
                    if (Last_AI_Vert == 2 && Last_AI_Hor == 2)
                    {

                        if (RandomVar == 1)
                        {
                            Id_Vert = 2;
                            Id_Hor = 1;
                        }
                        else
                        {
                            Id_Vert = 1;
                            Id_Hor = 2;
                        }
                        if (RandomVar == 2)
                        {
                            Id_Vert = 2;
                            Id_Hor = 1;
                        }
                    }
                }

        }

        /// <summary>
        /// Acts only on an empty cell with no win; otherwise nothing happens and no sound plays.
        /// ActTimer starts even after a winning move; it checks Win itself before unpausing or
        /// calling AI_Act.
        /// </summary>
        public void Use()
        {
            Debug.Log("Use!!!!  ");

            if (Pole_List_Vert[Id_Vert].Pole_List_Hor[Id_Hor] == 0 && !Win)
            {

                RamkaCash = Instantiate(Ramka, Ramka.transform.position, Quaternion.identity);
                RamkaCash.transform.parent = DestroyableParent.transform;
                RamkaCash.SetActive(true);
                RamkaCash.transform.localPosition = Pole_List_Vert_TR[Id_Vert].Pole_List_Hor_TR[Id_Hor].localPosition;
                RamkaCash.transform.localScale = Ramka.transform.localScale;
                RamkaCash.transform.localEulerAngles = Ramka.transform.localEulerAngles;
                RamkaCash.gameObject.GetComponent<SpriteRenderer>().sprite = Simbol[1];
                Pole_List_Vert[Id_Vert].Pole_List_Hor[Id_Hor] = 1;
                Last_Player_Vert = Id_Vert;
                Last_Player_Hor = Id_Hor;

                if (!Win)
                {
                    Check_Win(1);
                }

                Hod_Player++;
                StartCoroutine(ActTimer());

                SoundBipPlay(1.1f, 1f, 0);
            }
        }

    /// <summary>
    /// ID 1 checks the player's marks and ID 2 the computer's. All eight lines are tested without
    /// stopping; if several are complete, LineDraw runs for each and the last one drawn stays.
    /// </summary>
    public void Check_Win(int ID)
    {
        //Check Pobedi

        //1)
        if (!Reset_Time && Pole_List_Vert[0].Pole_List_Hor[0] == ID && Pole_List_Vert[0].Pole_List_Hor[1] == ID && Pole_List_Vert[0].Pole_List_Hor[2] == ID)
        {
            // Only this first-row test also requires Reset_Time to be false, so it is skipped
            // while a draw reset is pending.
            Win = true;
            LineDraw(0);

        }

        //2)
        if (Pole_List_Vert[1].Pole_List_Hor[0] == ID && Pole_List_Vert[1].Pole_List_Hor[1] == ID && Pole_List_Vert[1].Pole_List_Hor[2] == ID)
        {
            Win = true;
            LineDraw(1);
        }
        //3)
        if (Pole_List_Vert[2].Pole_List_Hor[0] == ID && Pole_List_Vert[2].Pole_List_Hor[1] == ID && Pole_List_Vert[2].Pole_List_Hor[2] == ID)
        {
            Win = true;
            LineDraw(2);

        }

        //4)
        if (Pole_List_Vert[0].Pole_List_Hor[0] == ID && Pole_List_Vert[1].Pole_List_Hor[0] == ID && Pole_List_Vert[2].Pole_List_Hor[0] == ID)
        {
            Win = true;
            LineDraw(3);

        }

        //5)
        if (Pole_List_Vert[0].Pole_List_Hor[1] == ID && Pole_List_Vert[1].Pole_List_Hor[1] == ID && Pole_List_Vert[2].Pole_List_Hor[1] == ID)
        {
            Win = true;
            LineDraw(4);

        }
        //6)
        if (Pole_List_Vert[0].Pole_List_Hor[2] == ID && Pole_List_Vert[1].Pole_List_Hor[2] == ID && Pole_List_Vert[2].Pole_List_Hor[2] == ID)
        {
            Win = true;
            LineDraw(5);

        }

        //Prewer Diagonali
        if (Pole_List_Vert[0].Pole_List_Hor[0] == ID && Pole_List_Vert[1].Pole_List_Hor[1] == ID && Pole_List_Vert[2].Pole_List_Hor[2] == ID)
        {
            Win = true;
            LineDraw(6);

        }
        //Vtoroi Diogonali
        if (Pole_List_Vert[0].Pole_List_Hor[2] == ID && Pole_List_Vert[1].Pole_List_Hor[1] == ID && Pole_List_Vert[2].Pole_List_Hor[0] == ID)
        {
            Win = true;
            LineDraw(7);

        }

        if (Win)
        {
            // Whoever won, the turn indicators stay hidden until the next round.
            ManRobot_Off();
            if(ID == 1)
            {
                WinGUI.GetComponent<SpriteRenderer>().sprite = Sprite_Win[0];
                WinGUI.SetActive(true);
                ScorePlayer++;

                    // ScorePlayer only increases in this class, so this fires once, on the tenth
                    // player win.
                    if(ScorePlayer == 10)
                    {
                        //Achivka 26 - Tret
                        CutScene_ContComp.Ach_Activation(26, 0);
                    }

                ScorePlayer_Set();

                //!!Озвучка
                SoundStart.clip = SoundWin_Clip;
                SoundStart.Play();
            }
            if (ID == 2)
            {
                WinGUI.GetComponent<SpriteRenderer>().sprite = Sprite_Win[1];
                WinGUI.SetActive(true);
                ScoreComputer++;
                ScoreComputer_Set();
                //!!Озвучка
                SoundStart.clip = SoundFail_Clip;
                SoundStart.Play();
            }
            Debug.Log("Pobeda - " + ID);
            // Starts the 3 s wait before the board is cleared; Win stays true meanwhile and blocks
            // further moves.
            StartCoroutine(Reset(1));
        }

        //Проверка на ничью (Если все ячейки заполнены) На ничью не проверяются вместе с победами, т.к. 
        //Возможно, что последний ход был совершён в победу одной из сторон, но т.к. все ячейки заполнены, то 
        //Игра уходит в ничью
        if (!Win)
        {
            // Runs on every non-winning check, hiding the indicator until ActTimer or ActTimer_AI
            // shows the next one.
            ManRobot_Off();
            bool Zanyata = true;
            for (int y = 0; y < Pole_List_Vert.Length; y++)
            {
                for (int x = 0; x < Pole_List_Vert.Length; x++)
                {
                    if (Pole_List_Vert[y].Pole_List_Hor[x] == 0)
                    {
                        Zanyata = false;
                    }
                }
            }
            if (Zanyata)
            {
                    Debug.Log("Nichya!!!!");
                    //!!Озвучка
                    SoundStart.clip = SoundNichya_Clip;
                    SoundStart.Play();
                    TextNichyaGO.text = TextNichya;
                    // Deactivating and then activating the object makes it pass through OnDisable
                    // and OnEnable even when it is already visible.
                    TextNichyaGO.gameObject.SetActive(false);
                    TextNichyaGO.gameObject.SetActive(true);
                    // While set, ActTimer sees the draw text and the first-row win test is
                    // skipped, until Reset clears it.
                    Reset_Time = true;
                StartCoroutine(Reset(0));
            }
        }
        // Refreshes All_Zanyat after every check, whether or not the round ended.
        Check_All_Zanyat();
    }
    public void ScorePlayer_Set()
    {
        ScorePlayer_Text.text = "" + ScorePlayer;
    }
    public void ScoreComputer_Set()
    {
        ScoreComputer_Text.text = "" + ScoreComputer;
    }
    /// <summary>
    /// Moves up one row and wraps from row 0 to the last row (0 becomes 2 with 3 rows), then plays
    /// the movement beep and moves the glow after its delay. Down, Left and Right work the same
    /// way, and Right uses a higher pitch.
    /// </summary>
    public void Up()
    {
        Id_Vert--;
        if (Id_Vert <= -1)
        {
            Id_Vert = Pole_List_Vert_TR.Length - 1;
        }

        SoundBipPlay(1.1f, 0.4f, 1);

        GlowTransform(0);
    }

    public void Down()
    {
        Id_Vert++;
        if (Id_Vert >= Pole_List_Vert_TR.Length)
        {
            Id_Vert = 0;
        }

        SoundBipPlay(1.1f, 0.4f, 1);

        GlowTransform(0);
    }

    public void Left()
    {
        Id_Hor--;
        if (Id_Hor <= -1)
        {
            Id_Hor = Pole_List_Vert_TR.Length - 1;
        }

        SoundBipPlay(1.1f, 0.4f, 1);

        GlowTransform(0);
    }

    public void Right()
    {
        Id_Hor++;
        if (Id_Hor >= Pole_List_Vert_TR.Length)
        {
            Id_Hor = 0;
        }

        SoundBipPlay(1.2f, 0.4f, 1);

        GlowTransform(0);
    }

    /// <summary>
    /// The coroutine reads Id_Vert and Id_Hor when it resumes, not when it is called, so the glow
    /// shows the cursor as it stands after the delay.
    /// </summary>
    public void GlowTransform(int _ID)
    {
        //0 - Обычный переход
        //1 - Переход со сбросом 
        StartCoroutine(GlowTransformCorut(_ID));
    }

    IEnumerator GlowTransformCorut(int _ID)
    {
        // Total delay is 0.1 s for 0 and 0.3 s for 1.
        yield return new WaitForSeconds(0.1f);
        if (_ID == 1)
        {
            yield return new WaitForSeconds(0.2f);
        }
        Glow.transform.localPosition = Pole_List_Vert_TR[Id_Vert].Pole_List_Hor_TR[Id_Hor].localPosition;
    }

    /// <summary>
    /// Hands the turn to the computer: a 1 s pause, the computer's indicator, another 1 s, then
    /// AI_Act. A win or the visible draw text stops both later steps.
    /// </summary>
    IEnumerator ActTimer()
    {
        Pause = true;
        ManRobot_Off();
        yield return new WaitForSeconds(1);
        if (!Win && !TextNichyaGO.gameObject.activeSelf)
        {
            ManRobot_Set(1);
        }


        yield return new WaitForSeconds(1);
        if (!Win && !TextNichyaGO.gameObject.activeSelf)
        {
            // Pause is cleared just before AI_Act, which starts ActTimer_AI and sets it true again
            // in the same frame.
            Pause = false;
        }
        if (!Win && !TextNichyaGO.gameObject.activeSelf)
        {
            AI_Act(false);
        }
    }

    /// <summary>
    /// Keeps input paused for 1 s after the computer's move, then shows the player's indicator and
    /// returns the cursor to the player's last cell, where the glow still is.
    /// </summary>
    IEnumerator ActTimer_AI(bool GlowDef)
    {
        Pause = true;
        yield return new WaitForSeconds(1);
        if (!Win)
        {
            ManRobot_Set(0);
        }
        Pause = false;
        Id_Vert = Last_Player_Vert;
        Id_Hor = Last_Player_Hor;
        // When the computer opened the round there is no player cell to return to, so the cursor
        // and glow go to (0,0).
        if (GlowDef)
        {
            Id_Hor = 0;
            Id_Vert = 0;
            GlowTransform(0);
        }
    }

    /// <summary>
    /// ID is only logged. CanAct stays false through the 3 s wait, plus 2 s more when the computer
    /// opens. Because Reset_Fast flips Act_Player, the side that did not start the last round
    /// starts this one.
    /// </summary>
    IEnumerator Reset(int ID)
    {
        ManRobot_Off();
        Debug.Log("Reset!!!! - " + ID);
        CanAct = false;
        yield return new WaitForSeconds(3f);
        //!!Озвучка
        SoundStart.clip = SoundRestart_Clip;
        SoundStart.Play();
        TextNichyaGO.gameObject.SetActive(false);
        ClearPole();
        Reset_Fast(0);
        if (!Act_Player)
        {
            yield return new WaitForSeconds(2f);
            Debug.Log("Первый ход Компьютера");
            AI_Act(true);
        }
        CanAct = true;
        // Re-enables the first-row win test once the new round is set up.
        Reset_Time = false;
    }

    /// <summary>
    /// Restores per-round state: cursor, counters, win and pause flags, board values and the mark
    /// parent. The glow moves after its delay for _ID. It does not start a computer move; only
    /// Reset does that.
    /// </summary>
    public void Reset_Fast(int _ID)
    {
        CanPressUse_Start = false;
        Line.gameObject.SetActive(false);
        ManRobot_Off();
        Hod_Player = 0;
        Hod_PC = 0;
            Id_Hor = 0;
            Id_Vert = 0;
        GlowTransform(_ID);
        // Removes the parent and every mark placed under it; a fresh parent is created below.
        Destroy(DestroyableParent);
        Win = false;
        Pause = false;
        WinGUI.SetActive(false);
        for (int y = 0; y < Pole_List_Vert.Length; y++)
        {
            for (int x = 0; x < Pole_List_Vert.Length; x++)
            {
                Pole_List_Vert[y].Pole_List_Hor[x] = 0;
            }
        }

        DestroyableParent = new GameObject("Parent");
        DestroyableParent.transform.parent = RamkaParent.parent;
        DestroyableParent.transform.localPosition = RamkaParent.transform.localPosition;
        DestroyableParent.transform.localScale = RamkaParent.transform.localScale;
        DestroyableParent.transform.localEulerAngles = RamkaParent.transform.localEulerAngles;
        
        FirstAI = true;

        // Flipping here alternates the opening side each round and sets the matching turn
        // indicator.
        Act_Player = !Act_Player;
            if (Act_Player)
            {
                ManRobot_Set(0);
            }
            if (!Act_Player)
            {
                ManRobot_Set(1);
            }
        StartCoroutine(CanPressUse_Corut());

    }
    /// <summary>
    /// Zeroes the board values only; placed marks stay until Reset_Fast destroys their parent.
    /// </summary>
    public void ClearPole()
    {
        for (int y = 0; y < Pole_List_Vert.Length; y++)
        {
            for (int x = 0; x < Pole_List_Vert.Length; x++)
            {
                Pole_List_Vert[y].Pole_List_Hor[x] = 0;
            }
        }
    }
    /// <summary>
    /// ID 0 selects the action clip and 1 the movement clip; any other ID replays the previous clip
    /// with the new pitch and volume.
    /// </summary>
    public void SoundBipPlay(float _pitch, float _vol, int _ID)
    {
        //0 - Сбор
        //1 - Передвижение

        if (_ID == 0)
        {
            SoundBip.clip = SoundBip_Clip_Act;
        }
        if(_ID == 1)
        {
            SoundBip.clip = SoundBip_Clip_Mov;
        }
        SoundBip.volume = _vol;
        SoundBip.pitch = _pitch;
        SoundBip.Play();
    }

    /// <summary>
    /// Starts at 1 and drops to 0 as soon as any cell is non-zero, so 1 means the board is empty.
    /// </summary>
    public void Check_All_Zanyat()
    {
        All_Zanyat = 1;
        for (int y = 0; y < Pole_List_Vert.Length; y++)
        {
            for (int x = 0; x < Pole_List_Vert.Length; x++)
            {
                if (Pole_List_Vert[y].Pole_List_Hor[x] != 0)
                {
                    All_Zanyat = 0;
                }
            }
        }
    }
}
