/*
 * Vehicle behaviour is driven through the player's own use action. Each test builds its objects
 * with Make and Blank, puts a TakeItem or ToolAction beside a DoController, looks at it and taps
 * E, then steps engine time and checks the state the scripts leave. The level rig and the Niva car
 * are fields set in the constructor; xUnit builds a new instance for each test, so no test sees
 * another's objects. The radio must exist before any radio button, because a button copies the
 * radio's AudioComp when it is wired.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    public class VehicleTests : GameTest
    {
        readonly LevelRig level;
        readonly MSVehicleControllerFree car;

        /// <summary>
        /// Runs once per test, before the test method, giving every test a fresh level and car.
        /// </summary>
        public VehicleTests()
        {
            level = new LevelRig();
            car = Off<MSVehicleControllerFree>("Niva");
        }

        // Something usable by the car (a door, a radio button, the toy car's remote): its TakeItem and the
        // DoController that the player's look raycast finds.
        TakeItem CarPart(string name, System.Action<TakeItem> wire)
        {
            return Make<DoController>(name, d =>
            {
                // The TakeItem sits on the DoController's own object and is stored in Take_Item,
                // so the trailing .Take_Item returns it.
                TakeItem part = d.Take_Item = d.gameObject.AddComponent<TakeItem>();
                // Ties the part to the car, so using it acts on this test's Niva.
                part.Car_Component = car.gameObject;
                Blank(d, "MeshContur:0", "MeshContur_Skin:0");
                // Runs after the shared wiring, so a caller's settings win over the defaults
                // above.
                wire(part);
            }).Take_Item;
        }

        // The player looks at it and presses the use key.
        void Use(Component part)
        {
            // The look target is the part's DoController; a part built without one has nothing to
            // aim at.
            level.LookAt(part.GetComponent<DoController>());
            EngineHost.Tap(KeyCode.E);
        }

        // The driver's door, with the seat and the key it reads.
        TakeItem Door()
        {
            return CarPart("Door_Driver", d =>
            {
                d.NivaCar = true;
                d.NivaCar_CompOn = true;
                Blank(d, "ActionGO:2", "PlayerPoseTarget", "PlayerTarget", "SpeedCar");
                d.ActionGO[0].AddComponent<Animator>();
                // The door's third action object is the ignition key, itself a car part with
                // NivaCar_TryEngineStart set to 2; the first two entries stay as Blank made them.
                d.ActionGO = new[] { d.ActionGO[0], d.ActionGO[1], CarPart("Key", k => k.NivaCar_TryEngineStart = 2).gameObject };
                // The speed readout starts at "0" rather than empty text.
                d.SpeedCar.text = "0";
                // The door's raycast object hangs under the door's transform.
                d.Car_DoorRaycast = Make<CarDoorRaycast>("DoorRay", r => Blank(r, "RayTR"), d.transform);
            });
        }

        [Fact]
        public void EnteringTheCarHandsTheControlsToTheVehicle()
        {
            // The car's radio, which getting in hands the menu's track list.
            Radio(true);
            // Built after the radio, because getting in hands the radio the menu's track list.
            TakeItem door = Door();

            Use(door);
            // 2.2 s covers the walk to the seat before the controls change hands.
            EngineHost.StepSeconds(2.2f);

            Assert.True(car.enabled);
            Assert.True(car.isInsideTheCar);
            Assert.Same(door.ActionGO[1].transform, level.Player.PlayerPoseTarget);
            Assert.False(level.Player.controller.enabled);
            // Once the car holds the controls, the "Car_Forw_Back" axis at 1 shows up one frame
            // later as verticalInput 1.
            EngineHost.SetAxis("Car_Forw_Back", 1f);
            EngineHost.Step();
            Assert.Equal(1f, car.verticalInput);
            NoExceptions();
        }

        [Fact]
        public void CarRadioSwitchesOnChangesTrackAndVolume()
        {
            // Cassettes 0 and 2 are owned and 1 is not, so switching tracks skips track 1.
            CarRadio radio = Radio(true, false, true);
            // Volume starts at 0.5, so one press of louder should give 0.6.
            radio.AudioComp.volume = 0.5f;
            TakeItem power = RadioButton("Radio_Power", b => b.Niva_Radio = true);
            TakeItem next = RadioButton("Radio_Next", b => b.Niva_Radio_Plus = true);
            TakeItem back = RadioButton("Radio_Back", b => b.Niva_Radio_Minus = true);
            TakeItem louder = RadioButton("Radio_Louder", b => b.Niva_Radio_Vol_Plus = true);

            Use(power);
            Assert.True(radio.RadioOn);
            Assert.True(radio.AudioComp.isPlaying);
            Assert.Same(radio.Track[0], radio.AudioComp.clip);

            // Next from track 0 passes the missing cassette 1 and lands on 2.
            Use(next);
            Assert.Equal(2, radio.Track_ID);
            Assert.Same(radio.Track[2], radio.AudioComp.clip);
            Use(back);
            Assert.Equal(0, radio.Track_ID);
            Assert.Same(radio.Track[0], radio.AudioComp.clip);
            Assert.True(radio.AudioComp.isPlaying);
            // Back from track 0 wraps round to the last owned track, 2.
            Use(back);
            Assert.Equal(2, radio.Track_ID);

            Use(louder);
            // Compared to 3 decimal places, since 0.5 plus 0.1 need not equal 0.6 exactly in
            // float; the readout shows six dots at 0.6.
            Assert.Equal(0.6f, radio.AudioComp.volume, 3);
            Assert.Equal("......", radio.TextVolume.text);

            // The same power button turns the radio off again and stops playback.
            Use(power);
            Assert.False(radio.RadioOn);
            Assert.False(radio.AudioComp.isPlaying);
            NoExceptions();
        }

        [Fact]
        public void RadioStaysOffWithoutTheFirstCassette()
        {
            // Only cassette 1 is owned, and without cassette 0 neither power nor next may change
            // anything.
            CarRadio radio = Radio(false, true);

            Use(RadioButton("Radio_Power", b => b.Niva_Radio = true));
            Use(RadioButton("Radio_Next", b => b.Niva_Radio_Plus = true));

            Assert.False(radio.RadioOn);
            Assert.False(radio.AudioComp.isPlaying);
            // Next leaves Track_ID at 0 while the radio is off.
            Assert.Equal(0, radio.Track_ID);
            NoExceptions();
        }

        // The player's own tracks, Track_0.mp3 and Track_1.mp3 in the data folder, loaded by the menu's PlayersCarTrack
        // at its start.
        [Fact]
        public void CarRadioPlaysThePlayersOwnTrackOnceThePlayerGetsIn()
        {
            // Both files are written before the menu's PlayersCarTrack starts, so its start can
            // find them.
            File.WriteAllBytes(Path.Combine(DataPath, "Track_0.mp3"), SilentMp3(39));
            File.WriteAllBytes(Path.Combine(DataPath, "Track_1.mp3"), SilentMp3(39));
            // Stored in the menu's field and kept locally, so the test can read the clip the menu
            // loaded.
            PlayersCarTrack tracks = level.Menu.PlayersCarTrack_Comp = Make<PlayersCarTrack>("PlayersCarTrack", t =>
            {
                t.Menu_Script = level.Menu;
                // Two empty slots, one for each file written above.
                t.PlayerTrack = new AudioClip[2];
            });
            CarRadio radio = Radio(true, true);
            // A tenth of a second gives the track loader time to fill slot 0 before the player
            // gets in.
            EngineHost.StepSeconds(0.1f);

            Use(Door());
            EngineHost.StepSeconds(2.2f);
            Use(RadioButton("Radio_Power", b => b.Niva_Radio = true));

            // A null slot here means the file was not loaded, not that the radio chose a different
            // clip.
            Assert.NotNull(tracks.PlayerTrack[0]);
            Assert.Same(tracks.PlayerTrack[0], radio.AudioComp.clip);
            Assert.True(radio.AudioComp.isPlaying);
            NoExceptions();
        }

        // The car's radio with the cassettes collected so far (the menu's and the radio's track states).
        CarRadio Radio(params bool[] cassettes)
        {
            // Assigned to car.Car_Radio, which RadioButton reads later, and placed under the car's
            // transform.
            CarRadio radio = car.Car_Radio = Make<CarRadio>("Radio", r =>
            {
                Blank(r, "AudioComp", "AudioHighEffect", "TextTrack1", "TextTrack2", "TextVolume", "RadioButton",
                    "Track:" + cassettes.Length);
                // One cassette array serves as both the radio's TrackState and the menu's
                // Audio_State, so they cannot disagree.
                r.TrackState = cassettes;
            }, car.transform);
            level.Menu.Audio_State = cassettes;
            return radio;
        }

        // A radio button inside the car, usable while the player sits in it.
        TakeItem RadioButton(string name, System.Action<TakeItem> wire)
        {
            return CarPart(name, b =>
            {
                // These buttons are marked as in-car interactive, used from the seat.
                b.NivaInteractive = true;
                Blank(b, "ActionGO:2", "SoundTake");
                // Needs car.Car_Radio to be set already; calling this before Radio fails at this
                // line.
                b.Niva_Radio_Vol = car.Car_Radio.AudioComp;
                wire(b);
            });
        }

        [Fact]
        public void ToyCarDrivesFromThePlayersInput()
        {
            Car_Toy_Controller toy = Make<Car_Toy_Controller>("Car_Toy", c =>
                Blank(c, "CarMat", "CarScreenMat", "CarCamera", "CarRigid", "MotorSound", "Wheels:4"));
            toy.MotorSound.clip = Clip("Motor");
            // The hand locomotion gets a two-entry Stick_Cash array before the remote is used.
            level.Inventory.Hand_Locomotion.Stick_Cash = new Vector3[2];
            Blank(level.Player, "Hands_Kofta", "Hands_Kurtka", "Hands_Kofta_Nogty:0");
            TakeItem remote = CarPart("Car_Toy_Remote", t =>
            {
                t.Car_Toy = true;
                t.Car_Toy_Component = toy;
                Blank(t, "ActionGO:1");
                t.gameObject.AddComponent<BoxCollider>();
            });

            // Using the remote switches the toy car's controller on within a second.
            Use(remote);
            EngineHost.StepSeconds(1f);
            Assert.True(toy.enabled);

            // The player's walk input (made by the player's own Update from the forward key) and the steer key.
            level.Player.ForwWalk = 1f;
            // A is held down, not tapped, so steering lasts the whole second that follows.
            EngineHost.KeyDown(KeyCode.A);
            EngineHost.StepSeconds(1f);

            // Speed is measured along the toy's own forward axis, so a sideways slide would not
            // pass.
            Assert.True(Vector3.Dot(toy.CarRigid.velocity, toy.transform.forward) > 1f);
            Assert.True(toy.Left_Right < -0.5f);
            // A front wheel turned more than 10 degrees below 270 shows the left steer reached the
            // wheel.
            Assert.True(toy.Wheels[0].localEulerAngles.y < 270f - 10f);
            Assert.True(toy.MotorSound.isPlaying);
            NoExceptions();
        }

        // A usable part of the boat: its ToolAction with its own trigger, and the DoController the look raycast
        // finds.
        static ToolAction BoatPart(string name, System.Action<ToolAction> wire, Transform parent = null)
        {
            // Each boat part gets a ToolAction and a BoxCollider; the test tracks a part's
            // readiness through that collider's enabled flag.
            return Make<DoController>(name, d =>
            {
                ToolAction part = d.Tool_Action = d.gameObject.AddComponent<ToolAction>();
                d.gameObject.AddComponent<BoxCollider>();
                Blank(d, "MeshContur:1", "MeshContur_Skin:0");
                wire(part);
            }, parent).Tool_Action;
        }

        [Fact]
        public void BoatDrivesAndLeavesOnceTheStarterAndFuelAreFitted()
        {
            Boat_Script boat = Make<Boat_Script>("Boat", b =>
            {
                // The boat starts at z 10, nearer the dock at z 6 than the one at z 60.
                b.transform.position = new Vector3(0f, 0f, 10f);
                b.BoatRigid = b.gameObject.AddComponent<Rigidbody>();
                b.BoatTR = b.transform;
                Blank(b, "BoatMarker", "TrailRenderGO:2", "BoatBody", "BoatAnim", "BoatMarkerDetector", "BoatCamera",
                    "BoatCamera_Cam", "WaterVave:3", "Water_DistortPart:4", "WngineWaterPart", "SoundBoatMotor_Movie",
                    "SoundBoatMotor_Idle", "SoundStartEngine", "SoundStartEngine2", "SoundSetBenz", "SoundSetKarbur", "SoundBoatSit",
                    "SoundBoatOut", "CameraTargetNew_Rot", "BoatUpPoint", "BoatDownPoint", "Nos", "PlayerTarget");
                // BoatUpPoint sits one unit above the boat.
                b.BoatUpPoint.localPosition = Vector3.up;
            });
            ToolAction seat = BoatPart("Boat_Seat", t =>
            {
                t.Boat_Main = true;
                t.ActionGO = new[] { boat.gameObject };
            });
            // The seat is the boat's engine-start trigger; its collider comes on only after the
            // engine puzzle.
            boat.EngineStartTrigger = seat.gameObject;
            ToolAction engine = BoatPart("Boat_Engine", t =>
            {
                t.Boat_FirstStart = true;
                Blank(t, "ActionGO:6", "RotatorScript");
                // Index 0 points the engine at the seat and index 3 at the boat; 1 and 2 get
                // Animators and 5 a ParticleSystem.
                t.ActionGO[0] = seat.gameObject;
                t.ActionGO[1].AddComponent<Animator>();
                t.ActionGO[2].AddComponent<Animator>();
                t.ActionGO[3] = boat.gameObject;
                t.ActionGO[5].AddComponent<ParticleSystem>();
            });
            ToolAction starter = BoatPart("Boat_Starter", t =>
            {
                t.Boat_StarterSet = true;
                Blank(t, "ActionGO:2");
                // The starter's action list becomes engine, its own second object, then boat.
                t.ActionGO = new[] { engine.gameObject, t.ActionGO[1], boat.gameObject };
            });
            ToolAction fuel = BoatPart("Boat_Benz", t =>
            {
                t.Boat_BenzSet = true;
                t.ActionGO = new[] { engine.gameObject, boat.gameObject };
            });
            ToolAction exit = BoatPart("Boat_Exit", t =>
            {
                t.Boat_Exit = true;
                Blank(t, "ActionGO:6");
                t.ActionGO[0] = boat.gameObject;
                t.ActionGO[1] = seat.gameObject;
                // The two docks and the markers that pick the nearer one, out on the shore.
                for (int i = 2; i < 6; i++)
                {
                    // Detached from the exit, which sits under the boat, so these points stay put
                    // on the shore while the boat moves; even indices go to z 6, odd to z 60.
                    t.ActionGO[i].transform.SetParent(null, false);
                    t.ActionGO[i].transform.position = new Vector3(0f, 0f, i % 2 == 0 ? 6f : 60f);
                }
            }, boat.transform);
            Blank(level.Player, "QTERotation", "QTERotationGUI", "QTERotationGUI_Center", "QTERotationGUI_LR",
                "QTERotationGUI_RotThree", "QTERotationComp");
            Blank(level.Player.QTERotationComp, "Shkala", "ShkalaCenter", "Shkala_LR_Center", "GUI_Point", "Ring:3", "RingPoint:1",
                "RingPoint_ref:1", "SoundMetallRotScrip");
            Blank(level.Player.Player_SoundController, "QTE_On", "QTE_Off", "QTE_Loop", "QTE_Shkala", "Take_Item_Base_Clip:1");
            // The boat's save point, already reached in this run, and the chapter's music.
            Blank(level.CutScene, "Save_Trigger_Comp:5", "Music:7");
            // The boat's save trigger gets the menu it reports to.
            level.CutScene.Save_Trigger_Comp[4].Menu_Script = level.Menu;
            level.Menu.FactLevelNumber = level.Menu.Glava_ID = 1;
            level.Inventory.Items_Quest = new bool[14];
            // Quest item slots 12 and 13 are set true; the other twelve of the 14 stay false.
            level.Inventory.Items_Quest[12] = level.Inventory.Items_Quest[13] = true;
            level.Inventory.Tasks_Main_State = new int[40];
            // One frame lets the new objects start before the first use.
            EngineHost.Step();

            Use(starter);
            EngineHost.StepSeconds(1.5f);
            // Fitting the starter marks the engine as done and turns its collider off until fuel
            // is added.
            Assert.True(engine.Boat_StarterDone);
            Assert.False(engine.GetComponent<BoxCollider>().enabled);
            Use(fuel);
            EngineHost.StepSeconds(1.5f);
            // Fuel brings the engine's collider back, so the engine can be used.
            Assert.True(engine.GetComponent<BoxCollider>().enabled);

            // The engine's start puzzle: the player's QTE sends its win to the engine when the rings are done.
            Use(engine);
            EngineHost.StepSeconds(1f);
            // The win is sent straight to the object the QTE reports to, instead of solving the
            // rings.
            level.Player.QTERotationComp.GO_Message.SendMessage("Fast_Puzzle_Done");
            EngineHost.StepSeconds(5.5f);
            // After 5.5 s the seat's collider is on, so the player can now sit.
            Assert.True(seat.GetComponent<BoxCollider>().enabled);

            Use(seat);
            EngineHost.StepSeconds(3f);
            Assert.True(boat.Control);
            Assert.True(level.Player.InBoat);
            EngineHost.KeyDown(KeyCode.W);
            EngineHost.StepSeconds(1f);
            EngineHost.KeyUp(KeyCode.W);
            // W is held for one second and released before measuring speed along the boat's
            // forward axis.
            Assert.True(Vector3.Dot(boat.BoatRigid.velocity, boat.transform.forward) > 1f);

            Use(exit);
            EngineHost.StepSeconds(2f);
            Assert.False(level.Player.InBoat);
            Assert.False(boat.Control);
            Assert.True(boat.BoatRigid.isKinematic);
            // The boat ends within 0.05 of the z 6 point, the one nearer its start.
            Assert.True(Vector3.Distance(new Vector3(0f, 0f, 6f), boat.transform.position) < 0.05f);
            NoExceptions();
        }

        [Fact]
        public void ACarOnItsPathThatDoesNotFaceItsHeadingKeepsItsRotation()
        {
            // Left inactive so the path is fully wired before the component wakes.
            GameObject ride = Blank("PathCar", active: false);
            Spline_Movie path = ride.AddComponent<Spline_Movie>();
            path.xform = ride.transform;
            path.waypoints = new[] { Blank("Point").transform };
            // One waypoint at (10, 0, 10); with faceHeading false, moving toward it must not turn
            // the car.
            path.waypoints[0].position = new Vector3(10f, 0f, 10f);
            path.FX_On = new GameObject[0];
            path.faceHeading = false;
            ride.SetActive(true);
            EngineHost.StepSeconds(2f);

            // After 2 s the car must be past z 3 on its way while its rotation is still identity.
            Assert.True(ride.transform.position.z > 3f);
            Assert.Equal(Quaternion.identity, ride.transform.rotation);
            NoExceptions();
        }
    }
}
