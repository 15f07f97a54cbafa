/*
 * Drives the arcade game Game_Pepelac through the engine host. The constructor builds its object
 * tree by hand, wires it to a console from PuzzleRig and opens it from the console's games list.
 * Each test then advances simulated time, presses keys and checks the craft's height, the score,
 * the level and the lives. Crash forces a trigger contact between the craft and the one building,
 * then waits for as long as the tests expect the game to need before it resets.
 */
using UnityEngine;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a freshly built and
    /// freshly opened game.
    /// </summary>
    public class ArcadeTests : GameTest
    {
        readonly Game_Pepelac game;
        /// <summary>
        /// The craft's collider and the building's trigger are kept so that Crash can pass both to
        /// EngineHost.Enter.
        /// </summary>
        readonly BoxCollider craft;
        readonly BoxCollider building;

        // The arcade prefab, made and wired as TakeItem.Dorveno_EWM_On_Func does, opened from the console's games list.
        public ArcadeTests()
        {
            // The rig supplies the console, the key manager and the cut-scene controller that the
            // game is wired to below.
            PuzzleRig rig = new PuzzleRig();
            GameObject go = Hidden("Game_Pepelac");
            game = go.AddComponent<Game_Pepelac>();
            Transform t = go.transform;
            game.Buildings_TR = Blank("Buildings", parent: t).transform;
            game.Pepelac_TR = Blank("Pepelac", parent: t).transform;
            craft = game.Pepelac_TR.gameObject.AddComponent<BoxCollider>();
            game.Pepelac_Model = Blank("Model", parent: game.Pepelac_TR).transform;
            game.Pepelac_Explode = Hidden("Explode", game.Pepelac_TR).transform;
            game.ScoreText = Part<TextMesh>("Score", t);
            game.LevelText = Part<TextMesh>("Level", t);
            game.Ventilations = Hidden("Ventilations", t);
            game.Aerostats = Hidden("Aerostats", t);
            // There are three life markers. After a crash the tests expect the marker whose index
            // equals the lives left to be inactive: going from three lives to two hides
            // Heal_GO[2].
            game.Heal_GO = Blanks(3, "Heal", false, t);
            game.MusicVar = new[] { Clip(), Clip() };
            game.Music = Sound("Music", t);
            game.LevelGlow = Hidden("LevelGlow", t);
            game.ExplodeSound = Sound("Explode", t);
            game.NewLevel = Sound("NewLevel", t);
            game.RestartSound = Sound("Restart", t);
            game.RestartBigSound = Sound("RestartBig", t);
            game.ActSound = Sound("Act", t);
            // This is the only obstacle. It is a trigger that carries a GamePepelac_Collider
            // linked back to the game, and the crash tests rely on its contact with the craft.
            building = Blank("House", parent: game.Buildings_TR).AddComponent<BoxCollider>();
            building.isTrigger = true;
            building.gameObject.AddComponent<GamePepelac_Collider>().Game_Pepelac_Cont = game;

            // The game opens the way it does in play: the console is wired, Pepelac_Set runs, and
            // then entry 1 of the games list is opened.
            EWM_Controller ewm = rig.Console(Part<TakeItem>("EWM_Item"), Hidden("KrestikNolik"), go);
            game.KeyManager = rig.Keys;
            game.CutScene_ContComp = rig.CutScene;
            ewm.Pepelac_Set();
            PuzzleRig.OpenConsoleGame(1);
        }

        float Height()
        {
            // The craft's altitude is its local x, not y.
            return game.Pepelac_TR.localPosition.x;
        }

        void Crash()
        {
            EngineHost.Enter(building, craft);
            // The 2.6 s wait covers the crash sequence; after it the tests expect the reset state.
            EngineHost.StepSeconds(2.6f);
        }

        [Fact]
        public void ReleasingUseLiftsTheCraft()
        {
            // With no input the craft sinks, so 0.3 s more must lower it. After E is pressed it
            // must climb within the next 0.3 s.
            EngineHost.StepSeconds(1f);
            float sinking = Height();
            EngineHost.StepSeconds(0.3f);
            Assert.True(Height() < sinking);

            float before = Height();
            Press(KeyCode.E);
            EngineHost.StepSeconds(0.3f);
            Assert.True(Height() > before);
            NoExceptions();
        }

        [Fact]
        public void ScoreRisesEverySecondAndTheLevelAfterTheStreet()
        {
            // The score rises by one each second, so 3.01 s shows "3". The extra 0.01 s keeps the
            // check off the exact boundary.
            EngineHost.StepSeconds(3.01f);
            Assert.Equal("3", game.ScoreText.text);

            // After 26 s in all, the level has advanced once. Level is 1 but is shown as "2", and
            // Speed has become 1.2.
            EngineHost.StepSeconds(23f);
            Assert.Equal(1, game.Level);
            Assert.Equal("2", game.LevelText.text);
            Assert.Equal(1.2f, game.Speed);
            NoExceptions();
        }

        [Fact]
        public void HittingABuildingCostsALifeAndReturnsToTheLevelStart()
        {
            // After two seconds of scoring and a crash, the expected state is one life lost, the
            // score back at the level's start of 0, and the craft restored.
            EngineHost.StepSeconds(2.01f);
            Crash();

            Assert.Equal(2, game.Heal);
            Assert.False(game.Heal_GO[2].activeSelf);
            Assert.Equal(0, game.ScoreFloat);
            Assert.True(game.Pepelac_Model.gameObject.activeSelf);
            Assert.False(game.Pepelac_Dead);
            NoExceptions();
        }

        [Fact]
        public void LosingTheLastLifeEndsTheRun()
        {
            // Reaching level 1 first means a crash restores the score saved at that level's start,
            // which is above 20 after 26 s, and the level is kept.
            EngineHost.StepSeconds(26f);
            Assert.Equal(1, game.Level);
            Crash();
            Assert.Equal(1, game.Level);
            Assert.True(game.Score_Saves > 20);
            Assert.Equal(game.Score_Saves, game.ScoreFloat);
            Crash();
            // This is the third contact, made without waiting, so the last life is already gone
            // before the reset. After 2.6 s the run restarts with 3 lives, level 0 and score 0.
            EngineHost.Enter(building, craft);
            Assert.Equal(0, game.Heal);
            Assert.False(game.Heal_GO[0].activeSelf);

            EngineHost.StepSeconds(2.6f);
            Assert.Equal(3, game.Heal);
            Assert.Equal(0, game.Level);
            Assert.Equal("0", game.ScoreText.text);
            Assert.True(game.RestartBigSound.isPlaying);
            NoExceptions();
        }
    }
}
