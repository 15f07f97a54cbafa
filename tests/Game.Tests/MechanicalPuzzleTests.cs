/*
 * Drives each mechanical puzzle through a shared MechanismRig and the EngineHost's simulated
 * frames, then checks the puzzle's own flags, the cut-scene controller's music and elements, the
 * inventory, the subtitle text and the saved PlayerPrefs. Each puzzle has a builder method that
 * creates and wires its components, fills the cut-scene slots it touches and steps one frame so
 * start-up code runs. Several builders also open the puzzle through its TakeItem. The Fact methods
 * that follow feed key taps, held keys, mouse turns or trigger entries, step time and assert the
 * outcome. Because xUnit builds a new instance for every Fact, each test gets its own rig and
 * reseeds Unity's random generator.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.MechanismRig;
using static Game.Tests.Scene;

namespace Game.Tests
{
    /// <summary>
    /// xUnit constructs a new instance for every Fact, so the rig and everything the builders hang
    /// on it are never shared between tests.
    /// </summary>
    public class MechanicalPuzzleTests : GameTest
    {
        /// <summary>
        /// Holds the cut-scene controller, player, inventory, menu and checkpoint factory that the
        /// builders reach into through rig.Cut, rig.Player, rig.Inventory, rig.Menu and
        /// rig.Checkpoint.
        /// </summary>
        readonly MechanismRig rig;

        public MechanicalPuzzleTests()
        {
            rig = new MechanismRig();
            // A fixed seed makes every random draw the puzzles make repeat from run to run, so
            // assertions on exact values stay stable.
            Random.InitState(7);
        }

        // The tilting table in the hiding place, taken up through its TakeItem.
        Gravi_Puzzle Gravi()
        {
            // The door is created inactive, given a ConstantForce and placed in Elements_Act slot
            // 4, so code that reaches it through that slot finds its Constant_Force already set.
            Base_Door_Script door = Inactive<Base_Door_Script>("Taynik");
            door.Constant_Force = door.gameObject.AddComponent<ConstantForce>();
            rig.Cut.Elements_Act[4] = door.gameObject;
            // Slots 5 and 6 need Animator components so anything driving those elements' animators
            // has a component to act on.
            rig.Cut.Elements_Act[5].AddComponent<Animator>();
            rig.Cut.Elements_Act[6].AddComponent<Animator>();
            // Index 1 holds a checkpoint made with 4 and index 0 stays null; the win test reads
            // that 4 back as the saved Level_ID.
            rig.Cut.Save_Trigger_Comp = new[] { null, rig.Checkpoint(4) };
            Gravi_Puzzle gravi = Off<Gravi_Puzzle>("Gravi", g =>
            {
                g.CutScene_ContComp = rig.Cut;
                g.Platforma = Blank("Platforma").transform;
                g.Sphere_1 = Ball("Sphere Blue");
                g.Sphere_2 = Ball("Sphere Red");
                g.Sphere_Blue = g.Sphere_1.transform;
                g.Sphere_Red = g.Sphere_2.transform;
                g.Sphere_Blue_Start = Blank("Blue Start").transform;
                g.Sphere_Red_Start = Blank("Red Start").transform;
                // Only the blue start is moved away from the origin. The wrong-hole test asserts
                // that the blue sphere is put back at exactly (1, 0, 0), which a start at zero
                // could not tell apart from no move at all.
                g.Sphere_Blue_Start.position = new Vector3(1, 0, 0);
                g.Safe_Door_1 = Make<Animator>("Safe Door 1");
                g.Safe_Door_2 = Make<Animator>("Safe Door 2");
                g.Zaglushka_Normal = Blank();
                g.ZaglushkaFor_Help = Blank();
                Wire(g);
            });
            // Holes are assigned after the puzzle exists because each hole needs the puzzle
            // reference. The order matters: tests treat Holes[0] as blue and Holes[1] as red, so
            // sphere 1 entering Holes[1] is the wrong-hole case.
            gravi.Holes = new[] { Hole(gravi, "Blue").gameObject, Hole(gravi, "Red").gameObject, Hole(gravi, "Simple").gameObject };
            TakeItem table = rig.Item("Gravi Table", t =>
            {
                t.GraviPuzzle = true;
                t.GraviPuzzle_Comp = gravi;
            });
            // One frame lets the new components start before the player uses the table.
            EngineHost.Step();
            Use(table);
            // 1.1 seconds covers the take-up. Asserting Control here makes a broken builder fail
            // before any Fact logic runs.
            EngineHost.StepSeconds(1.1f);
            Assert.True(gravi.Control);
            return gravi;
        }

        /// <summary>
        /// Adds a solid SphereCollider so that Collider() finds a collider on the ball to pass to
        /// EngineHost.Enter.
        /// </summary>
        static Rigidbody Ball(string name)
        {
            Rigidbody ball = Make<Rigidbody>(name);
            ball.gameObject.AddComponent<SphereCollider>();
            return ball;
        }

        /// <summary>
        /// Each hole gets exactly one of the Blue, Red and Simple flags, chosen by comparing kind,
        /// plus a trigger sphere that the balls are made to enter.
        /// </summary>
        static Collider Hole(Gravi_Puzzle gravi, string kind)
        {
            Gravy_Puzzle_Hole hole = Make<Gravy_Puzzle_Hole>("Hole " + kind, h =>
            {
                h.GraviPuzzle = gravi;
                h.HoleBlue = kind == "Blue";
                h.HoleRed = kind == "Red";
                h.HoleSimple = kind == "Simple";
                h.HoleTarget = Blank("Target").transform;
            });
            SphereCollider trigger = hole.gameObject.AddComponent<SphereCollider>();
            trigger.isTrigger = true;
            return trigger;
        }

        /// <summary>
        /// Looks up the collider that Ball or Hole added, so EngineHost.Enter can be given both
        /// sides of a contact.
        /// </summary>
        static Collider Collider(Component c)
        {
            return c.GetComponent<Collider>();
        }

        [Fact]
        public void GraviBallsInTheirHolesOpenTheSafeAndSave()
        {
            Gravi_Puzzle gravi = Gravi();
            // Twenty frames of W tilt the platform. The assertion only requires the z angle to
            // have left zero, not any particular angle.
            Hold(KeyCode.W, 20);
            Assert.NotEqual(0f, gravi.Platforma.localEulerAngles.z);

            // Blue sphere into the blue hole (index 0) and red sphere into the red hole (index 1)
            // is the winning placement.
            EngineHost.Enter(Collider(gravi.Sphere_1), Collider(gravi.Holes[0].transform));
            EngineHost.Enter(Collider(gravi.Sphere_2), Collider(gravi.Holes[1].transform));
            // Two seconds let the win play out: safe door 1's Open bool is set, music 7 plays and
            // the checkpoint save writes Level_ID 4.
            EngineHost.StepSeconds(2f);

            Assert.True(gravi.Done);
            Assert.True(gravi.Safe_Door_1.GetBool("Open"));
            Assert.True(rig.Cut.Music[7].isPlaying);
            Assert.Equal(4, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void GraviWrongHoleRestartsTheTableAndCountsAFail()
        {
            Gravi_Puzzle gravi = Gravi();
            // Sphere 1 is the blue ball, and Holes[1] is the red hole, so this entry is the wrong
            // placement.
            EngineHost.Enter(Collider(gravi.Sphere_1), Collider(gravi.Holes[1].transform));
            // By 1.2 seconds the restart has finished: RestartState is false again, Fails has
            // counted exactly one, and the blue sphere is back on its start.
            EngineHost.StepSeconds(1.2f);

            Assert.False(gravi.BlueDone);
            Assert.False(gravi.RestartState);
            Assert.Equal(1, gravi.Fails);
            Assert.Equal(new Vector3(1, 0, 0), gravi.Sphere_Blue.position);
            Assert.False(gravi.Done);
            NoExceptions();
        }

        // The figures on the library table, taken up through the table's TakeItem, which the cut-scene controller
        // closes on a win.
        Cascade_MetallMan_Puzzle MetallMan()
        {
            // Three figure transforms, four button points and three-element rotation arrays.
            // Bodyes_Rot_Code only supplies storage of the right length: once the table is open
            // the menu test finds {6, 5, 4} in it, not zeros.
            Cascade_MetallMan_Puzzle puzzle = Off<Cascade_MetallMan_Puzzle>("MetallMan", p =>
            {
                p.CutScene_ContComp = rig.Cut;
                p.Bodyes = Points(3);
                p.BodyButtonTr = Points(4);
                p.BodyButtonGlow = Blank("Glow").transform;
                p.Bodyes_Rot = new float[3];
                p.Bodyes_Rot2 = new float[3];
                p.Bodyes_Rot_Code = new int[3];
                p.MainPlatforma = Blank("Platforma").transform;
                Wire(p);
            });
            TakeItem table = rig.Item("Table", t =>
            {
                t.Biblioteka_Puzzle = true;
                t.CascadeMetallManPuzzle = puzzle;
                t.ActionGO = Blanks(1);
                t.PlayerTarget = Blank("Target").transform;
            });
            // The win test expects this table collider, reached through Elements_Act[26], to be
            // switched off, and the Animator in slot 27 to be switched on. That Animator starts
            // disabled so the change can be seen.
            table.gameObject.AddComponent<BoxCollider>();
            rig.Cut.Elements_Act[26] = table.gameObject;
            rig.Cut.Elements_Act[27].AddComponent<Animator>().enabled = false;
            EngineHost.Step();
            Use(table);
            // 1.4 seconds covers the approach and take-up before Control is expected.
            EngineHost.StepSeconds(1.4f);
            Assert.True(puzzle.Control);
            return puzzle;
        }

        // Selects with a move key, then turns the selection with the use key, waiting out each turn.
        static void Turn(KeyCode select, int times)
        {
            // The move key changes the selection only once per call; times is the number of E
            // presses. The 0.9 seconds after each press lets that rotation finish before the next
            // press.
            EngineHost.Tap(select);
            for (int i = 0; i < times; i++)
            {
                EngineHost.Tap(KeyCode.E);
                EngineHost.StepSeconds(0.9f);
            }
        }

        [Fact]
        public void MetallManAllCodesAtZeroWinAndCloseTheTable()
        {
            Cascade_MetallMan_Puzzle puzzle = MetallMan();
            // Starting from the codes {6, 5, 4}, this run of selections and turn counts leaves all
            // three codes at 0. Changing any count leaves some code nonzero. The extra 1.2 seconds
            // let the win close the table.
            Turn(KeyCode.W, 3);
            Turn(KeyCode.A, 5);
            Turn(KeyCode.A, 1);
            Turn(KeyCode.S, 2);
            EngineHost.StepSeconds(1.2f);

            Assert.Equal(new[] { 0, 0, 0 }, puzzle.Bodyes_Rot_Code);
            Assert.True(puzzle.Win);
            Assert.False(puzzle.Control);
            Assert.False(rig.Cut.Elements_Act[26].GetComponent<BoxCollider>().enabled);
            Assert.True(rig.Cut.Elements_Act[27].GetComponent<Animator>().enabled);
            NoExceptions();
        }

        [Fact]
        public void MetallManTurnsNothingWhileTheMenuIsOpenAndOffZeroDoesNotWin()
        {
            Cascade_MetallMan_Puzzle puzzle = MetallMan();
            // With Menu_On set, both the W selection and the E turn must do nothing, so the codes
            // stay at their opening values {6, 5, 4}.
            rig.Menu.Menu_On = true;
            Turn(KeyCode.W, 1);
            Assert.Equal(new[] { 6, 5, 4 }, puzzle.Bodyes_Rot_Code);

            rig.Menu.Menu_On = false;
            // With the menu closed, one W turn takes the codes from {6, 5, 4} to {5, 6, 4}: the
            // first drops by one and the second rises by one. That is not a win, so control stays
            // with the player.
            Turn(KeyCode.W, 1);
            Assert.Equal(new[] { 5, 6, 4 }, puzzle.Bodyes_Rot_Code);
            Assert.False(puzzle.Win);
            Assert.True(puzzle.Control);
            NoExceptions();
        }

        // The hologram's three zones and the zone-holding main script, lit by the drone flying through them.
        Puzzle_Holograma_Code Holograma(out Collider[] zones)
        {
            // The terminal is created inactive with its code page hidden and is put in
            // Elements_Act slot 7, where the cut-scene controller can reach it.
            RAN_Terminal terminal = Inactive<RAN_Terminal>("RAN Terminal");
            terminal.EnterCodePage = Blank("Code Page");
            terminal.EnterCodePage.SetActive(false);
            rig.Cut.Elements_Act[7] = terminal.gameObject;
            // The main instance, flagged MainScript, holds the per-zone sprites, timers and
            // states. Each of these is sized three to match the three zone triggers built below.
            Puzzle_Holograma_Code main = Make<Puzzle_Holograma_Code>("Holograma", h =>
            {
                h.MainScript = true;
                h.CutSceneController = rig.Cut;
                h.Sprites = new[] { Make<SpriteRenderer>("Zone Sprite 0"), Make<SpriteRenderer>("Zone Sprite 1"), Make<SpriteRenderer>("Zone Sprite 2") };
                h._Timer = new float[3];
                h.State = new bool[3];
                h.MatHolografia = new Material(Shader.Find("Standard"));
                Wire(h);
                h.SoundAbortTR = h.SoundAbort.transform;
            });
            zones = new Collider[3];
            for (int i = 0; i < 3; i++)
            {
                // A fresh local per iteration keeps each zone's _ID right even if the callback
                // runs after the loop variable has moved on.
                int id = i;
                // Each zone is a TriggerScript instance pointing back at main with its own _ID
                // from 0 to 2. Its trigger BoxCollider is handed out through zones for the drone
                // to enter.
                Puzzle_Holograma_Code zone = Make<Puzzle_Holograma_Code>("Zone " + i, h =>
                {
                    h.TriggerScript = true;
                    h._ID = id;
                    h.Puzzle_HologramaMain = main;
                    h.CutSceneController = rig.Cut;
                    Wire(h);
                });
                zones[i] = zone.gameObject.AddComponent<BoxCollider>();
                zones[i].isTrigger = true;
            }
            EngineHost.Step();
            return main;
        }

        static Collider Drone()
        {
            return Blank("Drone").AddComponent<SphereCollider>();
        }

        [Fact]
        public void HologramaAllZonesLitAtOnceWin()
        {
            Puzzle_Holograma_Code main = Holograma(out Collider[] zones);
            Collider drone = Drone();
            foreach (Collider zone in zones)
            {
                // The zones are lit one second apart, so all three are lit within about three
                // seconds, before the first has gone dark.
                EngineHost.Enter(drone, zone);
                EngineHost.StepSeconds(1f);
            }
            EngineHost.StepSeconds(1f);

            Assert.True(main.Win);
            Assert.True(rig.Cut.Music[17].isPlaying);
            NoExceptions();
        }

        [Fact]
        public void HologramaZoneGoesDarkBeforeTheOthersAreLit()
        {
            Puzzle_Holograma_Code main = Holograma(out Collider[] zones);
            Collider drone = Drone();
            // Eight seconds after it was lit, zone 0 has gone dark. Lighting zones 1 and 2
            // afterward leaves no moment with all three lit, so the abort sound plays, sprite 0 is
            // off and there is no win.
            EngineHost.Enter(drone, zones[0]);
            EngineHost.StepSeconds(8f);
            EngineHost.Enter(drone, zones[1]);
            EngineHost.Enter(drone, zones[2]);
            EngineHost.Step();

            Assert.False(main.Win);
            Assert.False(main.Sprites[0].enabled);
            Assert.True(main.SoundAbort.isPlaying);
            NoExceptions();
        }

        // The cascade's valves and their lever; the power is on (Cascade_Power_On has run).
        Cascade_Tube_Puzzle Tubes(out TakeItem[] valves, out TakeItem lever)
        {
            AudioSource[] sounds = Sounds(6);
            // The sixth sound gets a Sound_FadeLevel aimed at that same source.
            sounds[5].gameObject.AddComponent<Sound_FadeLevel>().Sound = sounds[5];
            rig.Cut.Elements_Act[2].SetActive(false);
            Cascade_Tube_Puzzle tubes = Make<Cascade_Tube_Puzzle>("Tubes", t =>
            {
                t.CutScene_ContComp = rig.Cut;
                t.Shkala_int = new int[3];
                // Target marks for the three gauges. Shkala_int holds the current marks, which
                // start at {0, 0, 0}, so gauge 1 already matches its 0.
                t.Shkala_int_Ref = new[] { 2, 0, 3 };
                t.Shkala_TR = Points(3);
                t.Anim = new[] { Make<Animator>("Valve 0"), Make<Animator>("Valve 1"), Make<Animator>("Valve 2") };
                t.Anim_Tumbler = Make<Animator>("Tumbler");
                t.Anim_Monometr = Make<Animator>("Monometr");
                t._GO = Blanks(5);
                t.SoundGO = sounds;
                Wire(t);
            });
            // Both objects start inactive. The win test expects _GO[3] to come on, and the failure
            // test expects _GO[2] to come on.
            tubes._GO[3].SetActive(false);
            tubes._GO[2].SetActive(false);
            valves = new TakeItem[3];
            for (int i = 0; i < 3; i++)
            {
                // Copied per iteration so each valve's callback keeps its own number.
                int number = i;
                valves[i] = rig.Item("Valve " + i, v =>
                {
                    v.CascadeTube = true;
                    v.CascadeTubePuzzle = tubes;
                    v.CascadeTube_ID = 1;
                    v.CascadeTube_VentilNumber = number;
                    // Only valve 2 is the parent valve; all three share CascadeTube_ID 1.
                    v.ParentVentil = number == 2;
                });
                valves[i].gameObject.AddComponent<CapsuleCollider>();
            }
            lever = rig.Item("Lever", l =>
            {
                l.Cascade_Richag = true;
                l.CascadeTubePuzzle = tubes;
            });
            lever.gameObject.AddComponent<BoxCollider>();
            // The puzzle is given the lever's TakeItem and GameObject only after the lever exists,
            // because the lever itself needs the puzzle reference first.
            tubes.Take_Item_Richag = lever;
            tubes.TriggerRichag = lever.gameObject;
            EngineHost.Step();
            return tubes;
        }

        static void Turn(TakeItem valve, int times)
        {
            // Each use is one turn; the second between uses lets that turn play out before the
            // next.
            for (int i = 0; i < times; i++)
            {
                Use(valve);
                EngineHost.StepSeconds(1f);
            }
        }

        [Fact]
        public void TubesAtTheirMarksLetTheLeverStartTheCascade()
        {
            Cascade_Tube_Puzzle tubes = Tubes(out TakeItem[] valves, out TakeItem lever);
            // Two turns of valve 0 and one of valve 2 bring the gauges to the marks {2, 0, 3}.
            // Valve 1 is left at its matching 0.
            Turn(valves[0], 2);
            Turn(valves[2], 1);
            Use(lever);
            // Eight seconds cover the cascade start: the lever reaches On_State 7 and is untagged,
            // _GO[3] comes on and subtitle 10 is shown.
            EngineHost.StepSeconds(8f);

            Assert.True(tubes.Win);
            Assert.Equal(7, lever.On_State);
            Assert.Equal("Untagged", lever.tag);
            Assert.True(tubes._GO[3].activeSelf);
            Assert.Equal("* Dorveno_Text 10", rig.Player.SubTextController.Dorveno_Mind_Text.text);
            NoExceptions();
        }

        [Fact]
        public void TubesOffTheirMarksOrAJammedValveFailTheLever()
        {
            Cascade_Tube_Puzzle tubes = Tubes(out TakeItem[] valves, out TakeItem lever);
            // With valve 0 jammed, its two uses change nothing. The result {0, 0, 3} shows that
            // valve 2's single turn alone moved gauge 2 from 0 to 3.
            valves[0].NotWork = true;
            Turn(valves[0], 2);
            Turn(valves[2], 1);
            Assert.Equal(new[] { 0, 0, 3 }, tubes.Shkala_int);

            Use(lever);
            // After 1.5 seconds the failure has shown _GO[2], and On_State has not reached the
            // winning 7.
            EngineHost.StepSeconds(1.5f);
            Assert.False(tubes.Win);
            Assert.True(tubes._GO[2].activeSelf);
            Assert.NotEqual(7, lever.On_State);
            // Three more seconds and the lever's collider is enabled again, so the lever can be
            // pulled again.
            EngineHost.StepSeconds(3f);
            Assert.True(lever.GetComponent<BoxCollider>().enabled);
            NoExceptions();
        }

        // The melody lock's ten note buttons; the speaker is powered from the terminal that Take_Item stands for.
        Melody_Puzzle Melody(out TakeItem[] notes)
        {
            for (int i = 1; i <= 4; i++)
            {
                // Elements_Act slots 1 to 4 each get an Animator that starts disabled.
                rig.Cut.Elements_Act[i].AddComponent<Animator>().enabled = false;
            }
            // The weapon box lives on slot 31 with its lamp hidden and door animator off. The win
            // test expects the lamp to be lit.
            RAN_WeaponBox box = rig.Cut.Elements_Act[31].AddComponent<RAN_WeaponBox>();
            box.Lamp = Blank("Box Lamp");
            box.Lamp.SetActive(false);
            box.Door = Make<Animator>("Box Door", a => a.enabled = false);
            box.Take_Item = rig.Item("Box");
            rig.Cut.Elements_Act[36].SetActive(false);
            // The single checkpoint is made with 6, which the win test reads back as Level_ID.
            rig.Cut.Save_Trigger_Comp = new[] { rig.Checkpoint(6) };
            Melody_Puzzle melody = Make<Melody_Puzzle>("Melody", m =>
            {
                m.CutScene_ContComp = rig.Cut;
                // The tune to play: each digit is the index of a note button.
                m.Code_Ref = "4203";
                Wire(m);
                // Util_1_On stands for power to the speaker. The no-power test clears it and
                // expects the error sound instead of progress.
                m.Take_Item = rig.Item("Terminal", t => t.Util_1_On = true);
                m.GO_Anim = Make<Animator>("Melody Anim", a => a.enabled = false);
                m.LampGlow = Blanks(3);
                m._Rotator = new MonoBehaviour[0];
            });
            notes = new TakeItem[10];
            for (int i = 0; i < 10; i++)
            {
                // Copied per iteration so each button keeps its own note index.
                int note = i;
                notes[i] = rig.Item("Note " + i, t =>
                {
                    t.MelodyPuzzle = true;
                    t.MelodyPuzzle_Button = note;
                    t.MelodyPuzzleComp = melody;
                });
            }
            EngineHost.Step();
            return melody;
        }

        static void Play(TakeItem[] notes, string tune)
        {
            // The note button is picked by the character's digit value, so '4' - '0' is 4 and
            // "4203" presses buttons 4, 2, 0 and 3. The tune must hold only the digits 0 to 9,
            // because notes has ten entries.
            foreach (char note in tune)
            {
                Use(notes[note - '0']);
            }
        }

        [Fact]
        public void MelodyPlayedInOrderOpensTheWeaponBoxAndSaves()
        {
            Melody_Puzzle melody = Melody(out TakeItem[] notes);
            // Matches Code_Ref exactly. Half a second later Win_State is set and the box lamp is
            // lit.
            Play(notes, "4203");
            EngineHost.StepSeconds(0.5f);
            Assert.True(melody.Win_State);
            Assert.True(rig.Cut.Elements_Act[31].GetComponent<RAN_WeaponBox>().Lamp.activeSelf);

            // Three more seconds let slot 36 come on, the melody animator start and the checkpoint
            // save Level_ID 6.
            EngineHost.StepSeconds(3f);
            Assert.True(rig.Cut.Elements_Act[36].activeSelf);
            Assert.True(melody.GO_Anim.enabled);
            Assert.Equal(6, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void MelodyWithoutPowerOrOutOfOrderDoesNotOpen()
        {
            Melody_Puzzle melody = Melody(out TakeItem[] notes);
            // Without power, pressing note 4 plays the error sound and SimbolID stays at 0.
            melody.Take_Item.Util_1_On = false;
            Play(notes, "4");
            Assert.True(melody._Audio_Error.isPlaying);
            Assert.Equal(0, melody.SimbolID);

            melody.Take_Item.Util_1_On = true;
            // "4293" departs from "4203" at the third note (9 instead of 0). Three seconds later
            // SimbolID is back at 0, with no win and slot 36 still off.
            Play(notes, "4293");
            EngineHost.StepSeconds(3f);
            Assert.Equal(0, melody.SimbolID);
            Assert.False(melody.Win_State);
            Assert.False(rig.Cut.Elements_Act[36].activeSelf);
            NoExceptions();
        }

        // The medical corridor's three-dial lock, with the corridor scene its win plays.
        RAN_Medic_Puzzle Medic(out TakeItem[] dials)
        {
            // The Buratino controller and the water reflection are created inactive and placed in
            // slots 1 and 42 for the win's corridor scene.
            rig.Cut.Elements_Act[1] = Inactive<Buratino_Controller>("Buratino").gameObject;
            rig.Cut.Elements_Act[18].AddComponent<Animator>();
            GameObject water = Inactive<MirrorReflection_Water>("Water").gameObject;
            water.AddComponent<Mirror_Water_DistanceCull>();
            rig.Cut.Elements_Act[42] = water;
            for (int i = 38; i <= 40; i++)
            {
                rig.Cut.Elements_Act[i].AddComponent<SphereCollider>();
            }
            rig.Cut.Elements_Act[51].AddComponent<ParticleSystem>();
            rig.Cut.Elements_Act[36].SetActive(false);
            rig.Cut.director = new[] { Make<UnityEngine.Playables.PlayableDirector>("Director 0"), Make<UnityEngine.Playables.PlayableDirector>("Director 1") };
            // Only index 3 holds a checkpoint, made with 3; the win test reads that back as
            // Level_ID 3.
            rig.Cut.Save_Trigger_Comp = new Save_Trigger[] { null, null, null, rig.Checkpoint(3) };
            dials = new TakeItem[3];
            for (int i = 0; i < 3; i++)
            {
                dials[i] = rig.Item("Dial " + i);
                dials[i].gameObject.AddComponent<SphereCollider>();
            }
            TakeItem[] items = dials;
            GameObject lockObject = rig.Cut.Elements_Act[35];
            lockObject.AddComponent<Animator>().enabled = false;
            // The lock object is deactivated while RAN_Medic_Puzzle is added and filled, then
            // reactivated. Unity defers Awake on an inactive object, so the component wakes only
            // with every field set.
            lockObject.SetActive(false);
            RAN_Medic_Puzzle medic = lockObject.AddComponent<RAN_Medic_Puzzle>();
            medic.CutScene_ContComp = rig.Cut;
            medic.Take_Item = items;
            medic.ZamokActive = new bool[3];
            medic.ZamokRotateVector = new bool[3];
            medic.Zamok_Tr = Points(3);
            medic._GO = Blanks(1);
            medic.Zamok_Rot_Fact = new float[3];
            // Target angles for the three dials. The win test stops at 150, 40 and 310, which are
            // 6, 12 and 7 degrees away, and still opens. The failure test's 80 on dial 1 is 28
            // degrees away.
            medic.Zamok_Rot_Ref = new[] { 144f, 52f, 303f };
            medic._Sound = Sounds(2);
            lockObject.SetActive(true);
            EngineHost.Step();
            return medic;
        }

        // Looks at a dial and holds the use key for as many frames as degrees to turn (50 degrees a second).
        static void Dial(TakeItem dial, int degrees)
        {
            DoController focus = dial.GetComponent<DoController>();
            // OnFunc(true) puts the dial in focus so the held E acts on it. OffFunc releases it
            // before the next dial.
            focus.OnFunc(true);
            Hold(KeyCode.E, degrees);
            focus.OffFunc();
        }

        [Fact]
        public void MedicDialsWithinTheirRangeOpenTheCorridorAndSave()
        {
            RAN_Medic_Puzzle medic = Medic(out TakeItem[] dials);
            Dial(dials[0], 150);
            Dial(dials[1], 40);
            // Two dials set is not enough; the win needs all three.
            Assert.False(medic._Win);
            Dial(dials[2], 310);
            // 3.5 seconds let the win disable the dial colliders, run the lock animator, show slot
            // 36 and save Level_ID 3.
            EngineHost.StepSeconds(3.5f);

            Assert.True(medic._Win);
            Assert.False(dials[0].GetComponent<SphereCollider>().enabled);
            Assert.Equal(0, rig.Inventory.Tasks_Add_State[16]);
            Assert.True(rig.Cut.Elements_Act[35].GetComponent<Animator>().enabled);
            Assert.True(rig.Cut.Elements_Act[36].activeSelf);
            Assert.Equal(3, PlayerPrefs.GetInt("Level_ID"));
            NoExceptions();
        }

        [Fact]
        public void MedicDialOutOfRangeOrNotReadyDoesNotOpen()
        {
            RAN_Medic_Puzzle medic = Medic(out TakeItem[] dials);
            // A dial with MedicDoor_Ready at 0 ignores the held key, so its Zamok_Rot_Fact stays 0
            // despite 303 degrees of holding.
            dials[2].MedicDoor_Ready = 0;
            Dial(dials[0], 144);
            Dial(dials[1], 80);
            Dial(dials[2], 303);

            Assert.Equal(0f, medic.Zamok_Rot_Fact[2]);
            Assert.False(medic._Win);
            Assert.True(dials[0].GetComponent<SphereCollider>().enabled);
            // No checkpoint was saved, so the Level_ID key was never written.
            Assert.False(PlayerPrefs.HasKey("Level_ID"));
            NoExceptions();
        }

        // The car wheel's bolts, turned one by one through the player's turning task, as the wheel-set TakeItem
        // starts them.
        Niva_Puzzle Bolts(int variant = 0)
        {
            Niva_Puzzle bolts = Make<Niva_Puzzle>("Bolts", n =>
            {
                n.Bolt = Points(3);
                // Each of the three bolt points gets a child mesh, and under that a glow object
                // with a MeshRenderer.
                foreach (Transform bolt in n.Bolt)
                {
                    Transform glow = Blank("Glow").transform;
                    glow.parent = Blank("Bolt Mesh").transform;
                    glow.parent.parent = bolt;
                    glow.gameObject.AddComponent<MeshRenderer>();
                }
                n.Take_Item = rig.Item("Wheel");
                Wire(n);
            });
            EngineHost.Step();
            // The order matters: the puzzle gets the player's turning component, starts, the
            // turning task is switched on with the given variant, and then GO_Message is aimed at
            // the bolts so they receive the task's result.
            bolts.QTERotation = rig.Player.QTERotationComp;
            bolts.StartPuzzle();
            rig.Player.QTERotation_On(5f, 1, variant);
            rig.Player.QTERotationComp.GO_Message = bolts.gameObject;
            return bolts;
        }

        [Fact]
        public void QteProgressToTheMarkSendsFastPuzzleDone()
        {
            Niva_Puzzle bolts = Bolts();
            QTE_Rotation qte = rig.Player.QTERotationComp;
            // Ten idle frames with no mouse input must leave Progress at exactly zero.
            EngineHost.Step(10);
            Assert.Equal(0f, qte.Progress);

            // One forward turn reaches the mark: the bolt ID becomes 2, the done sound plays and
            // the turning task stays active.
            TurnMouse(1, 1f);
            Assert.Equal(2, bolts.ID);
            Assert.True(bolts.Done_Sound.isPlaying);
            Assert.True(rig.Player.QTERotation.activeSelf);
            NoExceptions();
        }

        // The turning task's three rings: each press of use stops the turning ring; on its mark the next ring starts,
        // off it the rings start over.
        [Fact]
        public void QteRingsStoppedOnTheirMarksSendFastPuzzleDone()
        {
            QTE_Rotation qte = rig.Player.QTERotationComp;
            // Equal, slow speeds and fixed marks make each ring's approach to its mark
            // predictable.
            qte.SpeedList = new[] { 1f, 1f, 1f };
            float[] marks = { 20f, 150f, 40f };
            for (int i = 0; i < 3; i++)
            {
                qte.Ring_Ref[i].localEulerAngles = new Vector3(0, 0, marks[i]);
            }
            // Variant 3 selects the three-ring form of the turning task; the mouse tests use
            // variant 0.
            Niva_Puzzle bolts = Bolts(3);
            // Just after the first press, RotThree_ID is still 0, so the first ring is the one
            // turning.
            EngineHost.Tap(KeyCode.E);
            Assert.Equal(0, qte.RotThree_ID);

            for (int ring = 0; ring < 3; ring++)
            {
                // Frames are stepped until the turning ring is within 2 degrees of its mark. The
                // raw difference does not wrap, so 359 degrees against a mark of 1 counts as 358
                // off.
                while (Mathf.Abs(qte.Ring[ring].localEulerAngles.z - marks[ring]) > 2f)
                {
                    EngineHost.Step();
                }
                EngineHost.Tap(KeyCode.E);
            }
            // Five frames let the result reach the bolts: bolt ID 1, and the ring index back at 0.
            EngineHost.Step(5);

            Assert.Equal(1, bolts.ID);
            Assert.Equal(0, qte.RotThree_ID);
            NoExceptions();
        }

        [Fact]
        public void QteTurnedBackwardsMakesNoProgress()
        {
            Niva_Puzzle bolts = Bolts();
            // A negative turn direction must leave Progress at zero and the bolt ID unchanged.
            TurnMouse(-3, 3f);

            Assert.Equal(0f, rig.Player.QTERotationComp.Progress);
            Assert.Equal(0, bolts.ID);
            NoExceptions();
        }

        // The winch and the barrel it holds (or the dam gate it raises), with the handle in the player's pocket.
        TakeItem Winch(bool gate, out Lebedka_Puzzle winch)
        {
            Rigidbody barrel = Make<Rigidbody>("Barrel");
            // The barrel's ConstantForce starts disabled.
            barrel.gameObject.AddComponent<ConstantForce>().enabled = false;
            Lebedka_Puzzle puzzle = Make<Lebedka_Puzzle>("Winch Puzzle", l =>
            {
                // The joint that holds the barrel. The release test expects it to be destroyed.
                l.BochkaJoint = barrel.gameObject.AddComponent<CharacterJoint>();
                l.Bochka_CenterOfMass = Blank("Centre Of Mass").transform;
                l.Tros_1 = Blank("Cable").transform;
                l.LebedkaVentil = Blank("Valve").transform;
                l.TrosFinPose = Blank("Cable End").transform;
                l.Hands = Blank("Hands").transform;
                l.targetObj = Blank("Hands Target").transform;
                l.lerpLevel_Cash_Save = 0.98f;
                Wire(l);
                // Set after Wire(l), so the gate flag and gate transform chosen for this test are
                // not overwritten.
                l.PlotinaGate = gate;
                l.PlotinaGate_TR = Blank("Gate").transform;
                l.TriggerOn = Blank("Gate Trigger");
                // The gate trigger starts off; the gate test expects it on once the gate is at its
                // top.
                l.TriggerOn.AddComponent<BoxCollider>().enabled = false;
            });
            TakeItem item = rig.Item("Winch", t =>
            {
                t.LebedkaPuzzle = true;
                t.LebedkaPuzzle_Comp = puzzle;
                t.ActionGO = new[] { Hidden("Handle"), Hidden("Hands On Winch"), Hidden("Released") };
                t.Sound = Sounds(3);
                t.SoundTake = Sound();
                t.Local_HandsAnimator = Make<Animator>("Local Hands");
            });
            // Links the hands' EventAnimation to the puzzle, so firing Lebedka_On can hand the
            // crank to it.
            item.Local_HandsAnimator.gameObject.AddComponent<EventAnimation>().LebedkaPuzzle = puzzle;
            item.gameObject.AddComponent<BoxCollider>();
            // The first quest item stands for the handle. Taking the winch clears it, and the
            // no-handle test clears it beforehand.
            rig.Inventory.Items_Quest[0] = true;
            EngineHost.Step();
            winch = puzzle;
            return item;
        }

        // The player takes the winch; the hands' grip clip, once it plays, hands over the crank (its animation
        // event, fired here as the engine's animation fires it).
        static void TakeWinch(TakeItem item)
        {
            LookAt(item);
            EngineHost.Tap(KeyCode.E);
            EngineHost.StepSeconds(1.2f);
            // The HandLebedka bool shows the grip clip was started; only then is its event fired
            // by hand.
            Assert.True(item.Local_HandsAnimator.GetBool("HandLebedka"));
            item.Local_HandsAnimator.GetComponent<EventAnimation>().Lebedka_On();
        }

        [Fact]
        public void WinchWoundToTheEndReleasesTheBarrel()
        {
            TakeItem item = Winch(false, out Lebedka_Puzzle winch);
            // One second of frames passes before the player takes the winch.
            EngineHost.StepSeconds(1f);
            TakeWinch(item);
            Assert.True(winch.Control);
            Assert.False(rig.Inventory.Items_Quest[0]);

            // Winding forward to the end, then 3.5 seconds, destroys the joint, disables the winch
            // collider, sets task 13 to 0 and plays music 3.
            TurnMouse(3, 3f);
            EngineHost.StepSeconds(3.5f);

            Assert.True(winch.Fin);
            // Unity's overloaded == reports a destroyed component as null, which Assert.Null would
            // not see through.
            Assert.True(winch.BochkaJoint == null);
            Assert.False(item.GetComponent<BoxCollider>().enabled);
            Assert.Equal(0, rig.Inventory.Tasks_Add_State[13]);
            Assert.True(rig.Cut.Music[3].isPlaying);
            NoExceptions();
        }

        [Fact]
        public void WinchRaisesTheGateToItsTop()
        {
            TakeItem item = Winch(true, out Lebedka_Puzzle winch);
            // The gate starts at Min_Gate. Six turns must leave it at exactly Max_Gate, which the
            // exact float comparison requires to be clamped rather than overshot.
            winch.PlotinaGate_TR.localPosition = new Vector3(0, 0, winch.Min_Gate);
            TakeWinch(item);
            TurnMouse(6, 6f);

            Assert.Equal(winch.Max_Gate, winch.PlotinaGate_TR.localPosition.z);
            Assert.True(winch.TriggerOn.GetComponent<BoxCollider>().enabled);
            Assert.False(winch.Control);
            NoExceptions();
        }

        [Fact]
        public void WinchWithoutTheHandleDoesNotTurn()
        {
            TakeItem item = Winch(false, out Lebedka_Puzzle winch);
            // With no handle in the pocket, using the winch gives no control, does not open the
            // turning task and shows subtitle 3.
            rig.Inventory.Items_Quest[0] = false;
            LookAt(item);
            EngineHost.Tap(KeyCode.E);
            EngineHost.StepSeconds(2f);

            Assert.False(winch.Control);
            Assert.False(rig.Player.QTERotation.activeSelf);
            Assert.Equal("* Dorveno_Text 3", rig.Player.SubTextController.Dorveno_Mind_Text.text);
            NoExceptions();
        }

        // The claw machine: its coin slot, its control desk and the claw carriage, parked at home (the chute corner),
        // with a prize lying below the carriage's reach.
        Slotmashine ClawMachine(out TakeItem coinSlot, out TakeItem desk, out Rigidbody prize)
        {
            Transform horizontal = Blank("Carriage").transform;
            // Home position: the carriage at x 0.62 with its arm raised 0.05, and the claw and
            // grip hung beneath in that chain.
            horizontal.localPosition = new Vector3(0.62f, 0, 0);
            Transform vertical = Blank("Carriage Arm").transform;
            vertical.parent = horizontal;
            vertical.localPosition = new Vector3(0, 0.05f, 0);
            Animator claw = Make<Animator>("Claw");
            claw.transform.parent = vertical;
            Transform grip = Blank("Grip").transform;
            grip.parent = claw.transform;
            Slotmashine machine = Make<Slotmashine>("Claw Machine", m =>
            {
                // The main instance points Slot_mashine at itself.
                m.Slot_mashine = m;
                m.MainComp = true;
                m.CutScene_ContComp = rig.Cut;
                m.Root_Horiz = horizontal;
                m.Root_Vert = vertical;
                m.Lapa = claw;
                m.LapaRigid = claw.gameObject.AddComponent<Rigidbody>();
                m.TargetPoint = grip;
                // Bit 9 only (512), matching the prize's layer 9, so the claw's overlap queries
                // consider the prize and nothing else.
                m.Layer_Mask = 1 << 9;
                m.CameraTarget = Blank("Camera Target").transform;
                m.Richag = Make<Animator>("Lever");
                m._Sound = Sounds(7);
            });
            coinSlot = rig.Item("Coin Slot", t =>
            {
                t.Slotmashine_Coin = true;
                t.Slot_Mashine = machine;
                t.Subtitles_Individ = 1012;
            });
            coinSlot.gameObject.AddComponent<BoxCollider>();
            GameObject slot = coinSlot.gameObject;
            desk = rig.Item("Desk", t =>
            {
                t.Slotmashine = true;
                t.Slot_Mashine = machine;
                // The desk lists the coin slot object among its action objects, so the two
                // TakeItems refer to each other.
                t.ActionGO = new[] { Blank("Desk Prompt"), slot };
            });
            // The desk starts unusable; a paid coin is what enables its collider, and the no-coin
            // test expects it to stay disabled.
            desk.gameObject.AddComponent<BoxCollider>().enabled = false;
            // Set after the desk exists, closing the circular reference between slot and desk.
            coinSlot.ActionGO = new[] { desk.gameObject, Hidden("Coin In") };
            machine.Take_Item = desk;
            prize = Make<Rigidbody>("Prize");
            prize.gameObject.layer = 9;
            // A 0.1-unit box on layer 9, placed below and to the side of home where the steering
            // in the grab test ends up.
            prize.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
            prize.transform.position = new Vector3(-0.18f, -0.25f, -0.5f);
            EngineHost.Step();
            return machine;
        }

        [Fact]
        public void ClawSteeredOverThePrizeGrabsIt()
        {
            Slotmashine machine = ClawMachine(out TakeItem coinSlot, out TakeItem desk, out Rigidbody prize);
            // Item 19 and one coin let the coin slot start a session. After the grab, Coins is 0.
            rig.Inventory.ItemsAll[19] = true;
            rig.Inventory.Coins = 1;
            Use(coinSlot);
            EngineHost.StepSeconds(1.1f);
            Assert.True(machine.Slotmashine_Session);
            Use(desk);
            EngineHost.StepSeconds(1.1f);
            Assert.True(machine.Control);

            // 100 frames of D and 75 of S steer the carriage over the prize. E then drops the
            // claw, which takes control away and leaves ZoneNull false.
            Hold(KeyCode.D, 100);
            Hold(KeyCode.S, 75);
            EngineHost.Tap(KeyCode.E);
            Assert.False(machine.Control);
            Assert.False(machine.ZoneNull);

            // The drop clip lowers the claw and, at the bottom, closes it (its LapaClose event); then it rises.
            // The engine's overlap query finds the prize under the claw; the stand-in's finds nothing, so it is handed over.
            machine.Lapa.transform.localPosition = new Vector3(0, 0, -0.5f);
            machine.LapaClose();
            machine.FactTarget = prize.transform;
            EngineHost.StepSeconds(1f);
            machine.Lapa.transform.localPosition = Vector3.zero;
            EngineHost.StepSeconds(1f);

            // A grabbed prize is made kinematic and held within 0.01 of the grip point.
            Assert.True(prize.isKinematic);
            Assert.True(Vector3.Distance(machine.TargetPoint.position, prize.transform.position) < 0.01f);
            Assert.Equal(0, rig.Inventory.Coins);
            NoExceptions();
        }

        [Fact]
        public void ClawMachineWithoutACoinStartsNoSession()
        {
            Slotmashine machine = ClawMachine(out TakeItem coinSlot, out TakeItem desk, out Rigidbody prize);
            // With no coin, the slot starts no session, leaves the desk collider off and shows
            // subtitle 7.
            Use(coinSlot);
            EngineHost.StepSeconds(1.1f);

            Assert.False(machine.Slotmashine_Session);
            Assert.False(desk.GetComponent<BoxCollider>().enabled);
            Assert.Equal("* Dorveno_Text 7", rig.Player.SubTextController.Dorveno_Mind_Text.text);
            NoExceptions();
        }
    }
}
