/*
 * Checks the gun and the tool by placing a target in front of the rig's cast origin and pointing
 * EngineHost's rays at its collider. Each test clicks, then calls the hands' animation-event
 * method directly to fire the shot or strike. The target's Life afterwards shows the damage each
 * hit did, and the ammunition counts show what the gun spent.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The gun and the tool: a click sets the shot or swing going, the clip's animation event casts it, and what the cast
    // meets takes the damage.
    public class PlayerWeaponTests : GameTest
    {
        /// <summary>
        /// Sets the loaded rounds and the reserve before taking the item in hand, so each test
        /// decides whether the gun can fire.
        /// </summary>
        static PlayerRig GunInHand(int bullets, int reserve)
        {
            PlayerRig rig = new PlayerRig().Activate();
            rig.Inventar.GunBullets = bullets;
            rig.Inventar.GunBulletsAll = reserve;
            rig.TakeInHand(5);
            return rig;
        }

        // A prop that takes ten hits, 3 m down the gun's line.
        static Damage_Prop Barrel(PlayerRig rig)
        {
            Damage_Prop barrel = rig.Place<Damage_Prop>("Barrel", d => { d.ID = 3; d.Life = 10; d.gameObject.AddComponent<BoxCollider>(); });
            Transform muzzle = rig.Gun.RaycastTR_Gun;
            barrel.transform.position = muzzle.position + muzzle.forward * 3f;
            // RaysMeet is given the barrel's collider, so the cast from the muzzle is expected to
            // hit it.
            EngineHost.RaysMeet(barrel.GetComponent<Collider>());
            return barrel;
        }

        [Fact]
        public void ShotSpendsARoundAndDamagesWhatItHits()
        {
            // Two loaded rounds and no reserve: one shot must leave 1, and the barrel's Life must
            // fall from 10 to 6, so a hit costs 4.
            PlayerRig rig = GunInHand(2, 0);
            Damage_Prop barrel = Barrel(rig);

            EngineHost.Tap(KeyCode.Mouse0);
            Assert.True(rig.Player.HandsAnimator.GetBool("GunShoot"));
            // The click only sets GunShoot. The shot comes from GunShootAct, called here directly,
            // and the 0.2 s that follows lets the sound start.
            rig.Hands.GunShootAct();
            EngineHost.StepSeconds(0.2f);

            Assert.Equal(1, rig.Inventar.GunBullets);
            Assert.Equal(6, barrel.Life);
            // Either of the two shot sounds may play, so the check accepts whichever one is
            // playing.
            Assert.True(rig.Player.Shoot_GunSound.isPlaying || rig.Player.Shoot_GunSound2.isPlaying);
            NoExceptions();
        }

        [Fact]
        public void EmptyGunClicksAndDoesNotFire()
        {
            // With no rounds, the click should set Gun_Holost instead of GunShoot. Even a direct
            // GunShootAct call must leave the barrel at 10 and the rounds at 0.
            PlayerRig rig = GunInHand(0, 0);
            Damage_Prop barrel = Barrel(rig);

            EngineHost.Tap(KeyCode.Mouse0);
            rig.Hands.GunShootAct();
            EngineHost.Step(2);

            Assert.False(rig.Player.HandsAnimator.GetBool("GunShoot"));
            Assert.True(rig.Player.HandsAnimator.GetBool("Gun_Holost"));
            Assert.Equal(10, barrel.Life);
            Assert.Equal(0, rig.Inventar.GunBullets);
            NoExceptions();
        }

        [Fact]
        public void ToolStrikeHurtsAnEnemyTwiceAsHardOnceUpgraded()
        {
            PlayerRig rig = new PlayerRig().Activate();
            rig.TakeInHand(2);
            NPC_Damage body = rig.Place<NPC_Damage>("Spider", n =>
            {
                // The body carries the enemy tag and a Spider_Enemy filled by the rig, and that
                // spider's Life of 10 is where the damage is read.
                n.tag = "Metall_Enemy";
                n.Damage_Level = 1f;
                n.gameObject.AddComponent<BoxCollider>();
                Spider_Enemy spider = n.gameObject.AddComponent<Spider_Enemy>();
                rig.Fill(spider);
                spider.Life = 10f;
                spider.BloodParticleCollision.AddComponent<ParticleSystem>();
            });
            Transform tool = rig.Gun.RaycastTR_Tool;
            body.transform.position = tool.position + tool.forward;
            EngineHost.RaysMeet(body.GetComponent<Collider>());

            Strike(rig);
            // A plain strike takes 0.5 from 10. With ToolUpgrade at 1 the next takes 1.0, from 9.5
            // to 8.5, twice as much.
            Assert.Equal(9.5f, body.SpiderEnemy.Life, 3);
            rig.Inventar.ToolUpgrade = 1;
            Strike(rig);

            Assert.Equal(8.5f, body.SpiderEnemy.Life, 3);
            NoExceptions();
        }

        // A click swings the tool; the swing clip's event casts the strike.
        static void Strike(PlayerRig rig)
        {
            EngineHost.Tap(KeyCode.Mouse0);
            // AttackTool is called directly after the click, and 0.2 s of steps follow before the
            // caller reads the spider's Life.
            rig.Hands.AttackTool(0);
            EngineHost.StepSeconds(0.2f);
        }
    }
}
