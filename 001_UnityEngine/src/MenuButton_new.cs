/*
 * Turns mouse hover and clicks on one menu element into changes on a shared MenuScriptMain.
 * Per-instance public fields say what the element is: int roles use -1 and bool roles use false
 * for "not this kind", and each role is tested on its own, so an element with several roles set
 * fires several branches. While the load screen is inactive, OnMouseEnter plays the selection
 * sound and then runs MouseContact, and OnMouseOver repeats MouseContact. OnMouseDown copies the
 * element's indices across and calls Action, Left, Right, BackFunc or a block-opening method. All
 * selection state lives on MenuScriptMain.
 */
using UnityEngine;

public class MenuButton_new : MonoBehaviour
{

    public MenuScriptMain Menu_ScriptMain;



    /// <summary>
    /// Index this element gives MenuMain_ID; it is only used while Menu_ScriptMain.Menu_ID is 0.
    /// </summary>
    public int MenuMain_ID = -1;
    /// <summary>
    /// Settings_1_ID to Settings_5_ID each map to the same-named field on Menu_ScriptMain; hover
    /// copies the value across and re-glows.
    /// </summary>
    public int Settings_1_ID = -1;
    public int Settings_1_2_ID = -1;
    public int Settings_2_ID = -1;
    public int Settings_3_ID = -1;
    public int Settings_3_2_ID = -1;
    public int Settings_4_ID = -1;
    public int Settings_5_ID = -1;
    /// <summary>
    /// -1 when this is not a delete-game choice; otherwise it is copied to DeleteGame_ID on hover
    /// and on click.
    /// </summary>
    public int DeleteGame = -1;
    /// <summary>
    /// Glava_ButtonId with Level_ButtonId, and Glava_ID with Level_ID, are two pairs for the level
    /// grid. The first value goes to Levels_Vertical_ID and the second to Levels_Horizontal_ID, and
    /// only the first of each pair is tested against -1.
    /// </summary>
    public int Glava_ButtonId = -1;
    public int Level_ButtonId = -1;
    public int Glava_ID = -1;
    public int Level_ID = -1;
    /// <summary>
    /// The Base pair resets the current settings page's sub-selection on hover and calls Left or
    /// Right on click; SettingsLeft and SettingsRight only act on click.
    /// </summary>
    public bool SettingsBaseLeft;
    public bool SettingsBaseRight;
    public bool SettingsLeft;
    public bool SettingsRight;
    /// <summary>
    /// Besides routing the click to BackFunc, this flag blocks the key-settings Action branch in
    /// OnMouseDown.
    /// </summary>
    public bool BackButton;
    public bool ResolutionSet;
    /// <summary>
    /// Shared by AdditionButton and the Models, Gallery and Audio flags as the value written to
    /// Addition_ID. For AdditionButton, a click opens a block only for 0, 1 or 2.
    /// </summary>
    public int AdditionButton_ID = -1;
    public bool AdditionButton;
    public bool ModelsButton;
    public bool GalleryButton;
    public bool AudioButton;
    /// <summary>
    /// Grid position written to CreatorsBlock_ID_X and CreatorsBlock_ID_Y on hover when
    /// CreatorButton is set.
    /// </summary>
    public int Creator_X = -1;
    public int Creator_Y = -1;
    [Header("    Creator ________________________________________________________")]
    public bool CreatorButton;

    [Header("    _______________________________________________________")]
    public int Settings_IconsFast = -1;

    [Header("    DLC ________________________________________________________")]
    public int Glava_ButtonId_DLC = -1;
    public int Level_ButtonId_DLC = -1;




    void Start()
    {
    }





    public void FastRotate_Def()
    {
    }




