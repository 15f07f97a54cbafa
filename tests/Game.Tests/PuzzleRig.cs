using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    // What the puzzles reach of a level, as the scene holds it: the menu (closed), the player, its controllers and
    // the story director sit on an inactive object, since the puzzles only read and set their fields; the key
    // manager runs with its default keys. Helpers build the placeholders the puzzles' fields point at.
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
            GameObject held = new GameObject("Player");
            held.SetActive(false);
            Menu = held.AddComponent<MenuScriptMain>();
            Player = held.AddComponent<PlayerController>();
            Inventar = held.AddComponent<Inventar_Controller>();
            CutScene = held.AddComponent<CutScene_Controller>();
            PlayerSound = held.AddComponent<Player_Sound_Controller>();
            Subtitles_Interface subtitles = held.AddComponent<Subtitles_Interface>();
            subtitles.Subtitles_EWM = Strings("ewm", 100);
            subtitles.InGame_Inteface = Strings("ui", 10);

            Menu.Menu_On = false;
            Menu.SubtitlesInterface = subtitles;
            Menu.Player_Controller = Player;

            Player.Menu_Script = Menu;
            Player.InventarController = Inventar;
            Player.CutSceneController = CutScene;
            Player.Player_SoundController = PlayerSound;
            Player.SubtitlesInterface = subtitles;
            Player.DamageController = held.AddComponent<Damage_Controller>();
            Player.controller = held.AddComponent<CharacterController>();
            Player.HandsAnimator = held.AddComponent<Animator>();
            Player.HandsGlobalAnim = Player.HandsAnimator;
            Player.AnimatorCamera = Player.HandsAnimator;
            Player.CameraPose = Node("CameraPose").transform;
            Player.HandsAnimatorTR = Node("Hands").transform;
            Player.E_Button_Block = Node("E_Button_Block", false);
            Player.E_Button_Text_Descript = Node("E_Button_Text").AddComponent<Text>();
            Player.Bullet_GUI_GO = Node("Bullet_GUI", false);
            Player.Verstak_Craft_GO = Node("Verstak_Craft", false);
            Player.Verstak_Craft_Done = new[] { Node("Verstak_Craft_Done", false) };
            Player.SafeBlock = Node("SafeBlock", false);
            Player.SafeBlock_Points = Flags("SafeBlock_Point", 5);
            Player.ShkalaQTE_Block = Node("ShkalaQTE_Block", false);
            Player.SelectBlock = Node("SelectBlock", false);
            Player.RotBlock = Node("RotBlock", false);
            Player.Rot_Button_Image = Node<Image>("Rot_Button_Image");
            Player.Rot_Button_Text = Node<Text>("Rot_Button_Text");
            Player.Rot_Button_Text_Descript = Node<Text>("Rot_Button_Text_Descript");

            Inventar.Player_Controller = Player;
            Inventar.ItemsAll = new bool[30];
            Inventar.LeftInventIcons = Enumerable.Range(0, 6).Select(i => Node("LeftInventIcon").AddComponent<SpriteRenderer>()).ToArray();

            PlayerSound.Take_Item_Base = Sound("Take_Item_Base");
            PlayerSound.Take_Item_Base_Clip = new[] { Clip(), Clip() };
            PlayerSound.Key_On = Sound("Key_On");
            PlayerSound.Key_Loop = Sound("Key_Loop");
            PlayerSound.Key_Enter = Sound("Key_Enter");
            PlayerSound.Key_Error = Sound("Key_Error");
            PlayerSound.Key_Done = Sound("Key_Done");

            Keys = Node("Key_Manager", false).AddComponent<Key_Manager>();
            Keys.Menu_Script = Menu;
            Keys.EnterKey = KeyCode.E;
            Keys.ReloadKey = KeyCode.R;
            Keys.ForwMovKey = KeyCode.W;
            Keys.BackMovKey = KeyCode.S;
            Keys.LeftMovKey = KeyCode.A;
            Keys.RightMovKey = KeyCode.D;
            Keys.JumpKey = KeyCode.Space;
            Keys.RunKey = KeyCode.LeftShift;
            Keys.BackKey = KeyCode.Backspace;
            Keys.FlashlightKey = KeyCode.F;
            Keys.UpKey = KeyCode.UpArrow;
            Keys.DownKey = KeyCode.DownArrow;
            Keys.LeftKey = KeyCode.LeftArrow;
            Keys.RightKey = KeyCode.RightArrow;
            Keys.InventarKey = KeyCode.Tab;
            Keys.SitKey = KeyCode.C;
            Keys.Medic_Act_Key = KeyCode.Q;
            Keys.LeftMouse = KeyCode.Mouse0;
            Keys.DefaultKeyCode = new KeyCode[17];
            Keys.DefaultKeyCode2 = new KeyCode[5];
            Keys.gameObject.SetActive(true);
            Player.KeyManager = Keys;
        }

        // The object the player looks at: the player's aim hands it over (DoController.OnFunc) and E uses it.
        public DoController Aim(GameObject target)
        {
            DoController aim = target.AddComponent<DoController>();
            aim.KeyManager = Keys;
            aim.Player_Controller = Player;
            aim.Tool_Action = target.GetComponent<ToolAction>();
            aim.Take_Item = target.GetComponent<TakeItem>();
            aim.MeshContur = new[] { Node("Contur").AddComponent<MeshRenderer>() };
            aim.MeshContur_Skin = new SkinnedMeshRenderer[0];
            EngineHost.Step();
            aim.OnFunc(true);
            return aim;
        }

        // The handheld console (EWM_Controller) of the level's TakeItem, its menu on the main page, holding the two
        // minigames (inactive) as TakeItem.Dorveno_EWM_On_Func hands them over.
        public EWM_Controller Console(TakeItem item, GameObject krestikNolik, GameObject pepelac)
        {
            GameObject console = Node("EWM_Controller", false);
            EWM_Controller ewm = console.AddComponent<EWM_Controller>();
            Transform t = console.transform;
            ewm.Take_Item = item;
            ewm.KeyManager = Keys;
            ewm.Menu_Script = Menu;
            ewm.Player_Controller = Player;
            ewm.EWM_Screen = Node("EWM_Screen", true, t);
            ewm.EWM_click = Sound("EWM_click", t);
            ewm.Menu_Block = Node("Menu_Block", true, t);
            ewm.Menu2_Block = Node("Menu2_Block", true, t);
            ewm.Menu1_Glow = Node("Menu1_Glow", true, t).transform;
            ewm.Menu1_List = Nodes<Transform>("Menu1_", 5, t);
            ewm.BackText = Node<TextMesh>("BackText", t);
            ewm.ActText = Node<TextMesh>("ActText", t);
            ewm.SelectText = Node<TextMesh>("SelectText", t);
            ewm.Messages_Block = Node("Messages_Block", true, t);
            ewm.Messages_Block_List = Node("Messages_Block_List", true, t);
            ewm.Messages_Block_Text = Node("Messages_Block_Text", true, t);
            ewm.Messages_List = Nodes<Transform>("Message", 3, t);
            ewm.Games_Block = Node("Games_Block", false, t);
            ewm.Games_List_Glow = Node("Games_List_Glow", true, t).transform;
            ewm.Games_List = Nodes<Transform>("Game", 2, t);
            ewm.Cameras_Screen = Node("Cameras_Screen", false, t);
            ewm.KrestikNolik_Pose = Node("KrestikNolik_Pose", true, t).transform;
            ewm.Game_Pepelac_Pose = Node("Game_Pepelac_Pose", true, t).transform;
            ewm.KrestikNolik_GO = krestikNolik;
            ewm.Game_Pepelac_GO = pepelac;
            console.SetActive(true);
            return ewm;
        }

        // On the console's main page: down to Games, Enter, down to the game, Enter.
        public static void OpenConsoleGame(int game)
        {
            EngineHost.Step();
            Press(KeyCode.S, 3);
            Press(KeyCode.E);
            EngineHost.StepSeconds(0.2f);
            Press(KeyCode.S, game);
            Press(KeyCode.E);
            EngineHost.StepSeconds(0.3f);
        }

        public static GameObject Node(string name, bool active = true, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent;
            go.SetActive(active);
            return go;
        }

        public static T Node<T>(string name, Transform parent = null) where T : Component
        {
            return Node(name, true, parent).AddComponent<T>();
        }

        public static T[] Nodes<T>(string name, int count, Transform parent = null) where T : Component
        {
            T[] nodes = new T[count];
            for (int i = 0; i < count; i++)
            {
                nodes[i] = Node<T>(name + i, parent);
                nodes[i].transform.localPosition = new Vector3(i, 0f, 0f);
            }
            return nodes;
        }

        public static GameObject[] Flags(string name, int count, Transform parent = null)
        {
            return Enumerable.Range(0, count).Select(i => Node(name + i, false, parent)).ToArray();
        }

        public static AudioClip Clip()
        {
            return AudioClip.Create("clip", 44100, 1, 44100, false);
        }

        // A source with a one-second clip of its own, so that Play shows in isPlaying.
        public static AudioSource Sound(string name, Transform parent = null)
        {
            AudioSource source = Node<AudioSource>(name, parent);
            source.clip = Clip();
            return source;
        }

        public static AudioSource[] Sounds(string name, int count, Transform parent = null)
        {
            return Enumerable.Range(0, count).Select(i => Sound(name + i, parent)).ToArray();
        }

        public static Sprite[] Sprites(int count)
        {
            return Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
        }

        public static string[] Strings(string prefix, int count)
        {
            return Enumerable.Range(0, count).Select(i => prefix + i).ToArray();
        }

        public static void Press(KeyCode key, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                EngineHost.Tap(key);
            }
        }

        // Walks a 3x3 grid's highlight (row-major, cell 0 top left) to a cell with the move keys.
        public static void Walk(ref int row, ref int col, int cell)
        {
            for (; row < cell / 3; row++) Press(KeyCode.S);
            for (; row > cell / 3; row--) Press(KeyCode.W);
            for (; col < cell % 3; col++) Press(KeyCode.D);
            for (; col > cell % 3; col--) Press(KeyCode.A);
        }

        public static void AssertNoExceptions()
        {
            LogEntry[] thrown = EngineHost.Log.Where(e => e.Type == LogType.Exception).ToArray();
            Xunit.Assert.True(thrown.Length == 0, string.Join(Environment.NewLine, thrown.Select(e => e.Message + Environment.NewLine + e.StackTrace)));
        }
    }
}
