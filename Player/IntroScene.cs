// The intro scene as the engine would load it first: "Intro" with Config (ConfigIntro on) and its Intro_Script, the
// texture streaming set for the intro, and the cloud-save prompt: Intro_LoadSaveCloud with its Save_GUI panel (off),
// its two texts and the "Yes" and "No" buttons wired as the scene wires them, and LoadPrefsFromFile. No code of the
// game loads the menu from the intro: the scene's last part (Run) asks about the cloud save once the intro has
// started, and loads the menu when no prompt is up, or as soon as it is answered.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class IntroScene
{
    // Builds the scene inactive, then switches it on, as MenuScene.Build does.
    public static Intro_LoadSaveCloud Build()
    {
        GameObject intro = new GameObject("Intro");
        intro.SetActive(false);
        Transform root = intro.transform;

        Config config = MenuScene.Part<Config>(root, "Config");
        Intro_Script introScript = MenuScene.Part<Intro_Script>(root, "Intro_Script");
        StreamingTextures streaming = MenuScene.Part<StreamingTextures>(root, "StreamingTextures");
        Intro_LoadSaveCloud cloud = MenuScene.Part<Intro_LoadSaveCloud>(root, "Intro_LoadSaveCloud");
        LoadPrefsFromFile restore = MenuScene.Part<LoadPrefsFromFile>(root, "LoadPrefsFromFile");

        config.ConfigIntro = true;
        config.IntroScript = introScript;
        config.Streaming_Tex = streaming;
        streaming.Intro_Set = true;
        MenuScene.Fill(config, config.transform);

        cloud.Save_GUI = MenuScene.Blank(root, "Save_GUI", false);
        Transform panel = cloud.Save_GUI.transform;
        cloud.Save_GUI_Text1 = MenuScene.Part<Text>(panel, "Save_GUI_Text1");
        cloud.Save_GUI_Text2 = MenuScene.Part<Text>(panel, "Save_GUI_Text2");
        Button yes = MenuScene.Part<Button>(panel, "Yes");
        yes.onClick.AddListener(restore.RestoreAllPrefsFromFile);
        yes.onClick.AddListener(cloud.Save_GUI_Off);
        MenuScene.Part<Button>(panel, "No").onClick.AddListener(cloud.Save_GUI_Off);

        MenuScene.Part<Run>(root, "Run").Prompt = cloud;
        intro.SetActive(true);
        return cloud;
    }

    public class Run : MonoBehaviour
    {
        public Intro_LoadSaveCloud Prompt;

        // Start runs after every Awake of the scene (Config's among them).
        void Start()
        {
            Prompt.Save_GUI_On();
            if (Prompt.Save_GUI.activeSelf)
            {
                Console.WriteLine(Prompt.Save_GUI_Text1.text + " " + Prompt.Save_GUI_Text2.text + " (type Yes or No)");
            }
        }

        void Update()
        {
            if (!Prompt.Save_GUI.activeSelf)
            {
                SceneManager.LoadScene("Menu");
                enabled = false;
            }
        }
    }
}
