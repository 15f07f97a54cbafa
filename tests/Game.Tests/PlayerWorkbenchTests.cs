/*
 * Drives the workbench through a player rig, with each test reading the inventory afterwards.
 * Workbench builds the bench and taps E at it. CraftMedkit and FitToolUpgrade then point the
 * engine's ray at slots and press the use key. Subject and OnTheRay ready each target and move it
 * 1 m in front of the bench before each press. The order is fixed: activate the rig, enter the
 * bench, then act, and end each test with NoExceptions.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The workbench: ToolAction in workbench mode opens Verstak, which fits upgrades and crafts medkits from parts.
    public class PlayerWorkbenchTests : GameTest
    {
        // A workbench 1 m before the player, who is led to stand at it; its cursor ray points away from the player, meets
        // the medkit slot 1 m down and the table top 3 m down. Used once the rig is set.
        static Verstak Workbench(PlayerRig rig, System.Action<Verstak> set = null)
        {
            ToolAction table = rig.Usable<ToolAction>("Workbench", t =>
            {
                t.VerstakMode = true;
                t.ExitPressE = true;
                t.PlayerPoseTarget.localPosition = new Vector3(0f, -1f, -1f);
                Verstak bench = t.gameObject.AddComponent<Verstak>();
                // Seven entries, so indices 0 and 5 are in range; FitToolUpgrade reads index 0 and
                // CraftMedkit reads index 5.
                bench.ItemGOPrefab = new GameObject[7];
                rig.Fill(bench);
                rig.With<MeshRenderer>(bench.Marker);
                bench.can_Medic_Craft = true;
                bench.MedicPose.localPosition = new Vector3(0f, 0f, 1f);
                // Cleared after rig.Fill, so whatever FitToolUpgrade later reads from
                // bench.ToolUpgrade1_GO was set during play, not by the rig.
                bench.ToolUpgrade1_GO = null;
                // The caller's setup runs last, so it can override any field set above.
                if (set != null)
                {
                    set(bench);
                }
            });
            rig.LookAt(table);
            BoxCollider top = new GameObject("Top").AddComponent<BoxCollider>();
            top.transform.position = table.transform.position + Vector3.forward * 3f;
            EngineHost.RaysMeet(top);
            // Steps run on both sides of the E tap; CraftingTurnsPartsIntoAMedkit asserts
            // PlayerVerstak and Control right after this returns.
            EngineHost.StepSeconds(0.4f);
            EngineHost.Tap(KeyCode.E);
            EngineHost.StepSeconds(1f);
            return table.GetComponent<Verstak>();
        }

        // Turns to the medkit slot and holds the use key on it.
        static void CraftMedkit(Verstak bench)
        {
            EngineHost.RaysMeet(bench.ItemGOPrefab[5].GetComponent<Collider>());
            EngineHost.Tap(KeyCode.LeftArrow);
            EngineHost.KeyDown(KeyCode.E);
            // E is held for 2.5 s rather than tapped, then released.
            EngineHost.StepSeconds(2.5f);
            EngineHost.KeyUp(KeyCode.E);
        }

        [Fact]
        public void CraftingTurnsPartsIntoAMedkit()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Two Details_Base and one Himoz_Craft make one medkit, and the assertions below
            // expect both counts to drop to 0.
            rig.Inventar.Details_Base = 2;
            rig.Inventar.Himoz_Craft = 1;
            Verstak bench = Workbench(rig);
            Assert.True(rig.Inventar.PlayerVerstak && bench.Control);

            CraftMedkit(bench);

            Assert.Equal(1, rig.Inventar.MedicPack);
            Assert.Equal(0, rig.Inventar.Details_Base);
            Assert.Equal(0, rig.Inventar.Himoz_Craft);
            NoExceptions();
        }

        [Fact]
        public void TooFewPartsCraftNothing()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // One Details_Base short of the first test: no medkit, the part is kept, and
            // Power_Fail is left holding the NeedDetail clip.
            rig.Inventar.Details_Base = 1;
            rig.Inventar.Himoz_Craft = 1;
            Verstak bench = Workbench(rig);

            CraftMedkit(bench);

            Assert.Equal(0, rig.Inventar.MedicPack);
            Assert.Equal(1, rig.Inventar.Details_Base);
            Assert.Same(rig.Player.Player_SoundController.NeedDetail, rig.Player.Player_SoundController.Power_Fail.clip);
            NoExceptions();
        }

        // Owns the tool's upgrade part; picks it up on the bench and presses it on the tool's slot, each in turn on the ray.
        static Verstak FitToolUpgrade(PlayerRig rig, int parts)
        {
            // Owns the item at index 9; FittingAnUpgradeSpendsPartsAndSetsIt expects the fit to
            // clear it.
            rig.Inventar.ItemsAll[9] = true;
            rig.Inventar.Details_Base = parts;
            Subject(rig, rig.Inventar.ToolGO.GetComponent<ItemController>().ToolUpgradeTrigger).UpgradeTrigger = true;
            Verstak bench = Workbench(rig, b =>
            {
                GameObject prefab = b.UpgradeDetailPref[0];
                Subject(rig, prefab);
                prefab.AddComponent<MeshRenderer>();
                TakeItem take = prefab.AddComponent<TakeItem>();
                rig.Fill(take);
                take.ToolUp = true;
            });
            GameObject part = bench.ToolUpgrade1_GO;
            GameObject slot = bench.ItemGOPrefab[0].GetComponent<ItemController>().ToolUpgradeTrigger;

            OnTheRay(bench, part);
            EngineHost.Tap(KeyCode.E);
            // OnTheRay puts every target on the same spot, so the picked part is lifted 10 m
            // before the slot takes that spot.
            part.transform.position += Vector3.up * 10f;
            OnTheRay(bench, slot);
            EngineHost.Tap(KeyCode.E);
            EngineHost.StepSeconds(1.2f);
            return bench;
        }

        static DoController Subject(PlayerRig rig, GameObject go)
        {
            go.SetActive(true);
            go.tag = "Subject";
            // OnTheRay hands this collider to RaysMeet, so a target without it cannot be aimed at.
            go.AddComponent<BoxCollider>();
            DoController target = go.AddComponent<DoController>();
            rig.Fill(target);
            return target;
        }

        static void OnTheRay(Verstak bench, GameObject target)
        {
            target.transform.position = bench.transform.position + Vector3.forward;
            EngineHost.RaysMeet(target.GetComponent<Collider>());
            // One frame lets the ray land on the target before the caller taps E.
            EngineHost.Step();
        }

        [Fact]
        public void FittingAnUpgradeSpendsPartsAndSetsIt()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // Five parts go in and one is left after the fit, so fitting spends four.
            Verstak bench = FitToolUpgrade(rig, 5);
            Assert.True(bench.PuzzleMode);

            // The puzzle is finished by sending its completion message instead of being played.
            rig.Player.QTERotationComp.GO_Message.SendMessage("Fast_Puzzle_Done");
            EngineHost.StepSeconds(1.2f);

            Assert.Equal(1, rig.Inventar.ToolUpgrade);
            Assert.False(rig.Inventar.ItemsAll[9]);
            Assert.Equal(1, rig.Inventar.Details_Base);
            NoExceptions();
        }

        [Fact]
        public void TooFewPartsFitNothing()
        {
            PlayerRig rig = new PlayerRig().Activate();
            // With three parts, under the four a fit spends, no puzzle or pickup starts and the
            // count stays 3.
            Verstak bench = FitToolUpgrade(rig, 3);

            Assert.False(bench.PuzzleMode || bench.TakeDetail);
            Assert.Equal(0, rig.Inventar.ToolUpgrade);
            Assert.Equal(3, rig.Inventar.Details_Base);
            NoExceptions();
        }
    }
}
