using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The gun: a click sets the shot going, the shot clip's event fires it, and what its four pellets meet takes the damage.
    public class PlayerWeaponTests : GameTest
    {
        static PlayerRig GunInHand(int bullets, int reserve)
        {
            PlayerRig rig = new PlayerRig().Activate();
            rig.Inventar.ItemsAll[5] = true;
            rig.Inventar.GunBullets = bullets;
            rig.Inventar.GunBulletsAll = reserve;
            EngineHost.Tap(KeyCode.Alpha5);
            EngineHost.StepSeconds(2f);
            return rig;
        }

        // A prop that takes ten hits, 3 m down the gun's line.
        static Damage_Prop Barrel(PlayerRig rig)
        {
            Damage_Prop barrel = rig.Place<Damage_Prop>("Barrel", d => { d.ID = 3; d.Life = 10; d.gameObject.AddComponent<BoxCollider>(); });
            Transform muzzle = rig.Gun.RaycastTR_Gun;
            barrel.transform.position = muzzle.position + muzzle.forward * 3f;
            EngineHost.RaysMeet(barrel.GetComponent<Collider>());
            return barrel;
        }

        [Fact]
        public void ShotSpendsARoundAndDamagesWhatItHits()
        {
            PlayerRig rig = GunInHand(2, 0);
            Damage_Prop barrel = Barrel(rig);

            EngineHost.Tap(KeyCode.Mouse0);
            Assert.True(rig.Player.HandsAnimator.GetBool("GunShoot"));
            rig.Hands.GunShootAct();
            EngineHost.StepSeconds(0.2f);

            Assert.Equal(1, rig.Inventar.GunBullets);
            Assert.Equal(6, barrel.Life);
            Assert.True(rig.Player.Shoot_GunSound.isPlaying || rig.Player.Shoot_GunSound2.isPlaying);
            PlayerRig.NoExceptions();
        }

        [Fact]
        public void EmptyGunClicksAndDoesNotFire()
        {
            PlayerRig rig = GunInHand(0, 0);
            Damage_Prop barrel = Barrel(rig);

            EngineHost.Tap(KeyCode.Mouse0);
            rig.Hands.GunShootAct();
            EngineHost.Step(2);

            Assert.False(rig.Player.HandsAnimator.GetBool("GunShoot"));
            Assert.True(rig.Player.HandsAnimator.GetBool("Gun_Holost"));
            Assert.Equal(10, barrel.Life);
            Assert.Equal(0, rig.Inventar.GunBullets);
            PlayerRig.NoExceptions();
        }
    }
}
