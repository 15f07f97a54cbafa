/*
 * Drives a PlayerRig through simulated keys, mouse axes, trigger contacts and timed frame steps.
 * It then reads the player, inventory, damage and level fields to check movement, looking,
 * pickups, weapon selection, healing, damage and death. Each test builds its own rig, feeds input
 * through EngineHost, and advances time with Step or StepSeconds so the game's update code runs.
 * Most tests end with NoExceptions. Several set fields such as DifID, Heal or MedicPack directly
 * beforehand, so the result turns on that one value.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The player: moving and looking, taking things, the inventory, damage and death.
    public class PlayerTests : GameTest
    {
        [Fact]
        public void KeysWalkRunAndCrouchAndTheMouseTurns()
        {
            PlayerRig rig = new PlayerRig().Activate();

            // The walking speed is read only after a full second of W, so the body has had time to
            // gather forward speed along z.
            EngineHost.KeyDown(KeyCode.W);
            EngineHost.StepSeconds(1f);
            float walk = rig.Body.velocity.z;
            // Shift is pressed while W is still held, so the second reading is the running speed,
            // which must exceed the walking speed.
            EngineHost.KeyDown(KeyCode.LeftShift);
            EngineHost.StepSeconds(1f);
            float run = rig.Body.velocity.z;
            EngineHost.KeyUp(KeyCode.LeftShift);
            // Control is tapped rather than held, and SitState is still expected to be true at the
            // end, so a single tap should leave the player crouched; two seconds let the speed
            // drop to the crouching value.
            EngineHost.Tap(KeyCode.LeftControl);
            EngineHost.StepSeconds(2f);
            float crouch = rig.Body.velocity.z;
            // W is released before the mouse input, so the angle checks below reflect the mouse
            // alone.
            EngineHost.KeyUp(KeyCode.W);
            // The angle checks only need the root's yaw and the camera's local x angle to have
            // moved past one degree after 0.2 s of input.
            EngineHost.SetAxis("Mouse X", 1f);
            EngineHost.SetAxis("Mouse Y", 1f);
            EngineHost.StepSeconds(0.2f);

            // The message carries all three speeds, so a failed comparison shows which reading is
            // out of order.
            Assert.True(walk > 1f && run > walk && crouch < walk, walk + " " + run + " " + crouch);
            Assert.True(rig.Player.SitState);
            Assert.True(rig.Root.transform.eulerAngles.y > 1f);
            Assert.True(rig.Player.PlayerCamera_TR.localEulerAngles.x > 1f);
            NoExceptions();
        }

        // The camera's pitch, positive looking down, from where it faces.
        static float Pitch(PlayerRig rig)
        {
            // Only the camera's local rotation is used, so turning the root does not change this
            // value.
            return Vector3.SignedAngle(Vector3.forward, rig.Player.PlayerCamera_TR.localRotation * Vector3.forward, Vector3.right);
        }

        [Fact]
        public void TheMouseTiltsTheViewDownAndUpAsFarAsTheLimits()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Level is read before any input, so the test can also check that the camera starts
            // within a degree of horizontal.
            float level = Pitch(rig);

            EngineHost.SetAxis("Mouse Y", -1f);
            EngineHost.StepSeconds(1f);
            float down = Pitch(rig);
            // Upward input runs for 1.5 s because it has to cover the 75 degrees back to level and
            // then 80 more to the upper limit, 155 degrees in all.
            EngineHost.SetAxis("Mouse Y", 1f);
            EngineHost.StepSeconds(1.5f);
            float up = Pitch(rig);

            // Degrees down from level: the look stops at 75 down and 80 up.
            Assert.True(Mathf.Abs(level) < 1f && Mathf.Abs(down - 75f) < 1f && Mathf.Abs(up + 80f) < 1f, "level " + level + ", down " + down + ", up " + up);
            NoExceptions();
        }

        [Fact]
        public void UseKeyTakesTheItemLookedAt()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Usable creates an item that the rig can use, and the lambda sets its kind; here it
            // is ammunition worth six rounds.
            TakeItem ammo = rig.Usable<TakeItem>("Ammo", t => { t.GunPatron = true; t.GunPatronInt = 6; });
            TakeItem coin = rig.Usable<TakeItem>("Coin", t => t.Coin = true);
            TakeItem key = rig.Usable<TakeItem>("Key", t => { t.Key = true; t.On_State = 1; });
            // The reserve is read first, so the check is relative to whatever the rig starts with.
            int bullets = rig.Inventar.GunBulletsAll;

            rig.Use(ammo);
            rig.Use(coin);
            rig.Use(key);

            // Ammo adds its GunPatronInt, 6 here, to GunBulletsAll, and one coin is expected to
            // leave Coins at 1.
            Assert.Equal(bullets + 6, rig.Inventar.GunBulletsAll);
            Assert.Equal(1, rig.Inventar.Coins);
            // A taken key is expected to mark slot 6 and reset its On_State from 1 to 0. It should
            // also switch off its collider and renderer, so it can be neither used nor seen again.
            Assert.True(rig.Inventar.ItemsAll[6]);
            Assert.Equal(0, key.On_State);
            Assert.False(key.GetComponent<BoxCollider>().enabled);
            Assert.False(key.GetComponent<MeshRenderer>().enabled);
            NoExceptions();
        }

        [Fact]
        public void MedkitsAreTakenUpToTheMaximumAndAFullPocketLeavesThem()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Starting one below MedicShpric_Max leaves room for exactly one medkit, so the first
            // is taken and the second meets a full pocket.
            rig.Inventar.MedicPack = rig.Player.MedicShpric_Max - 1;
            TakeItem first = rig.Usable<TakeItem>("Medkit", t => t.Medic_Shpritz = true);
            TakeItem second = rig.Usable<TakeItem>("Medkit", t => t.Medic_Shpritz = true);

            rig.Use(first);
            rig.Use(second);

            Assert.Equal(rig.Player.MedicShpric_Max, rig.Inventar.MedicPack);
            // The taken medkit loses its collider and the refused one keeps it. The item icon is
            // expected to show the no-room sprite.
            Assert.False(first.GetComponent<BoxCollider>().enabled);
            Assert.True(second.GetComponent<BoxCollider>().enabled);
            Assert.Same(rig.Inventar.IconNoMesto_Sprite, rig.Player.IconItem_Image.sprite);
            NoExceptions();
        }

        [Fact]
        public void InventoryKeyOpensItAndNumberKeysTakeTheItems()
        {
            PlayerRig rig = new PlayerRig().Activate();
            Inventar_Controller inventar = rig.Inventar;
            // Slots 2, 4 and 5 are marked as owned, so the number keys below have items to select.
            inventar.ItemsAll[2] = inventar.ItemsAll[4] = inventar.ItemsAll[5] = true;

            // The open state is read while Tab is still down and again after release, so the
            // inventory must open with the key and close when it is let go.
            EngineHost.KeyDown(KeyCode.Tab);
            EngineHost.Step(2);
            bool open = inventar.InventarOn;
            EngineHost.KeyUp(KeyCode.Tab);
            EngineHost.Step(2);
            Assert.True(open);
            Assert.False(inventar.InventarOn);

            // Each tap is checked at once, and the 2.5 s steps give the previous switch time to
            // finish; every new selection must also clear the one before it.
            EngineHost.Tap(KeyCode.Alpha2);
            Assert.True(inventar.ToolState);
            EngineHost.StepSeconds(2.5f);
            EngineHost.Tap(KeyCode.Alpha3);
            Assert.True(inventar.DetectorState && !inventar.ToolState);
            EngineHost.StepSeconds(2.5f);
            EngineHost.Tap(KeyCode.Alpha5);
            Assert.True(inventar.GunState && !inventar.DetectorState);
            NoExceptions();
        }

        [Fact]
        public void MedkitKeyHealsOnlyWithAMedkit()
        {
            PlayerRig rig = new PlayerRig().Activate();
            Inventar_Controller inventar = rig.Inventar;
            // Health starts at 50, so a refused heal and a successful one are both easy to tell
            // apart.
            inventar.Heal = 50f;

            // Q stays held throughout. For the first two seconds there is no medkit, and health
            // must not rise above 50.
            EngineHost.KeyDown(KeyCode.Q);
            EngineHost.StepSeconds(2f);
            float without = inventar.Heal;
            // A medkit appears while Q is still held. Three more seconds should lift health past
            // 90 and use up the only medkit.
            inventar.MedicPack = 1;
            EngineHost.StepSeconds(3f);

            Assert.True(without <= 50f);
            Assert.True(inventar.Heal > 90f);
            Assert.Equal(0, inventar.MedicPack);
            NoExceptions();
        }

        [Fact]
        public void HitsHurtByDifficultyAndDeathBringsTheRestartWindow()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // At DifID 2, the 10-point NPC hit below is expected to leave health at 89.
            rig.Level.DifID = 2;
            // The restart pose gets a child object, and its x of 5 is what the position check
            // after the restart expects.
            Transform restart = new GameObject("Restart").transform;
            restart.position = new Vector3(5f, 1f, 5f);
            new GameObject("Look").transform.SetParent(restart);
            rig.Damage.RestartPose = restart;

            rig.Damage.Damage_From_NPC(10f);
            Assert.Equal(89f, rig.Inventar.Heal, 3);
            // A 100-point hit on 89 health sets Dead. The restart menu is expected only after
            // about three seconds, hence the 3.1 s step.
            rig.Damage.Damage_From_NPC(100f);
            Assert.True(rig.Damage.Dead);
            EngineHost.StepSeconds(3.1f);
            Assert.True(rig.Player.Restart_Game_Menu.activeSelf);

            // After 1.1 s, the player should be alive at the restart pose, with camera control and
            // the body's controller enabled again.
            rig.Damage.Restart_after_Dead();
            EngineHost.StepSeconds(1.1f);
            Assert.False(rig.Damage.Dead);
            Assert.Equal(5f, rig.Root.transform.position.x, 3);
            Assert.True(rig.Player.CameraControl && rig.Body.enabled);
            NoExceptions();
        }

        static Collider Trigger(Component zone)
        {
            // Gives the zone's object a trigger box, so the EngineHost contact calls have a
            // collider to pass.
            BoxCollider box = zone.gameObject.AddComponent<BoxCollider>();
            box.isTrigger = true;
            return box;
        }

        [Fact]
        public void RadiationFireMinesAndHolesHurtThroughTheirTriggers()
        {
            PlayerRig rig = new PlayerRig().Activate();
            Inventar_Controller inventar = rig.Inventar;
            // DifID 1 fixes the damage scale for the sums below.
            rig.Level.DifID = 1;

            Trigger_Radiation radiation = rig.Place<Trigger_Radiation>("Radiation", z => Trigger(z));
            // The health reading after 1.1 s inside the radiation becomes the base that the
            // campfire and mine damage are measured from.
            EngineHost.Enter(rig.Body, radiation.GetComponent<Collider>());
            EngineHost.StepSeconds(1.1f);
            EngineHost.Exit(rig.Body, radiation.GetComponent<Collider>());
            float irradiated = inventar.Heal;
            Assert.True(irradiated < 100f);

            // The heat trigger is linked to a lit campfire and starts with Koster_Teplo false. A
            // single Stay is expected to cost exactly 1 health.
            ToolAction fire = rig.Place<ToolAction>("Campfire", t => t.Koster_On = true);
            Koster_Trigger heat = rig.Place<Koster_Trigger>("Heat", k => { Trigger(k); k.Tool_Action = fire; k.Koster_Teplo = false; });
            EngineHost.Stay(rig.Body, heat.GetComponent<Collider>());
            Assert.Equal(irradiated - 1f, inventar.Heal, 3);

            // The mine sits 4 m from the player along x. Half a second after entry it is expected
            // to take 15 more health, compared to the nearest whole point.
            Mina_Trigger mine = rig.Place<Mina_Trigger>("Mine", m =>
            {
                Trigger(m);
                m.gameObject.AddComponent<SphereCollider>();
                m.gameObject.AddComponent<Damage_Prop>();
                m.gameObject.AddComponent<Explode_Script>();
                m.gameObject.AddComponent<TakeItem>();
                m.transform.position = rig.Root.transform.position + new Vector3(4f, 0f, 0f);
            });
            EngineHost.Enter(rig.Body, mine.GetComponent<BoxCollider>());
            EngineHost.StepSeconds(0.5f);
            Assert.Equal(irradiated - 1f - 15f, inventar.Heal, 0);

            // The hole is expected to kill on entry alone, with no time step.
            Trigger_Dead hole = rig.Place<Trigger_Dead>("Hole", h => Trigger(h));
            EngineHost.Enter(rig.Body, hole.GetComponent<Collider>());
            Assert.True(rig.Damage.Dead);
            NoExceptions();
        }

        [Fact]
        public void TheDroneSetsOffAMineInASceneWithoutTheCutsceneObject()
        {
            // Alpha4 switches to the drone, and a second of steps passes before the drone is given
            // a collider.
            PlayerRig rig = PlayerDroneTests.WithDrone();
            EngineHost.Tap(KeyCode.Alpha4);
            EngineHost.StepSeconds(1f);
            Collider drone = rig.Inventar.Dron_Control.gameObject.AddComponent<SphereCollider>();
            Mina_Trigger mine = rig.Place<Mina_Trigger>("Mine", m =>
            {
                Trigger(m);
                m.gameObject.AddComponent<SphereCollider>();
                m.gameObject.AddComponent<Damage_Prop>();
                m.gameObject.AddComponent<Explode_Script>();
                m.gameObject.AddComponent<TakeItem>();
            });
            // The step comes before the two fields are cleared, so the mine's first frame runs
            // with them set, and the entry below finds them empty.
            EngineHost.Step();
            // A scene without the "CutScene" object: no cut-scene controller, and no inventory until something sets the mine off.
            mine.CutScene_ContComp = null;
            mine.InventarController = null;

            // The drone, not the player, enters the trigger. Even with both references missing,
            // the mine is expected to set its TakeItem's On_State to 14 and disable its sphere
            // collider.
            EngineHost.Enter(drone, mine.GetComponent<BoxCollider>());
            EngineHost.StepSeconds(0.5f);

            Assert.Equal(14, mine.GetComponent<TakeItem>().On_State);
            Assert.False(mine.GetComponent<SphereCollider>().enabled);
            NoExceptions();
        }

        // One frame with time stopped while the player's controller is on: the vertical speed that landings read stays a number.
        [Fact]
        public void AFrameWithTimeStoppedLeavesTheVerticalSpeedANumber()
        {
            PlayerRig rig = new PlayerRig().Activate();

            // A time scale of 0 gives that frame a zero delta time. The scale goes back to 1 so
            // the following second of normal frames would carry any bad value forward.
            Time.timeScale = 0f;
            EngineHost.Step();
            Time.timeScale = 1f;
            EngineHost.StepSeconds(1f);

            Assert.False(float.IsNaN(rig.Player.Speed_ForJump), "vertical speed " + rig.Player.Speed_ForJump);
            NoExceptions();
        }

        [Fact]
        public void RadiationKillsOnlyOnHardDifficulty()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Health of 7 and a Damage_level of 4 make four seconds of exposure a real test. On
            // the starting difficulty health must stay above zero, but once DifID is 2 the same
            // exposure must kill.
            rig.Inventar.Heal = 7f;
            Trigger_Radiation radiation = rig.Place<Trigger_Radiation>("Radiation", z => { Trigger(z); z.Damage_level = 4f; });

            EngineHost.Enter(rig.Body, radiation.GetComponent<Collider>());
            EngineHost.StepSeconds(4f);
            Assert.False(rig.Damage.Dead);
            Assert.True(rig.Inventar.Heal > 0f);
            rig.Level.DifID = 2;
            EngineHost.StepSeconds(4f);

            Assert.True(rig.Damage.Dead);
            NoExceptions();
        }
    }
}
