/*
 * Checks two tic-tac-toe cabinets, a newer one opened through the level's console item and an
 * older one built straight from fields, by assembling each from bare game objects and driving it
 * with key presses and stepped engine time. The helpers walk the cursor to the listed cells, press
 * E and wait long enough for the computer's answer. Seeding Unity's random number generator makes
 * that answer repeatable. The tests then read scores, result displays and the board back. The row
 * and col fields carry the cursor position from one move to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class TicTacToeTests : GameTest
    {
        readonly PuzzleRig rig;
        TakeItem ewmItem;
        Krestik_Nolik_New cabinet;
        Krestik_Nolik old;
        /// <summary>
        /// The cursor cell that Walk plans from and updates. xUnit builds a new instance for each
        /// test, so each test starts both at zero.
        /// </summary>
        int row, col;

        public TicTacToeTests()
        {
            rig = new PuzzleRig();
        }

        // The console from the level's TakeItem, with the cabinet wired to it as TakeItem.Dorveno_EWM_On_Func does.
        void OpenCabinet()
        {
            ewmItem = Part<TakeItem>("EWM_Item");
            // Starting scores of 2 to 1 let the theory below tell a player win (3, 1) and a
            // computer win (2, 2) from a draw, which leaves 2, 1 unchanged.
            ewmItem.KrestNul_Score_Player = 2;
            ewmItem.KrestNul_Score_Computer = 1;
            cabinet = BuildCabinet();
            EWM_Controller ewm = rig.Console(ewmItem, cabinet.gameObject, Hidden("Game_Pepelac"));
            cabinet.Take_Item = ewmItem;
            // Scores are copied onto the cabinet before KrestikNolik_Set runs, and the tests
            // expect cabinet and item to agree after a result.
            cabinet.ScorePlayer = ewmItem.KrestNul_Score_Player;
            cabinet.ScoreComputer = ewmItem.KrestNul_Score_Computer;
            cabinet.KeyManager = rig.Keys;
            cabinet.CutScene_ContComp = rig.CutScene;
            ewm.KrestikNolik_Set();
            PuzzleRig.OpenConsoleGame(0);
        }

        // The tic-tac-toe prefab: nine cells in rows, the cursor, the result icons and the score boards.
        static Krestik_Nolik_New BuildCabinet()
        {
            GameObject go = Hidden("KrestikNolik");
            Krestik_Nolik_New game = go.AddComponent<Krestik_Nolik_New>();
            Transform t = go.transform;
            game.cellRenderers = Row<SpriteRenderer>(9, "Cell", t);
            for (int i = 0; i < 9; i++)
            {
                // Index i sits at column i % 3 and row i / 3, with rows going down. Cell 5, for
                // example, is placed at (2, -1).
                game.cellRenderers[i].transform.localPosition = new Vector3(i % 3, -(i / 3), 0f);
            }
            game.xSprite = new Sprite();
            game.oSprite = new Sprite();
            game.emptySprite = new Sprite();
            game.cursor = Blank("Cursor", parent: t).transform;
            game.SpriteWin = Sprites(2);
            game.Win = Part<SpriteRenderer>("Win", t);
            game.Nichya = Blank("Nichya", parent: t);
            game.Nichya.AddComponent<TextMesh>();
            game.ScorePlayer_Text = Part<TextMesh>("ScorePlayer", t);
            game.ScoreComputer_Text = Part<TextMesh>("ScoreComputer", t);
            game.SoundTR = Blank("Sound", parent: t).transform;
            game.SoundBip = Sound("Bip", game.SoundTR);
            game.SoundStart = Sound("Start", game.SoundTR);
            game.SoundWin_Clip = Clip();
            game.SoundFail_Clip = Clip();
            game.SoundNichya_Clip = Clip();
            return game;
        }

        // Moves the cursor to each cell with the move keys and places X there with Enter, giving the
        // computer its half second to answer.
        void Play(params int[] cells)
        {
            foreach (int cell in cells)
            {
                // Walk moves the cursor from the tracked row and col to the target cell and leaves
                // them at that cell for the next move.
                PuzzleRig.Walk(ref row, ref col, cell);
                Press(KeyCode.E);
                // 0.6 seconds is just past the half-second delay before the computer answers, so
                // the next move sees the board with its reply.
                EngineHost.StepSeconds(0.6f);
            }
        }

        string Board()
        {
            // Compares each renderer's sprite by reference with the X and O sprites and reads
            // cells 0 to 8 row by row. Anything else, including the empty sprite, shows as '.'.
            return new string(cabinet.cellRenderers.Select(c => c.sprite == cabinet.xSprite ? 'X' : c.sprite == cabinet.oSprite ? 'O' : '.').ToArray());
        }

        // The older cabinet as the level holds it: a 3x3 grid built from one cell template at Start.
        void BuildOldCabinet()
        {
            GameObject go = Hidden("Krestik_Nolik");
            old = go.AddComponent<Krestik_Nolik>();
            Transform t = go.transform;
            old.KeyManager = rig.Keys;
            old.CutScene_ContComp = rig.CutScene;
            old.TextNichya = "Draw";
            old.TextNichyaGO = Hidden("Nichya", t).AddComponent<TextMesh>();
            old.RamkaParent = Blank("Cells", parent: t).transform;
            old.Ramka = Hidden("Cell", t);
            old.Ramka.AddComponent<SpriteRenderer>();
            old.ManRobot = Blanks(2, "ManRobot", false, t);
            // This grid's rows go up: cell 5 is placed at (2, 1, 0).
            old.Ramka_List = Enumerable.Range(0, 9).Select(i => new Vector3(i % 3, i / 3, 0f)).ToArray();
            old.Pole_List_Vert = Enumerable.Range(0, 3).Select(i => new Krestik_Nolik.PoleList { Pole_List_Hor = new int[3] }).ToArray();
            old.Pole_List_Vert_TR = Enumerable.Range(0, 3).Select(i => new Krestik_Nolik.PoleList_TR { Pole_List_Hor_TR = new Transform[3] }).ToArray();
            old.Glow = Blank("Glow", parent: t).transform;
            old.Simbol = Sprites(2);
            old.WinGUI = Hidden("WinGUI", t);
            old.WinGUI.AddComponent<SpriteRenderer>();
            old.Sprite_Win = Sprites(2);
            old.ScorePlayer_Text = Part<TextMesh>("ScorePlayer", t);
            old.ScoreComputer_Text = Part<TextMesh>("ScoreComputer", t);
            old.Line = Part<LineRenderer>("Line", t);
            old.SoundTR = Blank("Sound", parent: t).transform;
            old.SoundVoice = Sound("Voice", old.SoundTR);
            old.SoundBip = Sound("Bip", old.SoundTR);
            old.SoundStart = Sound("Start", old.SoundTR);
            old.SoundWin_Clip = Clip();
            old.SoundFail_Clip = Clip();
            old.SoundNichya_Clip = Clip();
            // Activation comes after every field is set, so Start builds the grid from complete
            // data. The half-second step runs it.
            go.SetActive(true);
            EngineHost.StepSeconds(0.5f);
        }

        // The same moves on the older cabinet, where the computer answers two seconds later and gives the
        // turn back a second after that; a result shows for three seconds.
        void PlayOld(params int[] cells)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                // With 2.5 seconds after each press plus 0.7 before the next, 3.2 seconds pass
                // between presses. That covers the answer at two seconds and the return of the
                // turn one second later.
                EngineHost.StepSeconds(i == 0 ? 0f : 0.7f);
                PuzzleRig.Walk(ref row, ref col, cells[i]);
                Press(KeyCode.E);
                EngineHost.StepSeconds(2.5f);
            }
        }

        string OldBoard()
        {
            // Reads the three rows in order, with cell values 0, 1 and 2 mapping to '.', 'X' and
            // 'O'. Any other value would throw when indexing the string.
            return new string(old.Pole_List_Vert.SelectMany(r => r.Pole_List_Hor).Select(c => ".XO"[c]).ToArray());
        }

        static int[] Cells(string moves)
        {
            // "4,0,6,3" becomes {4, 0, 6, 3}. A blank or non-numeric entry makes int.Parse throw.
            return moves.Split(',').Select(int.Parse).ToArray();
        }

        // With seed 8 the computer's first, random answer to the centre is cell 1; every later answer
        // is forced (take a win, else block).
        [Theory]
        [InlineData("4,0,6,3", 3, 1, false)]
        [InlineData("4,8,7", 2, 2, false)]
        [InlineData("4,3,2,8,7", 2, 1, true)]
        public void ConsoleGameResultChangesTheScores(string moves, int player, int computer, bool draw)
        {
            Random.InitState(8);
            OpenCabinet();
            Play(Cells(moves));

            Assert.Equal(player, cabinet.ScorePlayer);
            Assert.Equal(computer, cabinet.ScoreComputer);
            Assert.Equal(player, ewmItem.KrestNul_Score_Player);
            Assert.Equal(computer, ewmItem.KrestNul_Score_Computer);
            // Only the player board's text is checked. It must show the updated number, such as
            // "3" after a win.
            Assert.Equal(player.ToString(), cabinet.ScorePlayer_Text.text);
            Assert.Equal(draw, cabinet.Nichya.activeSelf);
            Assert.Equal(!draw, cabinet.Win.gameObject.activeSelf);
            // Two seconds after the result the board must be cleared, giving nine dots.
            EngineHost.StepSeconds(2f);
            Assert.Equal(".........", Board());
            NoExceptions();
        }

        [Fact]
        public void ConsoleGameRefusesATakenCell()
        {
            Random.InitState(8);
            OpenCabinet();
            // The computer answers the centre with cell 1 under seed 8, so the second move is
            // aimed at a cell O already holds.
            Play(4, 1);

            // The refused move leaves the board exactly as it was after the first answer.
            Assert.Equal(".O..X....", Board());
        }

        [Theory]
        [InlineData(8, "4,0,6,2", 1, 0, false)]
        [InlineData(3, "4,8,6", 0, 1, false)]
        [InlineData(8, "4,0,6,5,7", 0, 0, true)]
        public void OldCabinetResultChangesTheScores(int seed, string moves, int player, int computer, bool draw)
        {
            // The seed varies per case, so seed 3 gives a different first answer that lets the
            // computer win after "4,8,6".
            Random.InitState(seed);
            BuildOldCabinet();
            PlayOld(Cells(moves));

            Assert.Equal(player, old.ScorePlayer);
            Assert.Equal(computer, old.ScoreComputer);
            Assert.Equal(draw, old.TextNichyaGO.gameObject.activeSelf);
            Assert.Equal(!draw, old.WinGUI.activeSelf);
            // A result stays on screen for three seconds, so the board is empty only after this
            // step.
            EngineHost.StepSeconds(3f);
            Assert.Equal(".........", OldBoard());
            NoExceptions();
        }

        [Fact]
        public void OldCabinetRefusesATakenCell()
        {
            Random.InitState(8);
            BuildOldCabinet();
            PlayOld(4, 1);

            Assert.Equal(".O..X....", OldBoard());
            // Hod_Player must read 1 after the refused press, the same value it has when a move is
            // expected.
            Assert.Equal(1, old.Hod_Player);
        }

        // The draw ends on the player's fifth move; the next round is the player's to open.
        [Fact]
        public void OldCabinetTakesThePlayersMoveAfterADraw()
        {
            Random.InitState(8);
            BuildOldCabinet();
            PlayOld(Cells("4,0,6,5,7"));
            Assert.True(old.TextNichyaGO.gameObject.activeSelf);

            // The extra second lets the draw result clear before the next round starts.
            EngineHost.StepSeconds(1f);
            // Walk plans the next route from the top-left cell, and the test expects the cursor
            // there for the new round.
            row = col = 0;
            PlayOld(4);

            // Taking X at the centre shows that the cabinet accepts the player's move in the new
            // round.
            Assert.Equal('X', OldBoard()[4]);
            Assert.Equal(1, old.Hod_Player);
            NoExceptions();
        }
    }
}
