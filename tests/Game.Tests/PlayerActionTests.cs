/*
 * Tests what the use key does on level objects. Each test builds and activates a PlayerRig and
 * places a usable ToolAction or TakeItem with one mode flag set. It presses E on that object
 * through Use, then drives keys and mouse axes through EngineHost for set spans of seconds. It
 * checks the object's state flags and the inventory's PlayerBusy, which must be cleared once an
 * action ends or is refused.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // What the use key does on a ToolAction: the ladder, the lever, the bed, the campfire.
    public class PlayerActionTests : GameTest
    {
        [Fact]
        public void LadderIsClimbedToTheTop()
        {
            PlayerRig rig = new PlayerRig().Activate();
            ToolAction ladder = rig.Usable<ToolAction>("Ladder", t =>
            {
                t.Stairs = true;
                // The top marker is 1 m up and the pose 1.5 m up and 0.5 m forward; the climb
                // check asks for more than 0.8 m.
                t.UpMarker.localPosition = new Vector3(0f, 1f, 0f);
                t.UpPose.localPosition = new Vector3(0f, 1.5f, 0.5f);
            });
            float start = rig.Root.transform.position.y;

            rig.Use(ladder);
            // Using the ladder enters stairs mode and marks the player busy at once, before any
            // step.
            Assert.True(ladder.StairsOn && rig.Inventar.PlayerBusy);
            EngineHost.KeyDown(KeyCode.W);
            EngineHost.StepSeconds(4.5f);
            Assert.True(rig.Root.transform.position.y > start + 0.8f);
            EngineHost.KeyUp(KeyCode.W);
            // Released W and 3 s more let the climb finish; then stairs mode and busy are cleared,
            // and camera control and the CharacterController are back on.
            EngineHost.StepSeconds(3f);

            Assert.False(ladder.StairsOn || rig.Inventar.PlayerBusy);
            Assert.True(rig.Player.CameraControl && rig.Body.enabled);
            NoExceptions();
        }

        [Fact]
        public void LeverGivesWayToTheToolWorkedByTheMouse()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Item 2 is the tool; the next test shows the lever refuses to start without it.
            rig.TakeInHand(2);
            ToolAction lever = rig.Usable<ToolAction>("Lever", t => t.ToolRichag = true);

            rig.Use(lever);
            // 0.8 s lets the lever's entry finish before the mouse works it.
            EngineHost.StepSeconds(0.8f);
            Assert.True(lever.ToolRichagEnter);
            // Negative Mouse X held for 5 s works the lever until On_State reads 1.
            EngineHost.SetAxis("Mouse X", -10f);
            EngineHost.StepSeconds(5f);
            EngineHost.SetAxis("Mouse X", 0f);
            EngineHost.StepSeconds(2f);

            Assert.Equal(1, lever.On_State);
            Assert.False(rig.Inventar.PlayerBusy);
            NoExceptions();
        }

        [Fact]
        public void LeverWithoutTheToolDoesNotStart()
        {
            PlayerRig rig = new PlayerRig().Activate();
            ToolAction lever = rig.Usable<ToolAction>("Lever", t => t.ToolRichag = true);

            rig.Use(lever);
            EngineHost.StepSeconds(1f);

            Assert.False(lever.ToolRichagEnter || rig.Inventar.PlayerBusy);
            NoExceptions();
        }

        [Fact]
        public void BedSleepsOnceTheMouseRocksIt()
        {
            PlayerRig rig = new PlayerRig().Activate();
            ToolAction bed = rig.Usable<ToolAction>("Bed", t => t.Sleep = true);

            rig.Use(bed);
            Assert.True(bed.SleepOn && rig.Inventar.PlayerBusy);
            // Positive Mouse X for 4 s rocks the bed; 3 s at rest lets sleep finish.
            EngineHost.SetAxis("Mouse X", 10f);
            EngineHost.StepSeconds(4f);
            EngineHost.SetAxis("Mouse X", 0f);
            EngineHost.StepSeconds(3f);

            Assert.True(bed.SleepDone && rig.Menu.CutSceneOn);
            // The black screen is checked on the player's screen-effects animator.
            Assert.True(rig.Player.ScreensFX_Anim.GetBool("BlackOn"));
            NoExceptions();
        }

        [Fact]
        public void HoldingUseGetsOutOfBed()
        {
            PlayerRig rig = new PlayerRig().Activate();
            ToolAction bed = rig.Usable<ToolAction>("Bed", t => { t.Sleep = true; t.ExitPressE = true; });

            rig.Use(bed);
            // E is held, not tapped: with ExitPressE set, holding it for 1.5 s leaves the bed and
            // clears every flag.
            EngineHost.KeyDown(KeyCode.E);
            EngineHost.StepSeconds(1.5f);

            Assert.False(bed.SleepOn || bed.SleepDone || rig.Inventar.PlayerBusy);
            NoExceptions();
        }

        [Fact]
        public void CampfireLightsOnlyWithALighter()
        {
            PlayerRig rig = new PlayerRig().Activate();
            ToolAction fire = rig.Usable<ToolAction>("Campfire", t =>
            {
                t.Koster = true;
                t.gameObject.AddComponent<SphereCollider>();
                // The particle systems on ActionGO[1] and [2] give the fire code something to
                // play.
                t.ActionGO[1].AddComponent<ParticleSystem>();
                t.ActionGO[2].AddComponent<ParticleSystem>();
            });

            rig.Use(fire);
            // The first use has no item 18, so the fire stays unlit after 2.5 s.
            EngineHost.StepSeconds(2.5f);
            Assert.False(fire.Koster_On);
            rig.Inventar.ItemsAll[18] = true;
            rig.Inventar.Zashigalka_Level = 1f;
            // The second use needs no extra stepping: the fire is lit as the tap returns.
            rig.Use(fire);

            Assert.True(fire.Koster_On && fire.ActionGO[0].activeSelf);
            Assert.True(fire.ActionGO[1].GetComponent<ParticleSystem>().isPlaying);
            NoExceptions();
        }

        [Fact]
        public void HeaterDrawsPowerWhileOnAndNoneOnceSwitchedOff()
        {
            PlayerRig rig = new PlayerRig().Activate();
            TakeItem plug = rig.Usable<TakeItem>("Heater", t =>
            {
                t.Obogrevatel = true;
                t.ExitPressE = true;
                t.ActionGO[0].AddComponent<Animator>();
                t.ActionGO[1].AddComponent<Animator>();
                t.PlayerPoseTarget.localPosition = new Vector3(0f, -1f, -1f);
                t.PlayerTarget.localPosition = new Vector3(0f, 0f, -1f);
                // The heater component starts switched off; the test reads ObogrevOn and the power
                // drain after use.
                t.gameObject.AddComponent<Obogrevatel>().enabled = false;
            });
            Obogrevatel heater = plug.GetComponent<Obogrevatel>();
            Frost_System frost = rig.Level.FrostSystem = rig.Place<Frost_System>("Frost");
            // Power starts at 5, so any drain during the 3 s shows as a value below 5.
            rig.Inventar.CondensatorPower = 5f;

            rig.Use(plug);
            EngineHost.StepSeconds(3f);
            Assert.True(heater.ObogrevOn && frost.KosterTeplo && rig.Inventar.CondensatorPower < 5f);
            // Holding use leaves: the heater goes off at once and its component is switched off 1.2 s later.
            EngineHost.KeyDown(KeyCode.E);
            // Steps until ObogrevOn clears, at most 100 frames, so E is let go right after
            // leaving.
            for (int frame = 0; frame < 100 && heater.ObogrevOn; frame++)
            {
                EngineHost.Step();
            }
            EngineHost.KeyUp(KeyCode.E);
            // Power read at leaving must not move over the next 2 s, which also covers the 1.2 s
            // before the component is switched off.
            float left = rig.Inventar.CondensatorPower;
            EngineHost.StepSeconds(2f);

            Assert.False(heater.enabled);
            Assert.Equal(left, rig.Inventar.CondensatorPower);
            NoExceptions();
        }
    }
}
