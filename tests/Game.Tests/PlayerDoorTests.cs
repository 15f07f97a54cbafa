/*
 * Drives doors, hatches and lockers on a live PlayerRig. Each test makes usable objects with
 * rig.Usable and has the player look at them and press E through rig.Use or EngineHost.Tap. It
 * then steps time and reads the objects' Open state, the player's body and camera control, and the
 * PlayerPrefs keys the save writes.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // Lockers hide the player; doors and hatches open and close on the use key, unless locked; the save records doors.
    public class PlayerDoorTests : GameTest
    {
        [Fact]
        public void LockerHidesThePlayerUntilUseIsHeld()
        {
            PlayerRig rig = new PlayerRig().Activate();
            DoorScript locker = rig.Usable<DoorScript>("Locker", d =>
            {
                d.AutomaticMode = true;
                // Both pose targets share one point, 1 m down and 1 m back in the locker's own
                // space.
                d.PoseTarget1.localPosition = d.PoseTarget2.localPosition = new Vector3(0f, -1f, -1f);
            });

            rig.Use(locker);
            EngineHost.StepSeconds(2.5f);
            // After 2.5 s the player is inside: InLocker is set, the locker is open and the
            // character controller is off.
            Assert.True(rig.Inventar.InLocker && locker.Open && !rig.Body.enabled);
            // E is held for 1.2 s rather than tapped; 1.5 s after release the body and camera
            // control are back.
            EngineHost.KeyDown(KeyCode.E);
            EngineHost.StepSeconds(1.2f);
            EngineHost.KeyUp(KeyCode.E);
            EngineHost.StepSeconds(1.5f);

            Assert.False(rig.Inventar.InLocker || locker.Open);
            Assert.True(rig.Body.enabled && rig.Player.CameraControl);
            NoExceptions();
        }

        [Fact]
        public void DoorsOpenAndCloseAndTheSaveRecordsThem()
        {
            PlayerRig rig = new PlayerRig().Activate();
            Base_Door_Script door = rig.Usable<Base_Door_Script>("Door");
            Door_For_Lut hatch = rig.Usable<Door_For_Lut>("Hatch");
            rig.Scene.Doors = new[] { door };

            rig.Use(door);
            Assert.Equal(1, door.Open);
            // An open door is driven by a constant relative torque of minus DoorSpeed.
            Assert.Equal(-door.DoorSpeed, door.Constant_Force.relativeTorque);
            EngineHost.Tap(KeyCode.E);
            Assert.Equal(0, door.Open);
            // This third E opens the door again, so the save below records it open.
            EngineHost.Tap(KeyCode.E);
            rig.Use(hatch);
            Assert.Equal(1, hatch.Open);
            Assert.True(hatch.Anim.GetBool("Open"));
            // The door is listed in Scene.Doors, so the save writes its open state and its lock
            // ID; the lock read uses -1 as the default for a missing key.
            rig.Menu.SaveController.SaveWorld(1, 2, 0);
            EngineHost.StepSeconds(1.5f);

            Assert.Equal(1, PlayerPrefs.GetInt("_Door_0_12"));
            Assert.Equal(0, PlayerPrefs.GetInt("_Door_CloseID_0_12", -1));
            NoExceptions();
        }

        [Fact]
        public void LockedDoorsStayShut()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // CloseID 1 locks both objects. Using them leaves Open at 0, and the door loads its
            // locked sound into Sound_OpenClose.
            Base_Door_Script door = rig.Usable<Base_Door_Script>("Door", d => d.CloseID = 1);
            Door_For_Lut hatch = rig.Usable<Door_For_Lut>("Hatch", d => d.CloseID = 1);

            rig.Use(door);
            rig.Use(hatch);

            Assert.Equal(0, door.Open);
            Assert.Same(door.ItIsClose_Sound, door.Sound_OpenClose.clip);
            Assert.Equal(0, hatch.Open);
            NoExceptions();
        }
    }
}
