using UnityEngine;
using UnityEngine.UI;
using static Game.Tests.Scene;

namespace Game.Tests
{
    // What the puzzles reach of a level, as the scene holds it: the menu (closed), the player, its controllers and
    // the story director sit on an inactive object, since the puzzles only read and set their fields; the key
    // manager runs with its default keys. Aim and Console hand the player's use and the handheld console to a puzzle.
    sealed class PuzzleRig
    {
        public readonly MenuScriptMain Menu;
        public readonly PlayerController Player;
        public readonly Inventar_Controller Inventar;
        public readonly CutScene_Controller CutScene;
        public readonly Player_Sound_Controller PlayerSound;
        public readonly Key_Manager Keys;

        public PuzzleRig()
        {
            GameObject held = Hidden("Player");
            Menu = held.AddComponent<MenuScriptMain>();
            Player = held.AddComponent<PlayerController>();
            Inventar = held.AddComponent<Inventar_Controller>();
            CutScene = held.AddComponent<CutScene_Controller>();
            PlayerSound = held.AddComponent<Player_Sound_Controller>();
            Subtitles_Interface subtitles = held.AddComponent<Subtitles_Interface>();
            subtitles.Subtitles_EWM = Strings("ewm", 100);
            subtitles.InGame_Inteface = Strings("ui", 10);
            Menu.SubtitlesInterface = subtitles;

            Player.InventarController = Inventar;
            Player.CutSceneController = CutScene;
            Player.Player_SoundController = PlayerSound;
            Player.SubtitlesInterface = subtitles;
            Player.DamageController = held.AddComponent<Damage_Controller>();
            Player.controller = held.AddComponent<CharacterController>();
            Player.HandsAnimator = held.AddComponent<Animator>();
            Player.HandsGlobalAnim = Player.HandsAnimator;
            Player.AnimatorCamera = Player.HandsAnimator;
            Player.CameraPose = Blank("CameraPose").transform;
            Player.HandsAnimatorTR = Blank("Hands").transform;
            Player.E_Button_Block = Hidden("E_Button_Block");
            Player.E_Button_Text_Descript = Part<Text>("E_Button_Text");
            Player.Bullet_GUI_GO = Hidden("Bullet_GUI");
            Player.Verstak_Craft_GO = Hidden("Verstak_Craft");
            Player.Verstak_Craft_Done = new[] { Hidden("Verstak_Craft_Done") };
            Player.SafeBlock = Hidden("SafeBlock");
            Player.SafeBlock_Points = Blanks(5, "SafeBlock_Point", false);
            Player.ShkalaQTE_Block = Hidden("ShkalaQTE_Block");
            Player.SelectBlock = Hidden("SelectBlock");
            Player.RotBlock = Hidden("RotBlock");
            Player.Rot_Button_Image = Part<Image>("Rot_Button_Image");
            Player.Rot_Button_Text = Part<Text>("Rot_Button_Text");
            Player.Rot_Button_Text_Descript = Part<Text>("Rot_Button_Text_Descript");

            Inventar.Player_Controller = Player;
            Inventar.ItemsAll = new bool[30];
            Inventar.LeftInventIcons = Parts<SpriteRenderer>(6, "LeftInventIcon");

            PlayerSound.Take_Item_Base = Sound("Take_Item_Base");
            PlayerSound.Take_Item_Base_Clip = new[] { Clip(), Clip() };
            PlayerSound.Key_On = Sound("Key_On");
            PlayerSound.Key_Loop = Sound("Key_Loop");
            PlayerSound.Key_Enter = Sound("Key_Enter");
            PlayerSound.Key_Error = Sound("Key_Error");
            PlayerSound.Key_Done = Sound("Key_Done");

            // With Backspace to go back and C to crouch.
            Keys = DefaultKeys(set: keys => { keys.BackKey = KeyCode.Backspace; keys.SitKey = KeyCode.C; });
            Connect(Menu, Player, Keys);
        }

        // The object the player looks at: the player's aim hands it over (DoController.OnFunc) and E uses it.
        public DoController Aim(GameObject target)
        {
            DoController aim = target.AddComponent<DoController>();
            aim.KeyManager = Keys;
            aim.Player_Controller = Player;
            aim.Tool_Action = target.GetComponent<ToolAction>();
            aim.Take_Item = target.GetComponent<TakeItem>();
            aim.MeshContur = new[] { Part<MeshRenderer>("Contur") };
            aim.MeshContur_Skin = new SkinnedMeshRenderer[0];
            EngineHost.Step();
            aim.OnFunc(true);
            return aim;
        }

        // The handheld console (EWM_Controller) of the level's TakeItem, its menu on the main page, holding the two
        // minigames (inactive) as TakeItem.Dorveno_EWM_On_Func hands them over.
        public EWM_Controller Console(TakeItem item, GameObject krestikNolik, GameObject pepelac)
        {
            GameObject console = Hidden("EWM_Controller");
            EWM_Controller ewm = console.AddComponent<EWM_Controller>();
            Transform t = console.transform;
            ewm.Take_Item = item;
            ewm.KeyManager = Keys;
            ewm.Menu_Script = Menu;
            ewm.Player_Controller = Player;
            ewm.EWM_Screen = Blank("EWM_Screen", parent: t);
            ewm.EWM_click = Sound("EWM_click", t);
            ewm.Menu_Block = Blank("Menu_Block", parent: t);
            ewm.Menu2_Block = Blank("Menu2_Block", parent: t);
            ewm.Menu1_Glow = Blank("Menu1_Glow", parent: t).transform;
            ewm.Menu1_List = Row<Transform>(5, "Menu1", t);
            ewm.BackText = Part<TextMesh>("BackText", t);
            ewm.ActText = Part<TextMesh>("ActText", t);
            ewm.SelectText = Part<TextMesh>("SelectText", t);
            ewm.Messages_Block = Blank("Messages_Block", parent: t);
            ewm.Messages_Block_List = Blank("Messages_Block_List", parent: t);
            ewm.Messages_Block_Text = Blank("Messages_Block_Text", parent: t);
            ewm.Messages_List = Row<Transform>(3, "Message", t);
            ewm.Games_Block = Hidden("Games_Block", t);
            ewm.Games_List_Glow = Blank("Games_List_Glow", parent: t).transform;
            ewm.Games_List = Row<Transform>(2, "Game", t);
            ewm.Cameras_Screen = Hidden("Cameras_Screen", t);
            ewm.KrestikNolik_Pose = Blank("KrestikNolik_Pose", parent: t).transform;
            ewm.Game_Pepelac_Pose = Blank("Game_Pepelac_Pose", parent: t).transform;
            ewm.KrestikNolik_GO = krestikNolik;
            ewm.Game_Pepelac_GO = pepelac;
            console.SetActive(true);
            return ewm;
        }

        // On the console's main page: down to Games, Enter, down to the game, Enter.
        public static void OpenConsoleGame(int game)
        {
            EngineHost.Step();
            Choose(KeyCode.S, 3);
            Choose(KeyCode.S, game, 0.3f);
        }

        // Walks a 3x3 grid's highlight (row-major, cell 0 top left) to a cell with the move keys.
        public static void Walk(ref int row, ref int col, int cell)
        {
            for (; row < cell / 3; row++) Press(KeyCode.S);
            for (; row > cell / 3; row--) Press(KeyCode.W);
            for (; col < cell % 3; col++) Press(KeyCode.D);
            for (; col > cell % 3; col--) Press(KeyCode.A);
        }
    }
}
