using System;
using UnityEngine;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // The level objects that the enemy, vehicle and photo-mode jobs read, as a chapter scene holds them: the
    // player, Scene_Loaded with the cutscene controller, and the menu. Art and child objects are blank
    // placeholders. The player's own behaviours (walking, inventory, sounds, mouse look) are kept off, and so is
    // the menu object unless a job runs it: their fields are what these jobs read.
    class LevelRig
    {
        public PlayerController Player;
        public Inventar_Controller Inventory;
        public Damage_Controller Damage;
        public Key_Manager Keys;
        public CutScene_Controller CutScene;
        public SceneLoaded Scene;
        public MenuScriptMain Menu;

        public LevelRig(Action<MenuScriptMain> menu = null)
        {
            UnityEngine.Random.InitState(13);
            Keys = DefaultKeys();
            CutScene = Make<CutScene_Controller>("CutScene_Controller");
            Inventory = Off<Inventar_Controller>("Inventar", i =>
            {
                Blank(i, "HealAdd_Dinamic", "HealAdd_Anim", "HealAdd_Base_FromMenu", "HealGlow_Image", "HealText", "HealText_GUIAdd",
                    "PhonarGO", "Heal_Enemy_Shkala_Parent", "GUI_Dron", "Hand_Locomotion", "LeftInventIcons:6");
                i.Heal = 100f;
                i.CanAction = true;
                i.PhonarGO.SetActive(false);
                i.Heal_Enemy_Shkala_Parent.SetActive(false);
            });
            Damage = Make<Damage_Controller>("Damage", d => d.InventarController = Inventory);
            Player = Off<PlayerController>("PlayerPrefab", p =>
            {
                p.controller = p.gameObject.AddComponent<CharacterController>();
                p.InventarController = Inventory;
                p.DamageController = Damage;
                p.CutSceneController = CutScene;
                p.Player_Controller = p;
                p.CanDamage = true;
                Blank(p, "Audio_Listener", "ConturMaterial", "PlayerCamera_TR", "PlayerTR", "HandsAnimator", "HandsGlobalAnim",
                    "Bullet_GUI_GO", "CameraAnimator", "TargetBeforePlayer:4", "BloodEffect_Part", "Glitch_Effect_Part", "DamageScreen",
                    "DamageScreenMaterial", "Vibro_Gamepad", "SubTextController", "E_Button_Block", "E_Button_Text_Descript",
                    "SubtitlesInterface");
                p.SubtitlesInterface.InGame_Inteface = new[] { "", "Exit" };
                p.PlayerSelf_TR = p.transform;
                p.MouseLook = Off<MouseLook_New>("MouseLook", m => { Blank(m, "CameraTR"); m.Player_Controller = p; }, p.transform);
                p.Player_SoundController = Off<Player_Sound_Controller>("Sounds", s =>
                {
                    Blank(s, "BodyHit", "BodyHitClip:3", "Voice_Damage", "Damage_ScreamClip:11", "Voice_Dead", "Detector_Bip_Sound",
                        "Off_Item_Sound", "Take_Item_Sound", "Take_Item_Base", "Walk_Loop");
                    s.Player_Controller = p;
                }, p.transform);
            });
            Inventory.Player_Controller = Player;
            Damage.Player_Controller = Player;

            Scene = Make<SceneLoaded>("Scene_Loaded", s => s.CutSceneController = CutScene);
            CutScene.Scene_Loaded = Scene;
            Menu = Make<MenuScriptMain>("Menu Main", m =>
            {
                Connect(m, Player, Keys);
                m.Loader_Script = Make<LoaderScript>("Loader", l => l.Player_Controller = Player, m.transform);
                if (menu != null)
                {
                    menu(m);
                }
            }, active: menu != null);
            Scene.Menu_Script = Menu;
            Player.Vibro_Gamepad.Menu_Script = Menu;
            Player.Vibro_Gamepad.Player_Controller = Player;
        }

        DoController looked;

        // The player's look raycast finds a usable object and hands it the player and the focus (a free player),
        // taking the focus from the one looked at before.
        public void LookAt(DoController usable)
        {
            if (looked != null && looked != usable)
            {
                looked.OffFunc();
            }
            looked = usable;
            usable.KeyManager = Keys;
            usable.Player_Controller = Player;
            usable.OnFunc(true);
        }
    }
}