    /// <summary>
    /// Copies this element's indices into Menu_ScriptMain and refreshes the matching glow, without
    /// sound and without calling Action. It runs only while the system cursor is visible, so it
    /// does nothing when the cursor is hidden.
    /// </summary>
    public void MouseContact()
    {
        if (Cursor.visible == true)
        {
            // Menu 5 - Загрузка игры
            // Elements -----------

            if (Glava_ID != -1)
            {
                Menu_ScriptMain.Levels_Vertical_ID = Glava_ID;
                Menu_ScriptMain.Levels_Horizontal_ID = Level_ID;
                Menu_ScriptMain.GlowTransformLoadLevel();
            }

            // Menu 0 - Новая игра, Загрузка, Создатели, Выход и т.п.

            if (MenuMain_ID != -1)
            {
                // Main-menu entries only take effect while screen 0 is showing, so hovering during
                // any other Menu_ID changes nothing.
                if (Menu_ScriptMain.Menu_ID == 0)
                {
                    Menu_ScriptMain.MenuMain_ID = MenuMain_ID;
                    Menu_ScriptMain.GlowTransformMain();
                }
            }

            // Menu 3 - Настройки --- Сглаживание, Графика, Геймпад и т.п.
            // Elements -----------

            if (Menu_ScriptMain.SpriteKeysGlow.sharedMaterial != Menu_ScriptMain.SpriteNoise)
            {
                // All settings hover work is skipped while SpriteKeysGlow uses the SpriteNoise
                // material; a click on a Settings_IconsFast element assigns SpriteBase to it.
                if (Settings_1_ID != -1)
                {
                    Menu_ScriptMain.Settings_1_ID = Settings_1_ID;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_1_2_ID != -1)
                {
                    Menu_ScriptMain.Settings_1_2_ID = Settings_1_2_ID;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_2_ID != -1)
                {
                    Menu_ScriptMain.Settings_2_ID = Settings_2_ID;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_3_ID != -1)
                {
                    Menu_ScriptMain.Settings_3_ID = Settings_3_ID;
                    // KeyCategory records which of the two lists was hovered last: 0 for
                    // Settings_3_ID, 1 for Settings_3_2_ID.
                    Menu_ScriptMain.KeyCategory = 0;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_3_2_ID != -1)
                {
                    Menu_ScriptMain.Settings_3_2_ID = Settings_3_2_ID;
                    Menu_ScriptMain.KeyCategory = 1;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_4_ID != -1)
                {
                    Menu_ScriptMain.Settings_4_ID = Settings_4_ID;
                    Menu_ScriptMain.GlowTransformSettings();
                }


                if (Settings_5_ID != -1)
                {
                    Menu_ScriptMain.Settings_5_ID = Settings_5_ID;
                    Menu_ScriptMain.GlowTransformSettings();
                }



                // Hovering SettingsBaseLeft returns the current page's sub-selection to 0, with
                // the page taken from Settings_ID: 1→Settings_1_ID, 2→Settings_1_2_ID,
                // 3→Settings_2_ID, 4→both Settings_3 fields plus KeyCategory 0, 5→Settings_4_ID,
                // 6→Settings_5_ID. For example, with Settings_ID 4, Settings_3_ID, Settings_3_2_ID
                // and KeyCategory all become 0. Any other Settings_ID resets nothing but still
                // re-glows.
                if (SettingsBaseLeft == true)
                {
                    if (Menu_ScriptMain.Settings_ID == 1) Menu_ScriptMain.Settings_1_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 2) Menu_ScriptMain.Settings_1_2_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 3) Menu_ScriptMain.Settings_2_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 4)
                    {
                        Menu_ScriptMain.Settings_3_ID = 0;
                        Menu_ScriptMain.KeyCategory = 0;
                        Menu_ScriptMain.Settings_3_2_ID = 0;
                    }
                    if (Menu_ScriptMain.Settings_ID == 5) Menu_ScriptMain.Settings_4_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 6) Menu_ScriptMain.Settings_5_ID = 0;

