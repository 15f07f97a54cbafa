/*
 * Drives the drone on a PlayerRig whose inventory holds item 3 with power. Key 4 launches the
 * drone, W flies it, and a QR code held in its ray for over 2 s lands in the gallery. Signal
 * triggers that the player's body enters decide whether a launch goes ahead. WithDrone builds the
 * shared starting rig.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The drone: key 4 launches it where there is signal, the movement keys fly it, and a QR code held in its sights for
    // 2 s goes to the gallery.
    public class PlayerDroneTests : GameTest
    {
        internal static PlayerRig WithDrone()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // The inventory entry and the power that the launch on key 4 needs.
            rig.Inventar.ItemsAll[3] = true;
            rig.Inventar.DronPower = 1f;
            return rig;
        }

        [Fact]
        public void KeyFourLaunchesTheDroneThatFliesAndScansACode()
        {
            PlayerRig rig = WithDrone();

            EngineHost.Tap(KeyCode.Alpha4);
            EngineHost.StepSeconds(1f);
            DronController drone = rig.Inventar.Dron_Control;
            // A launch leaves the drone's controller in the inventory's Dron_Control.
            Assert.True(rig.Inventar.DronState && drone != null);
            EngineHost.KeyDown(KeyCode.W);
            EngineHost.StepSeconds(0.5f);
            EngineHost.KeyUp(KeyCode.W);
            // A positive dot product of velocity with the drone's forward means W pushed it ahead.
            Assert.True(Vector3.Dot(drone.RB.velocity, drone.transform.forward) > 0f);

            QRCode code = rig.Place<QRCode>("QR", q => { q._ID = 3; q.tag = "QRCode"; q.gameObject.AddComponent<BoxCollider>(); });
            // The code sits 1 m ahead of the drone's ray origin, and RaysMeet makes raycasts
            // return its collider. The 2.3 s outlasts the 2 s hold.
            code.transform.position = drone.TrRaycast.position + drone.TrRaycast.forward;
            EngineHost.RaysMeet(code.GetComponent<Collider>());
            EngineHost.StepSeconds(2.3f);

            Assert.True(rig.Menu.Gallery_State[3]);
            // The gallery index matches the code's _ID of 3, and the state is also saved to
            // PlayerPrefs.
            Assert.Equal(1, PlayerPrefs.GetInt("_Gallery_State_3"));
            NoExceptions();
        }

        [Fact]
        public void NoDroneOutsideTheSignal()
        {
            PlayerRig rig = WithDrone();
            DronSignal_Trigger lost = rig.Place<DronSignal_Trigger>("SignalLost", z => { z.SignalOff = true; z.gameObject.AddComponent<BoxCollider>().isTrigger = true; });
            DronSignal_Trigger back = rig.Place<DronSignal_Trigger>("SignalBack", z => { z.SignalOn = true; z.gameObject.AddComponent<BoxCollider>().isTrigger = true; });

            // Inside the SignalOff trigger the launch is refused and the plug sound gets the
            // NoPower clip. Entering the SignalOn trigger allows launching again.
            EngineHost.Enter(rig.Body, lost.GetComponent<Collider>());
            EngineHost.Tap(KeyCode.Alpha4);
            EngineHost.StepSeconds(1f);
            Assert.False(rig.Inventar.DronState);
            Assert.Same(rig.Player.Player_SoundController.NoPower, rig.Player.Player_SoundController.Shteker_Sound.clip);

            EngineHost.Enter(rig.Body, back.GetComponent<Collider>());
            EngineHost.Tap(KeyCode.Alpha4);
            EngineHost.StepSeconds(1f);
            Assert.True(rig.Inventar.DronState);
            NoExceptions();
        }
    }
}
