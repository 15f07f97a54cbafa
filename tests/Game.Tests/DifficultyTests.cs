/*
 * Checks how DifficultController and CutScene_Controller apply the menu's difficulty to one
 * level's objects. The constructor wires the menu, cut-scene controller, SceneLoaded and
 * DifficultController into one graph, and gives the controller five slots plus one easy and one
 * hard pickup, all starting inactive. Each test sets one level flag (ForestField, Fabric or
 * Babka_Flashback), calls a difficulty entry point, and reads back tuned values and which objects
 * ended up active.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // A level's DifficultController with one easy and one hard pickup, as the level's SceneLoaded holds it, and the
    // difficulty chosen in the menu (DifID: 0 easy, 1 normal, 2 hard).
    public class DifficultyTests : GameTest
    {
        readonly MenuScriptMain menu;
        readonly CutScene_Controller cut;
        readonly DifficultController difficult;

        public DifficultyTests()
        {
            menu = Inactive<MenuScriptMain>("Menu Main");
            cut = Part<CutScene_Controller>("CutSceneController");
            // The links run both ways: the cut scene reaches the controller through its
            // SceneLoaded, and the controller reaches back through CutScene_ContComp.
            cut.Scene_Loaded = Inactive<SceneLoaded>("SceneLoaded");
            cut.Scene_Loaded.Menu_Script = menu;
            difficult = Part<DifficultController>("DifficultController");
            cut.Scene_Loaded.Difficult_Controller = difficult;
            difficult.CutScene_ContComp = cut;
            // All five slots start inactive, so any slot found active afterwards was switched on
            // by the call under test.
            difficult._GameObject = Blanks(5, "Slot", false);
            difficult._Lut_Easy = Blanks(1, "Easy pickup", false);
            difficult._Lut_Hard = Blanks(1, "Hard pickup", false);
        }

        [Fact]
        public void TheForestHuntTakesTheHardValuesAndHidesEveryPickup()
        {
            difficult.ForestField = true;
            cut.Elements_Act = new[] { Hidden("Spider") };
            Buratino_Controller spider = cut.Elements_Act[0].AddComponent<Buratino_Controller>();
            // DifID 2 is hard, the only difficulty this test covers.
            menu.DifID = 2;

            cut.SpiderForestDifficult();

            Assert.Equal(1.1f, cut.MuhomorVibros_Timer_Diff);
            // On hard the spider idles between 1 and 3, detects the flashlight at 60 and hears at
            // 25. The grandmother test below expects these same 60 and 25 scaled down on easy.
            Assert.Equal(new[] { 1f, 3f, 60f, 25f }, new[] { spider.timer_Idle_Min, spider.timer_Idle_Max, spider.Flashlight_Detect_Dist, spider.HeartDistance });
            // Slots 0 and 2 are expected on and 1 and 3 off; slot 4 is not checked.
            Assert.Equal(new[] { true, false, true, false }, new[] { difficult._GameObject[0].activeSelf, difficult._GameObject[1].activeSelf,
                difficult._GameObject[2].activeSelf, difficult._GameObject[3].activeSelf });
            Assert.False(difficult._Lut_Easy[0].activeSelf);
            Assert.False(difficult._Lut_Hard[0].activeSelf);
        }

        // The factory level's melody puzzle and uzi ammo; easy shows both pickup sets, normal only the hard one.
        [Theory]
        [InlineData(0, 7, 70, true)]
        [InlineData(1, 35, 55, false)]
        public void TheFactoryPuzzleAndPickupsFollowTheDifficulty(int difID, int pushMax, int uziAmmo, bool easyPickup)
        {
            difficult.Fabric = true;
            // The puzzle sits on slot 0, where the code under test is expected to find it.
            Melody_Puzzle puzzle = difficult._GameObject[0].AddComponent<Melody_Puzzle>();
            // 45 elements make index 44 valid, and the uzi pickup sits on that last one.
            cut.Elements_Act = Blanks(45, "Element", false);
            TakeItem uzi = cut.Elements_Act[44].AddComponent<TakeItem>();

            // The level's SceneLoaded sets the difficulty as the level loads.
            difficult.SetDifficult(difID);

            // Easy gives 7 pushes and 70 rounds; normal gives 35 pushes and 55 rounds.
            Assert.Equal(pushMax, puzzle.AllPushMax);
            Assert.Equal(uziAmmo, uzi.UziPatronInt);
            Assert.Equal(easyPickup, difficult._Lut_Easy[0].activeSelf);
            // The hard pickup shows on both difficulties; only the easy one depends on difID.
            Assert.True(difficult._Lut_Hard[0].activeSelf);
        }

        [Fact]
        public void EasyScalesDownTheGrandmothersHearingAndSight()
        {
            difficult.Babka_Flashback = true;
            difficult.BabkaController = Inactive<Buratino_Controller>("Babka");

            difficult.SetDifficult(0);

            // Worked: 25 × 0.2 = 5 for hearing, and 60 × 0.3 = 18 for flashlight detection.
            Assert.Equal(25f * 0.2f, difficult.BabkaController.HeartDistance);
            Assert.Equal(60f * 0.3f, difficult.BabkaController.Flashlight_Detect_Dist);
            Assert.True(difficult._GameObject[1].activeSelf);
            Assert.False(difficult._GameObject[2].activeSelf);
        }
    }
}
