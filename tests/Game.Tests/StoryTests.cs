using System;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // A chapter's start and its cutscenes, run by SceneReady as the level loads; and the
    // level's events, entered by the player: action triggers and story save zones. A timeline's signals (the *_End
    // handlers) are called as the timeline would call them: the stand-in director plays no timeline.
    public class StoryTests : GameTest
    {
        ProgressRig rig;

        // The progress saved at the chapter and level, then the menu's new-game item, until the level has started.
        ProgressRig.Level Play(int glava, int level, Action<ProgressRig.Level> content = null)
        {
            rig = ProgressRig.Start(DataPath, glava, level);
            rig.OnLevel = content;
            return rig.Play("Glava_" + glava + "_" + level);
        }

        // Chapter 6 level 2, the home, with what its start reaches.
        ProgressRig.Level Home(Action<ProgressRig.Level> content = null)
        {
            return Play(6, 2, level =>
            {
                Add<Car_Window_Animation>(level.Cut.Elements_Act[61]);
                if (content != null)
                {
                    content(level);
                }
            });
        }

        // A part on a scene object, wired before it wakes.
        static T Add<T>(GameObject go) where T : Component
        {
            go.SetActive(false);
            T part = go.AddComponent<T>();
            ProgressRig.Wire(part);
            go.SetActive(true);
            return part;
        }

        // A save zone that plays a story sequence, with the marks the player's body and view glide to.
        static Save_Trigger Story(Save_Trigger zone, int act, CutScene_Controller cut)
        {
            zone.Act_ID = act;
            zone.CutScene_ContComp = cut;
            zone.PlayerPoseTarget = new GameObject("Pose").transform;
            zone.CameraTarget = new GameObject("Look").transform;
            return zone;
        }

        [Fact]
        public void NewGameStartsTheMuseumIntroAndItsEndGivesThePlayerControl()
        {
            ProgressRig.Level level = Play(1, 1);
            CutScene_Controller cut = level.Cut;

            Assert.Equal(PlayState.Playing, cut.director[0].state);
            Assert.True(cut.CutSceneElements[0].activeSelf);
            Assert.False(cut.Elements_Act[3].activeSelf);
            Assert.False(cut.Elements_Act[5].activeSelf);
            Assert.Equal(Flat(level.Scene.PlayerPose[1]), Flat(rig.Player));
            Assert.False(rig.Player.controller.enabled);
            Assert.Same(cut.CameraCutScene, rig.Menu.CameraGame);
            // The skip prompt shows 2 s into the cutscene.
            Assert.False(rig.Player.SKIP_Button_Block.activeSelf);
            EngineHost.StepSeconds(1.2f);
            Assert.True(rig.Player.SKIP_Button_Block.activeSelf);

            cut.CutScene_1_End();
            EngineHost.StepSeconds(2.5f);

            Assert.Equal(Flat(level.Scene.PlayerPose[1]), Flat(rig.Player));
            Assert.True(rig.Player.controller.enabled && rig.Player.CameraControl && rig.Player.PlayerPoseControl);
            Assert.Same(rig.Player.PlayerCamera, rig.Menu.CameraGame);
            Assert.False(rig.Menu.CutSceneOn);
            Assert.False(rig.Player.SKIP_Button_Block.activeSelf);
            NoExceptions();
        }

        // A restart after the grandfather's scene (chapter 6 level 4) goes straight to its end, once.
        [Fact]
        public void RestartSkipsTheChaptersCutsceneAndIsReset()
        {
            PlayerPrefs.SetInt("RestartMode", 1);
            ProgressRig.Level level = Play(6, 4, l => l.Cut.Elements_Act[41].AddComponent<Animator>());
            EngineHost.StepSeconds(1f);

            Assert.Equal(0, PlayerPrefs.GetInt("RestartMode"));
            Assert.NotEqual(PlayState.Playing, level.Cut.director[1].state);
            Assert.False(rig.Menu.CutSceneOn);
            Assert.False(level.Cut.Elements_Act[58].activeSelf);
            Assert.Equal(Flat(level.Scene.PlayerPose[4]), Flat(rig.Player));
            NoExceptions();
        }

        // The museum's last zone (chapter 1 level 4, Act_ID 0) plays the final cut; its end saves the next chapter
        // through Save_Trigger_Comp[0].
        [Fact]
        public void MuseumFinalZonePlaysTheLastCutAndItsEndSavesTheNextChapter()
        {
            ProgressRig.Level level = Play(1, 4, l =>
            {
                l.Cut.Elements_Act[7].AddComponent<BoxCollider>();
                Add<Base_Door_Script>(l.Cut.Elements_Act[8]);
                Story(l.Triggers[4], 0, l.Cut);
                l.Triggers[1].FactGlavaNumber = 2;
                l.Triggers[1].Open_Level = 1;
            });

            rig.Enter(level.Triggers[4], 5.5f);
            Assert.False(level.Triggers[4].GetComponent<Collider>().enabled);
            Assert.Equal(PlayState.Playing, level.Cut.director[2].state);
            Assert.True(rig.Menu.CutSceneOn);
            Assert.Equal(1, PlayerPrefs.GetInt("Glava_ID"));

            level.Cut.MuseumFinal_Cut_End(false);
            EngineHost.StepSeconds(1.1f);

            Assert.Equal(2, PlayerPrefs.GetInt("Glava_ID"));
            Assert.Equal(1, PlayerPrefs.GetInt("Level_ID"));
            Assert.False(rig.Menu.CutSceneOn);
            NoExceptions();
        }

        // ID 20 switches on Elements_Act[SimpleGO_ID]; only the player sets it off, and only once.
        [Fact]
        public void ActionTriggerSwitchesItsObjectOnForThePlayerOnly()
        {
            ProgressRig.Level level = Home();
            Action_Trigger trigger = level.Action;
            trigger.ID = 20;
            trigger.SimpleGO_ID = 7;
            GameObject thing = level.Cut.Elements_Act[7];
            thing.SetActive(false);

            // A robot, and an object with the player's name that is not the player.
            EngineHost.Enter(new GameObject("Robot").AddComponent<BoxCollider>(), trigger.GetComponent<Collider>());
            EngineHost.Enter(new GameObject("PlayerPrefab").AddComponent<BoxCollider>(), trigger.GetComponent<Collider>());
            Assert.False(thing.activeSelf);
            Assert.True(trigger.GetComponent<Collider>().enabled);

            rig.Enter(trigger);
            Assert.True(thing.activeSelf);
            Assert.False(trigger.GetComponent<Collider>().enabled);
            NoExceptions();
        }

        // ID 112 calls the balcony cutscene: it starts under the black screen.
        [Fact]
        public void ActionTriggerStartsItsCutscene()
        {
            ProgressRig.Level level = Home(l => Add<Sound_FadeLevel>(l.Cut.Music[12].gameObject));
            level.Action.ID = 112;

            rig.Enter(level.Action, 1.5f);

            Assert.Equal(PlayState.Playing, level.Cut.director[1].state);
            Assert.Equal(1, level.Cut.Cut_ID);
            Assert.True(rig.Menu.CutSceneOn);
            Assert.False(level.Cut.Elements_Act[4].activeSelf);
            Assert.False(level.Action.GetComponent<Collider>().enabled);
            NoExceptions();
        }

        // ID 259 makes a restart checkpoint ("_Rest" keys) on easy and normal; on hard it stays armed and saves nothing.
        [Fact]
        public void RestartPointSavesOnlyUpToNormalDifficulty()
        {
            ProgressRig.Level level = Home();
            level.Action.ID = 259;
            // As SceneReady copies it from the menu.
            level.Cut.DifID = 2;

            rig.Enter(level.Action);
            Assert.True(level.Action.GetComponent<Collider>().enabled);
            Assert.False(PlayerPrefs.HasKey("_Coins__62_Rest"));

            level.Cut.DifID = 1;
            rig.Enter(level.Action);
            Assert.True(PlayerPrefs.HasKey("_Coins__62_Rest"));
            Assert.True(rig.Menu.RestartMode_BabkaFlash);
            Assert.False(level.Action.GetComponent<Collider>().enabled);
            NoExceptions();
        }

        // Act_ID 6, the grandmother's meeting: the timeline plays and the view glides to the zone's marks; the zone
        // saves its level only when the scene is over, and the door opens.
        [Fact]
        public void StorySaveZonePlaysItsSceneThenSaves()
        {
            Save_Trigger zone = null;
            ProgressRig.Level level = Home(l =>
            {
                Add<Sound_FadeLevel>(l.Cut.Music[9].gameObject);
                l.Cut.Elements_Act[58].AddComponent<BoxCollider>();
                l.Cut.Elements_Act[8].AddComponent<Animator>();
                l.Cut.Elements_Act[5].SetActive(false);
                zone = Story(l.Triggers[3], 6, l.Cut);
            });

            rig.Enter(zone, 1f);
            Assert.False(zone.GetComponent<Collider>().enabled);
            Assert.Equal(PlayState.Playing, level.Cut.director[0].state);
            Assert.Same(zone.CameraTarget, rig.Player.CameraTarget);
            Assert.False(rig.Player.controller.enabled || rig.Player.CameraControl);
            Assert.Equal(2, PlayerPrefs.GetInt("Level_ID"));

            EngineHost.StepSeconds(12.5f);
            Assert.Equal(3, PlayerPrefs.GetInt("Level_ID"));
            Assert.True(level.Cut.Elements_Act[5].activeSelf);
            Assert.True(level.Cut.Elements_Act[8].GetComponent<Animator>().GetBool("Open"));
            NoExceptions();
        }
    }
}
