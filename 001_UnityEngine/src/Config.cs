/*
 * Reads Config_HTTR.json from the application data folder into a GameConfig and copies each field
 * into the matching underscore field. It then applies the values to quality and screen settings,
 * shadows, shader keywords and globals, texture streaming, and the linked key, menu and intro
 * components. With ConfigIntro set, Awake loads the file and the resolution is applied at once.
 * Otherwise nothing loads until LoadConfig is called, and the resolution is only stored in ResolX
 * and ResolY. Start separately caps the frame rate from _FPS after a short wait.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using UnityEngine.Events;

public class Config : MonoBehaviour
{
    public Key_Manager KeyManager;
    public bool ConfigIntro = true;
    public MenuScriptMain Menu_Script;
    [System.Serializable]
    public class GameConfig
    {
        public int LowQuality;
        public int WindowMode;
        public int ResolutionX;
        public int ResolutionY;
        public int OffShadows;
        public int GamepadUse;
        public int VHS;
        public int VHS_ADD;
        public int ID;
        public int ST;
        public int GRAIN;
        public int EV;
        public int TESS;
        public string VER;
        public int TEX_STR;
        public int FPS;
        public int CULL = 1;
        public int HUD_Sub = 1;
        public int Cont;
        public int OldInput;
    }
    public StreamingTextures Streaming_Tex;
    public GameObject Steam_1;
    public GameObject Steam_2;
    public int _lowQuality;
    public int _windowMode;
    public int _resolutionX;
    public int _resolutionY;
    public int _offShadows;
    public int _gamepadUse;
    public int _VHS;
    public int _VHS_ADD;
    public int _ID;
    public int _ST = 1;
    public int _GRAIN = 1;
    public int _EV;
    public int _TESS = 1;
    public GameObject[] _EVT;
    public string _VER;
    public TextMesh _Version;
    public int _TEX_STR;
    public int _FPS;
    public int _CULL = 1;
    public int _HUD_Sub = 1;
    public int _Cont;
    public int _OldInput;

    private void Awake()
    {
        if (ConfigIntro) { LoadConfig(); }
    }

    private void Start()
    {
        StartCoroutine(LockFPS());
    }

    /// <summary>
    /// Reads _FPS 0.1 s after Start and applies only values from 30 to 240. A value of 0, which a
    /// file without FPS gives, or a value such as 300 leaves Application.targetFrameRate as it was.
    /// </summary>
    IEnumerator LockFPS()
    {
        yield return new WaitForSeconds(0.1f);

        if (_FPS >= 30 && _FPS <= 240)
        { Application.targetFrameRate = _FPS; }
    }

    public Config.GameConfig config;
    public bool FullScreen;
    public Intro_Script IntroScript;
    
    public int ResolX;
    public int ResolY;

    public void LoadConfig()
    {
        FullScreen = true;
        string path = Application.dataPath + "/Config_HTTR.json";
        
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            // Each value copied below overwrites the component's own default. ST, GRAIN and TESS
            // have no initializer in GameConfig, so a file without those keys yields 0, which
            // hides the Steam objects and turns grain and tessellation off.
            config = JsonUtility.FromJson<GameConfig>(json);

            _lowQuality = config.LowQuality;
            _windowMode = config.WindowMode;
            _resolutionX = config.ResolutionX;
            _resolutionY = config.ResolutionY;
            _offShadows = config.OffShadows;
            _gamepadUse = config.GamepadUse;
            _VHS = config.VHS;
            _VHS_ADD = config.VHS_ADD; ;
            _ID = config.ID;
            _ST = config.ST;
            _GRAIN = config.GRAIN;
            _EV = config.EV;
            _TESS = config.TESS;
            _VER = config.VER;
            _TEX_STR = config.TEX_STR;
            _FPS = config.FPS;
            _CULL = config.CULL;
            _HUD_Sub = config.HUD_Sub;
            _Cont = config.Cont;
            _OldInput = config.OldInput;

            // Quality level 3 is applied with expensive changes and also saved under QualID in
            // PlayerPrefs. In the intro, IntroScript must be assigned, and it is told that quality
            // may no longer change.
            if (_lowQuality == 1)
            {

                if(ConfigIntro) {IntroScript.CanChangeQuality = false; }
                PlayerPrefs.SetInt("QualID", 3);
                QualitySettings.SetQualityLevel(3, true);

            }
            // FullScreen was set to true at the start, so only a WindowMode of 1 makes the
            // resolution call below windowed.
            if (_windowMode == 1)
            {
                Screen.fullScreenMode = FullScreenMode.Windowed;
                FullScreen = false;
            }
            // A ResolutionX of 0 means no size was given. In the intro the size is applied at
            // once; in the menu it is only kept in ResolX/ResolY.
            if (ConfigIntro)
            {
                if (_resolutionX != 0)
                {
                    Screen.SetResolution(_resolutionX, _resolutionY, FullScreen);
                }
            }
            if (!ConfigIntro)
            {
                if (_resolutionX != 0)
                {
                    ResolX = _resolutionX;
                    ResolY = _resolutionY;
                }
            }
            if (_offShadows == 1)
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }

            // GamepadUse values other than 0 or 1 leave GamepadCanUse as it was.
            if (KeyManager)
            {
                if (_gamepadUse == 1) { KeyManager.GamepadCanUse = true; }
                if (_gamepadUse == 0) { KeyManager.GamepadCanUse = false; }
            }

            if (KeyManager)
            {
                KeyManager.TestVersion = _ID;
            }

            if (Menu_Script)
            {
                Menu_Script.VHS_Config = _VHS;
            }

            if (_ST == 0)
            {
                if (Steam_1)
                {
                    Steam_1.SetActive(false);
                }
                if (Steam_2)
                {
                    Steam_2.SetActive(false);
                }
            }

            if (_TESS == 1)
            {
                Shader.EnableKeyword("_TreeTess");
            }
            else
            {
                Shader.DisableKeyword("_TreeTess");
            }

            // Only this exact value enables the first object in _EVT, which must then have at
            // least one entry.
            if (_EV == 2026)
            {
                _EVT[0].SetActive(true);
            }

            // Positive budgets are clamped to 400–6000, so 100 becomes 400 and 8000 becomes 6000.
            // A value of 0 or below sets a budget of 0 in the intro, where Streaming_Tex must be
            // assigned, and does nothing in the menu.
            if (_TEX_STR >= 1)
            {
                _TEX_STR = Mathf.Clamp(_TEX_STR, 400, 6000);                
                    if (Streaming_Tex)
                    {
                        Streaming_Tex.Set_Streaming_Budget(_TEX_STR);
                    }
            }
            else if (ConfigIntro)
            {
                Streaming_Tex.Set_Streaming_Budget(0);
            }

            // _Version must be assigned; a missing VER shows as an empty string.
            if (_VER != null) { _Version.text = _VER; } else { _Version.text = ""; }
            Debug.Log("Version of Game - " + _Version.text);

            if (ConfigIntro)
            {
                Debug.Log("Config  Loaded !!!!!!!!!!!!!!!!!!  - Intro ");
            }

            if (!ConfigIntro)
            {
                Debug.Log("Config  Loaded !!!!!!!!!!!!!!!!!!  - Menu ");
            }

            // Unlike TESS, GRAIN and VHS_ADD values other than 0 or 1 leave the previous keyword
            // or global untouched.
            if (_GRAIN == 1)
            {
                Shader.EnableKeyword("_ENABLE_GRAIN_ON");
            }
            else if (_GRAIN == 0)
            {
                Shader.DisableKeyword("_ENABLE_GRAIN_ON");
            }
            
            if (_VHS_ADD == 1)
            {
                Shader.SetGlobalFloat("_VHS_ADD_ON", 1);
            }
            else if (_VHS_ADD == 0)
            {
                Shader.SetGlobalFloat("_VHS_ADD_ON", 0);
            }
            
            // HudConfig is written only when the value is 0; any other value leaves the menu's own
            // setting.
            if (_HUD_Sub == 0)
            {
                if (Menu_Script)
                {
                    Menu_Script.HudConfig = _HUD_Sub;
                }
            }
            
            // Only this exact value switches the menu to simple controls.
            if (_Cont == 3318)
            {
                if (Menu_Script)
                {
                    Menu_Script.SimpleControl();
                }
            }
            
            if (_OldInput == 1)
            {
                if (Menu_Script)
                {
                    Menu_Script.KeyManager.New_Input_Mode = false;
                }
            }
            
            // This runs after OldInput may have cleared New_Input_Mode, so the input system is set
            // up with the final mode.
            if (Menu_Script)
            {
                Menu_Script.InputSystem_Set();
            }

            Debug.Log("============== Config READ ==============");
        }
        else
        {
            Debug.LogError("Config file not found!");
        }
    }
}