                    Menu_ScriptMain.GlowTransformSettings();
                }

                // Same reset as the left branch; direction only matters on click, in OnMouseDown.
                if (SettingsBaseRight == true)
                {
                    if (Menu_ScriptMain.Settings_ID == 1) Menu_ScriptMain.Settings_1_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 2) Menu_ScriptMain.Settings_1_2_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 3) Menu_ScriptMain.Settings_2_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 4)
                    {
                        Menu_ScriptMain.Settings_3_ID = 0;
                        Menu_ScriptMain.KeyCategory = 0;
                        Menu_ScriptMain.Settings_3_2_ID = 0;
                    }
                    if (Menu_ScriptMain.Settings_ID == 5) Menu_ScriptMain.Settings_4_ID = 0;
                    if (Menu_ScriptMain.Settings_ID == 6) Menu_ScriptMain.Settings_5_ID = 0;

                    Menu_ScriptMain.GlowTransformSettings();
                }
            }




            // Delete Game

            if (DeleteGame != -1)
            {
                Menu_ScriptMain.DeleteGame_ID = DeleteGame;
                Menu_ScriptMain.GlowTransformDeleteGame();
            }

            // Menu 5 - Загрузка игры

            if (Glava_ButtonId != -1)
            {
                Menu_ScriptMain.Levels_Vertical_ID = Glava_ButtonId;
                Menu_ScriptMain.Levels_Horizontal_ID = Level_ButtonId;
                Menu_ScriptMain.GlowTransformLoadLevel();
            }




            // DLC

            if (Glava_ButtonId_DLC != -1)
            {
                Menu_ScriptMain.DLC_Vertical_ID = Glava_ButtonId_DLC;
                Menu_ScriptMain.DLC_Horizontal_ID = Level_ButtonId_DLC;
                Menu_ScriptMain.GlowTransformLoadDLC();
            }


            // Addition - MENU

            if (AdditionButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition();
            }




            // Addition - Models

            if (ModelsButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                // Models passes 0, Gallery 1 and Audio 2 to GlowTransformAddition_Mouse, while the
                // plain AdditionButton uses GlowTransformAddition.
                Menu_ScriptMain.GlowTransformAddition_Mouse(0);
            }




            // Addition - Gallery

            if (GalleryButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition_Mouse(1);
            }




            // Addition - Audio

            if (AudioButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition_Mouse(2);
            }




            // Creators

            if (CreatorButton == true)
            {
                Menu_ScriptMain.CreatorsBlock_ID_X = Creator_X;
                Menu_ScriptMain.CreatorsBlock_ID_Y = Creator_Y;
                Menu_ScriptMain.CreatorsBlockGlow_Set();
            }
        }
    }




    // Звук выделения кнопок
    // OnMouseEnter - выделение

    private void Play_Select_Click()
    {
        // Menu 0 - Новая игра, Загрузка, Создатели, Выход и т.п.

        if (MenuMain_ID != -1)
        {
            // Plays the select sound only when hovering would change the stored selection, so
            // entering an element that is already selected is silent. It must run before
            // MouseContact, which overwrites these same indices.
            if (Menu_ScriptMain.Menu_ID == 0)
            {
                if (Menu_ScriptMain.MenuMain_ID != MenuMain_ID)
                {
                    Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
                }
            }
        }


        // Menu 3 - Настройки --- Сглаживание, Графика, Геймпад и т.п.
        // Elements -----------


        if (Settings_1_ID != -1)
        {
            if (Menu_ScriptMain.Settings_1_ID != Settings_1_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_1_2_ID != -1)
        {
            if (Menu_ScriptMain.Settings_1_2_ID != Settings_1_2_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_2_ID != -1)
        {
            if (Menu_ScriptMain.Settings_2_ID != Settings_2_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_3_ID != -1)
        {
            if (Menu_ScriptMain.Settings_3_ID != Settings_3_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_3_2_ID != -1)
        {
            if (Menu_ScriptMain.Settings_3_2_ID != Settings_3_2_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_4_ID != -1)
        {
            if (Menu_ScriptMain.Settings_4_ID != Settings_4_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }


        if (Settings_5_ID != -1)
        {
            if (Menu_ScriptMain.Settings_5_ID != Settings_5_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }



        // Menu 5 - Загрузка игры

        if (Glava_ButtonId != -1)
        {
            // The level pair counts as new if either coordinate differs; for example, stored (2,3)
            // against element (2,4) plays the sound.
            if (Menu_ScriptMain.Levels_Vertical_ID != Glava_ButtonId || Menu_ScriptMain.Levels_Horizontal_ID != Level_ButtonId)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }

        // Delete Game

        if (DeleteGame != -1)
        {
            if (Menu_ScriptMain.DeleteGame_ID != DeleteGame)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }




        // DLC

        if (Glava_ButtonId_DLC != -1)
        {
            if (Menu_ScriptMain.DLC_Vertical_ID != Glava_ButtonId_DLC || Menu_ScriptMain.DLC_Horizontal_ID != Level_ButtonId_DLC)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }



        // Addition - MENU

        if (AdditionButton == true)
        {
            // Addition, Models, Gallery and Audio all compare against the one Addition_ID, so
            // moving between any two of them with different AdditionButton_ID values plays the
            // sound.
            if (Menu_ScriptMain.Addition_ID != AdditionButton_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }




        // Addition - Models

        if (ModelsButton == true)
        {
            if (Menu_ScriptMain.Addition_ID != AdditionButton_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }




        // Addition - Gallery

        if (GalleryButton == true)
        {
            if (Menu_ScriptMain.Addition_ID != AdditionButton_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }




        // Addition - Audio

        if (AudioButton == true)
        {
            if (Menu_ScriptMain.Addition_ID != AdditionButton_ID)
            {
                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
            }
        }




        // Creators

        if (CreatorButton == true)
        {
            // Creator elements make no comparison: every entry plays the sound, even onto the
            // element already selected.
            Menu_ScriptMain.MenuShaderUpdate.Select_Sound();
        }
    }



    // При наведении курсора мыши
    // При отсветке кнопок

    void OnMouseEnter()
    {
        // Меню

        if (Menu_ScriptMain.LoadScreen.activeSelf == false)
        {
            // Sound first, then MouseContact. If the order were swapped, MouseContact would
            // already have stored this element's indices, every comparison in Play_Select_Click
            // would find them equal, and no sound would play.
            Play_Select_Click();
            MouseContact();
        }
    }




    // Курсор на кнопке
    void OnMouseOver()
    {
        // Меню

        if (Menu_ScriptMain.LoadScreen.activeSelf == false)
        {
            // Unity calls this every frame while the pointer stays over the collider, so the
            // element's indices are written back each frame without sound. A selection moved
            // elsewhere while the pointer rests here is restored on the next frame.
            MouseContact();
        }
    }



    // Активация нажатия
    // Отсылка на основной скрипт

    void OnMouseDown()
    {
        // Меню

        if (Menu_ScriptMain.LoadScreen.activeSelf == false && Cursor.visible == true)
        {

            // Menu 0 - Новая игра, Загрузка, Создатели, Выход и т.п.

            if (MenuMain_ID != -1)
            {
                if (Menu_ScriptMain.Menu_ID == 0)
                {
                    Menu_ScriptMain.MenuMain_ID = MenuMain_ID;
                    Menu_ScriptMain.Action();
                }
            }




            // Menu 5 - Загрузка игры

            if (Glava_ID != -1)
            {
                // A click repeats the hover steps before Action, so the selection and glow are
                // current even if no hover frame ran first.
                Menu_ScriptMain.Levels_Vertical_ID = Glava_ID;
                Menu_ScriptMain.Levels_Horizontal_ID = Level_ID;
                Menu_ScriptMain.GlowTransformLoadLevel();

                Menu_ScriptMain.Action();
            }




            // DLC

            if (Glava_ButtonId_DLC != -1)
            {
                Menu_ScriptMain.DLC_Vertical_ID = Glava_ButtonId_DLC;
                Menu_ScriptMain.DLC_Horizontal_ID = Level_ButtonId_DLC;
                Menu_ScriptMain.GlowTransformLoadDLC();

                Menu_ScriptMain.Action();
            }




            // Settings

            if (SettingsBaseLeft == true)
            {
                Menu_ScriptMain.Left();
            }




            if(SettingsBaseRight == true)
            {
                Menu_ScriptMain.Right();
            }




            // The plain left and right flags step the value without the hover-time reset that the
            // Base flags perform.
            if (SettingsLeft == true)
            {
                Menu_ScriptMain.Left();
            }




            if (SettingsRight == true)
            {
                Menu_ScriptMain.Right();
            }




            // KeySet

            if (Menu_ScriptMain.Menu_ID == 3 && Menu_ScriptMain.Settings_ID == 4 && Menu_ScriptMain.KeyPause == false && BackButton == false && Menu_ScriptMain.SpriteKeysGlow.sharedMaterial != Menu_ScriptMain.SpriteNoise)
            {
                // This branch reads no role field of this element except BackButton. On settings
                // page 4 of screen 3, with KeyPause false and SpriteKeysGlow not on SpriteNoise, a
                // click on any element other than the back control calls Action.
                Menu_ScriptMain.Action();
            }




            if (DeleteGame != -1)
            {
                Menu_ScriptMain.DeleteGame_ID = DeleteGame;
                Menu_ScriptMain.Action();
            }




            if (BackButton == true)
            {
                Menu_ScriptMain.BackFunc();
            }




            if (ResolutionSet == true)
            {
                Menu_ScriptMain.Action();
            }




            if (AdditionButton == true)
            {
                // Each AdditionButton_ID value 0, 1 or 2 selects, glows and opens its own block
                // (models, gallery, audio); any other value does nothing on click.
                if (AdditionButton_ID == 0)
                {
                    Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                    Menu_ScriptMain.GlowTransformAddition();
                    Menu_ScriptMain.ModelsBlock_On();
                }

                if (AdditionButton_ID == 1)
                {
                    Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                    Menu_ScriptMain.GlowTransformAddition();
                    Menu_ScriptMain.GalleryBlock_On();
                }

                if (AdditionButton_ID == 2)
                {
                    Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                    Menu_ScriptMain.GlowTransformAddition();
                    Menu_ScriptMain.AudioBlock_On();
                }
            }




            // Addition - model
            if (ModelsButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition();
            }




            // Addition - image
            if (GalleryButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition();
            }




            // Addition - music
            if (AudioButton == true)
            {
                Menu_ScriptMain.Addition_ID = AdditionButton_ID;
                Menu_ScriptMain.GlowTransformAddition();

                // Only the Audio flag adds playback on click; Models and Gallery just select and
                // glow.
                Menu_ScriptMain.PlayMusicCassete();
            }




            // Creators

            if (CreatorButton == true)
            {
                Menu_ScriptMain.CreatorsBlock_Act();
            }





            if (Settings_IconsFast >= 1)
            {
                // Puts SpriteBase back on SpriteKeysGlow and zeroes KeyCategory and every settings
                // sub-index before the sound and FastSettingsBlock. A page opened this way starts
                // with every sub-selection at 0.
                Menu_ScriptMain.SpriteKeysGlow.sharedMaterial = Menu_ScriptMain.SpriteBase;

                Menu_ScriptMain.KeyCategory = 0;

                Menu_ScriptMain.Settings_1_ID = 0;
                Menu_ScriptMain.Settings_1_2_ID = 0;
                Menu_ScriptMain.Settings_2_ID = 0;
                Menu_ScriptMain.Settings_3_ID = 0;
                Menu_ScriptMain.Settings_3_2_ID = 0;
                Menu_ScriptMain.Settings_4_ID = 0;
                Menu_ScriptMain.Settings_5_ID = 0;

                Menu_ScriptMain.MenuShaderUpdate.Select_Sound();

                Menu_ScriptMain.FastSettingsBlock(Settings_IconsFast);
            }
        }
    }
}
