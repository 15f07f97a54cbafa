/*
 * Turns directional input into changes of the selection indices that this partial MonoBehaviour
 * shares across its parts. Down moves the row, and Left and Right move the column or step the
 * value of the selected setting. Each handler branches on Menu_ID (0, 1, 2, 3, 4, 6 with 60 to 62,
 * and 7), wraps or clamps the index it changed, and then calls the matching GlowTransform, Select
 * or Set method to move the highlight or apply the value. Left and Right also start
 * SaveGameSettingsCorute, and every handler ends with MenuShaderUpdate.Select_Sound. A resolution
 * change takes two steps: SelectResol only previews it, ResolSet commits and saves it, and
 * ResolReset undoes a preview that was never accepted.
 */
using UnityEngine;

public partial class MenuScriptMain : MonoBehaviour
{
    /// <summary>
    /// Moves the selection one row down in the screen that Menu_ID names. Each branch increments
    /// its own row index, brings it back into range by wrapping or skipping entries, and redraws
    /// its highlight. The branches are separate ifs keyed on Menu_ID, so the current Menu_ID
    /// decides which one runs.
    /// </summary>
    public void Down()
    {
        // Only Down calls LockCursore_On first; Left and Right do not.
        this.LockCursore_On();
        if (this.Menu_ID == 1)
        {
            this.Levels_Vertical_ID++;
            // With DemoMenuGO active and Levels_Off set, moving past the allowed rows parks the
            // cursor at row 4, column 4, instead of wrapping. Example: Glava_ID 2 and row 2
            // becomes 3, which is at least Glava_ID + 1, so both indices become 4. The column is
            // also forced to 1 on every move in this layout.
            if (this.DemoMenuGO.gameObject.activeSelf && this.DemoMenuGO.Levels_Off)
            {
                this.Levels_Horizontal_ID = 1;
                if (this.Levels_Vertical_ID >= this.Levels_List.Length || this.Levels_Vertical_ID >= this.Glava_ID + 1)
                {
                    this.Levels_Vertical_ID = 4;
                    this.Levels_Horizontal_ID = 4;
                }
            }
            else
            {
                // The row is bounded both by the Levels_List length and by Glava_ID + 1. On
                // overflow it wraps to 1, so Down never selects row 0. Example: Glava_ID 2 and row
                // 2 becomes 3, which wraps to 1.
                if (this.Levels_Vertical_ID >= this.Levels_List.Length || this.Levels_Vertical_ID >= this.Glava_ID + 1)
                {
                    this.Levels_Vertical_ID = 1;
                }
                // Keeps the column valid for the new row. If the column is past the row's
                // LevelButton array, or the button there is inactive, GetLastActiveButton supplies
                // the column. The length test comes first, so the array index on the right of ||
                // is only evaluated when it is in range.
                if (this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length - 1 < this.Levels_Horizontal_ID || !this.Levels_List[this.Levels_Vertical_ID].LevelButton[this.Levels_Horizontal_ID].gameObject.activeSelf)
                {
                    this.Levels_Horizontal_ID = this.GetLastActiveButton();
                }
            }
            this.GlowTransformLoadLevel();
        }
        if (this.Menu_ID == 7)
        {
            this.DLC_Vertical_ID++;
            // Rows 2 and 3 are skipped while their Glava_ID_DLC entry is 0. The two checks run in
            // sequence, so with both entries zero a step from row 1 goes 2, then 3, then 4.
            if (this.DLC_Vertical_ID == 2 && this.Glava_ID_DLC[2] == 0)
            {
                this.DLC_Vertical_ID++;
            }
            if (this.DLC_Vertical_ID == 3 && this.Glava_ID_DLC[3] == 0)
            {
                this.DLC_Vertical_ID++;
            }
            // Past the end of either DLC_List or Glava_ID_DLC, Check_Down_Glava_ID chooses the
            // row.
            if (this.DLC_Vertical_ID >= this.DLC_List.Length || this.DLC_Vertical_ID >= this.Glava_ID_DLC.Length)
            {
                this.Check_Down_Glava_ID();
            }
            // The column resets to 1 on every vertical DLC move. Left and Right also wrap between
            // 1 and Level_ID_DLC, so column 0 is never used here.
            this.DLC_Horizontal_ID = 1;
            this.GlowTransformLoadDLC();
        }
        if (this.Menu_ID == 0)
        {
            this.MenuMain_ID++;
            // Entry 4 is skipped while DemoMenuGO is inactive, and entry 7 wraps straight to 0
            // while its own object is inactive. Example: with both inactive, from 3 the index
            // becomes 4, then 5; from 6 it becomes 7, then 0.
            if (this.MenuMain_ID == 4 && !this.DemoMenuGO.gameObject.activeSelf)
            {
                this.MenuMain_ID = 5;
            }
            if (this.MenuMain_ID == 7 && !this.MenuMain_List[7].gameObject.activeSelf)
            {
                this.MenuMain_ID = 0;
            }
            // General wrap for the main list, reached when entry 7 is active or the list is
            // shorter.
            if (this.MenuMain_ID >= this.MenuMain_List.Length)
            {
                this.MenuMain_ID = 0;
            }
            this.GlowTransformMain();
        }
        if (this.Menu_ID == 3)
        {
            if (this.Settings_ID == 1)
            {
                this.Settings_1_ID++;
                // The last Settings_1_List entry can be selected only while it is active. Example:
                // with 13 entries and the last one inactive, 11 becomes 12 and wraps to 0; with it
                // active, 12 is kept and 13 wraps to 0.
                if (this.Settings_1_List[this.Settings_1_List.Length - 1].gameObject.activeSelf)
                {
                    if (this.Settings_1_ID >= this.Settings_1_List.Length)
                    {
                        this.Settings_1_ID = 0;
                    }
                }
                else if (this.Settings_1_ID >= this.Settings_1_List.Length - 1)
                {
                    this.Settings_1_ID = 0;
                }
            }
            if (this.Settings_ID == 2)
            {
                this.Settings_1_2_ID++;
                // Down never lands on row 3 of this group, because 2 becomes 4 directly. Left and
                // Right still have a case for row 3.
                if (this.Settings_1_2_ID == 3)
                {
                    this.Settings_1_2_ID = 4;
                }
                if (this.Settings_1_2_ID >= this.Settings_1_2_List.Length)
                {
                    this.Settings_1_2_ID = 0;
                }
            }
            if (this.Settings_ID == 3)
            {
                this.Settings_2_ID++;
                if (this.Settings_2_ID >= this.Settings_2_List.Length)
                {
                    this.Settings_2_ID = 0;
                }
            }
            if (this.Settings_ID == 4)
            {
                // This group keeps two separate row indices, Settings_3_ID and Settings_3_2_ID,
                // and KeyCategory 0 or 1 picks which one moves and which list bounds it.
                if (this.KeyCategory == 0)
                {
                    this.Settings_3_ID++;
                    if (this.Settings_3_ID >= this.Settings_3_List.Length)
                    {
                        this.Settings_3_ID = 0;
                    }
                }
                if (this.KeyCategory == 1)
                {
                    this.Settings_3_2_ID++;
                    if (this.Settings_3_2_ID >= this.Settings_3_2_List.Length)
                    {
                        this.Settings_3_2_ID = 0;
                    }
                }
            }
            if (this.Settings_ID == 5)
            {
                this.Settings_4_ID++;
                if (this.Settings_4_ID >= this.Settings_4_List.Length)
                {
                    this.Settings_4_ID = 0;
                }
            }
            if (this.Settings_ID == 6)
            {
                this.Settings_5_ID++;
                if (this.Settings_5_ID >= this.Settings_5_List.Length)
                {
                    this.Settings_5_ID = 0;
                }
            }
            this.GlowTransformSettings();
        }
        if (this.Menu_ID == 6 || this.Menu_ID == 60 || this.Menu_ID == 61 || this.Menu_ID == 62)
        {
            // Screens 6, 60, 61 and 62 share Addition_ID, and each wraps it against its own array:
            // Addition_List, Models_State, Gallery_State or Audio_State.
            this.Addition_ID++;
            if (this.Menu_ID == 6 && this.Addition_ID >= this.Addition_List.Length)
            {
                this.Addition_ID = 0;
            }
            if (this.Menu_ID == 60 && this.Addition_ID >= this.Models_State.Length)
            {
                this.Addition_ID = 0;
            }
            if (this.Menu_ID == 61 && this.Addition_ID >= this.Gallery_State.Length)
            {
                this.Addition_ID = 0;
            }
            if (this.Menu_ID == 62 && this.Addition_ID >= this.Audio_State.Length)
            {
                this.Addition_ID = 0;
            }
            if (this.Menu_ID == 62)
            {
                // Screen 62 moves Addition_Glow_Mouse itself to the z of the chosen Audio_List
                // item, keeping its x and setting y to 0, instead of calling
                // GlowTransformAddition. Addition_ID has just been wrapped against Audio_State, so
                // Audio_List needs at least that many items.
                this.Addition_Glow_Mouse.localPosition = new Vector3(this.Addition_Glow_Mouse.localPosition.x, 0f, this.Audio_List[this.Addition_ID].localPosition.z);
            }
            else
            {
                this.GlowTransformAddition();
            }
        }
        if (this.Menu_ID == 4)
        {
            this.CreatorsBlock_ID_Y++;
            // CreatorsBlock_ID_X picks the list that bounds the row: column 0 wraps at
            // CreatorsBlock_Project's length, column 1 at CreatorsBlock_Nets's length.
            if (this.CreatorsBlock_ID_X == 0 && this.CreatorsBlock_ID_Y >= this.CreatorsBlock_Project.Length)
            {
                this.CreatorsBlock_ID_Y = 0;
            }
            if (this.CreatorsBlock_ID_X == 1 && this.CreatorsBlock_ID_Y >= this.CreatorsBlock_Nets.Length)
            {
                this.CreatorsBlock_ID_Y = 0;
            }
            this.CreatorsBlockGlow_Set();
        }
        // The select sound plays on every call, even when Menu_ID matched no branch.
        this.MenuShaderUpdate.Select_Sound();
    }

    /// <summary>
    /// Moves the column left, or steps the selected setting's value down. On row 0 of settings
    /// groups 2 to 6 it moves to the previous group instead. It ends by starting the settings save
    /// in most cases and playing the select sound.
    /// </summary>
    public void Left()
    {
        if (this.Menu_ID == 1)
        {
            this.Levels_Horizontal_ID--;
            if (this.DemoMenuGO.gameObject.activeSelf && this.DemoMenuGO.Levels_Off)
            {
                // In the DemoMenuGO/Levels_Off layout, row 4 treats column 3 or lower as its wrap
                // point. This lets a Left from the parked column 4 jump to Level_ID on the
                // Glava_ID row, or to the last LevelButton index on earlier rows.
                if (this.Levels_Vertical_ID == 4 && this.Levels_Horizontal_ID <= 3)
                {
                    if (this.Levels_Vertical_ID == this.Glava_ID)
                    {
                        this.Levels_Horizontal_ID = this.Level_ID;
                    }
                    if (this.Levels_Vertical_ID <= this.Glava_ID - 1)
                    {
                        this.Levels_Horizontal_ID = this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length - 1;
                    }
                }
                // Row 5 wraps from column 0 to Level_ID, capped at 3. Example: Level_ID 5 gives
                // column 3, and Level_ID 2 gives column 2.
                if (this.Levels_Vertical_ID == 5 && this.Levels_Horizontal_ID <= 0)
                {
                    this.Levels_Horizontal_ID = this.Level_ID;
                    if (this.Levels_Horizontal_ID >= 3)
                    {
                        this.Levels_Horizontal_ID = 3;
                    }
                }
                // Ordinary wrap past column 1. The Glava_ID row goes to Level_ID, and earlier rows
                // go to their last LevelButton index, so the cursor only cycles through columns
                // that exist. Example: Glava_ID 3, Level_ID 2, row 3 at column 1 becomes 0, then
                // 2.
                if (this.Levels_Horizontal_ID <= 0)
                {
                    if (this.Levels_Vertical_ID == this.Glava_ID)
                    {
                        this.Levels_Horizontal_ID = this.Level_ID;
                    }
                    if (this.Levels_Vertical_ID <= this.Glava_ID - 1)
                    {
                        this.Levels_Horizontal_ID = this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length - 1;
                    }
                }
            }
            else if (this.Levels_Horizontal_ID <= 0)
            {
                if (this.Levels_Vertical_ID == this.Glava_ID)
                {
                    this.Levels_Horizontal_ID = this.Level_ID;
                }
                if (this.Levels_Vertical_ID <= this.Glava_ID - 1)
                {
                    this.Levels_Horizontal_ID = this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length - 1;
                }
            }
            this.GlowTransformLoadLevel();
        }
        if (this.Menu_ID == 7)
        {
            // DLC columns wrap from 1 back to Level_ID_DLC for the current DLC_Vertical_ID row.
            this.DLC_Horizontal_ID--;
            if (this.DLC_Horizontal_ID <= 0)
            {
                this.DLC_Horizontal_ID = this.Level_ID_DLC[this.DLC_Vertical_ID];
            }
            this.GlowTransformLoadDLC();
        }
        if (this.Menu_ID == 2)
        {
            // DeleteGame_ID has two choices, 0 and 1. Left clamps at 0 and Right clamps at 1, with
            // no wrap.
            if (this.DeleteGame_ID >= 1)
            {
                this.DeleteGame_ID--;
            }
            this.GlowTransformDeleteGame();
        }
        if (this.Menu_ID == 3)
        {
            // Row 0 of groups 2 to 6 moves to the previous group and calls SettingsGroupSet. The
            // checks run in ascending group order, so a group just switched to has already been
            // tested and cannot switch again in the same call. Group 4 switches only while
            // KeyCategory is 0.
            if (this.Settings_ID == 2 && this.Settings_1_2_ID == 0 && this.Settings_ID >= 2)
            {
                this.Settings_ID--;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 3 && this.Settings_2_ID == 0 && this.Settings_ID >= 2)
            {
                this.Settings_ID--;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 4 && this.Settings_3_ID == 0 && this.KeyCategory == 0 && this.Settings_ID >= 2)
            {
                this.Settings_ID--;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 5 && this.Settings_4_ID == 0 && this.Settings_ID >= 2)
            {
                this.Settings_ID--;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 6 && this.Settings_5_ID == 0 && this.Settings_ID >= 2)
            {
                this.Settings_ID--;
                this.SettingsGroupSet();
            }
            // Rows of group 1 step their own index down, wrap to the top of their option array,
            // and call the matching Select method, which applies and shows the value.
            if (this.Settings_ID == 1 && this.Settings_1_ID != 0)
            {
                if (this.Settings_1_ID == 1)
                {
                    // For ResID this is only a preview. SelectResol shows the pending value, and
                    // the save at the end of this method skips row 1 of group 1, so nothing is
                    // stored until ResolSet.
                    this.ResID--;
                    if (this.ResID <= -1)
                    {
                        this.ResID = this.Res_X_List.Length - 1;
                    }
                    this.SelectResol();
                }
                if (this.Settings_1_ID == 2)
                {
                    // QualID moves opposite to the other rows: Left raises it and Right lowers it,
                    // both wrapping over Qual_Name.
                    this.QualID++;
                    if (this.QualID >= this.Qual_Name.Length)
                    {
                        this.QualID = 0;
                    }
                    this.SelectQual();
                }
                if (this.Settings_1_ID == 3)
                {
                    this.MB_ID--;
                    if (this.MB_ID <= -1)
                    {
                        this.MB_ID = this.On_Off.Length - 1;
                    }
                    this.SelectMB();
                }
                if (this.Settings_1_ID == 4)
                {
                    this.VsincID--;
                    if (this.VsincID <= -1)
                    {
                        this.VsincID = this.Vsinc_Name.Length - 1;
                    }
                    this.SelectVsinc();
                }
                if (this.Settings_1_ID == 5)
                {
                    // BrighID clamps instead of wrapping. Because the test is at least −1 before
                    // decrementing, the lowest value reached is −2. Right's at-most-4 test caps it
                    // at 5.
                    if (this.BrighID >= -1)
                    {
                        this.BrighID--;
                    }
                    this.SelectBrigh();
                }
                if (this.Settings_1_ID == 6)
                {
                    this.SSAOID--;
                    if (this.SSAOID <= -1)
                    {
                        this.SSAOID = this.On_Off.Length - 1;
                    }
                    this.SelectSSAO();
                }
                if (this.Settings_1_ID == 7)
                {
                    this.SSRID--;
                    if (this.SSRID <= -1)
                    {
                        this.SSRID = this.On_Off_SSR.Length - 1;
                    }
                    this.SelectSSR();
                }
                if (this.Settings_1_ID == 8)
                {
                    // AntialID wraps against On_Off_SSR's length, the same bound SSRID uses.
                    this.AntialID--;
                    if (this.AntialID <= -1)
                    {
                        this.AntialID = this.On_Off_SSR.Length - 1;
                    }
                    this.SelectAntial();
                }
                if (this.Settings_1_ID == 9)
                {
                    this.AbberID--;
                    if (this.AbberID <= -1)
                    {
                        this.AbberID = this.On_Off.Length - 1;
                    }
                    this.SelectAbber();
                }
                if (this.Settings_1_ID == 10)
                {
                    this.VHSID--;
                    if (this.VHSID <= -1)
                    {
                        this.VHSID = this.On_Off.Length - 1;
                    }
                    this.SelectVHS();
                }
                if (this.Settings_1_ID == 11)
                {
                    // FovID clamps at −1 here, and Right caps it at 2. These are the four values
                    // Set_LOD_Bias distinguishes.
                    if (this.FovID >= 0)
                    {
                        this.FovID--;
                    }
                    this.SelectFOV();
                }
                if (this.Settings_1_ID == 12)
                {
                    this.ColorCorID--;
                    if (this.ColorCorID <= -1)
                    {
                        this.ColorCorID = this.ColorCor_Name.Length - 1;
                    }
                    this.SelectColorCor();
                }
            }
            if (this.Settings_ID == 2 && this.Settings_1_2_ID != 0)
            {
                if (this.Settings_1_2_ID == 1)
                {
                    this.LangID--;
                    if (this.LangID <= -1)
                    {
                        this.LangID = this.Lang_Name.Length - 1;
                    }
                    this.SelectLang();
                }
                if (this.Settings_1_2_ID == 2)
                {
                    this.LangVoiceID--;
                    // LangVoiceID is a fixed toggle between 0 and 1, not tied to an array length;
                    // Right wraps at 2 the same way.
                    if (this.LangVoiceID <= -1)
                    {
                        this.LangVoiceID = 1;
                    }
                    this.SelectLangVoice();
                }
                if (this.Settings_1_2_ID == 3)
                {
                    // VibrID is also changed from row 2 of group 6, so both rows edit the same
                    // value.
                    this.VibrID--;
                    if (this.VibrID <= -1)
                    {
                        this.VibrID = this.On_Off.Length - 1;
                    }
                    this.SelectVibr();
                }
                if (this.Settings_1_2_ID == 4)
                {
                    this.SubID--;
                    if (this.SubID <= -1)
                    {
                        this.SubID = this.On_Off_Sub.Length - 1;
                    }
                    this.SelectSub();
                }
                if (this.Settings_1_2_ID == 5)
                {
                    this.CPointID--;
                    if (this.CPointID <= -1)
                    {
                        this.CPointID = this.On_Off.Length - 1;
                    }
                    this.SelectCentralPoint();
                }
                if (this.Settings_1_2_ID == 6)
                {
                    this.HudID--;
                    if (this.HudID <= -1)
                    {
                        this.HudID = this.On_Off.Length - 1;
                    }
                    this.SelectHUD();
                }
                if (this.Settings_1_2_ID == 7)
                {
                    this.SignTransID--;
                    if (this.SignTransID <= -1)
                    {
                        this.SignTransID = this.On_Off.Length - 1;
                    }
                    this.SelectSignTrans();
                }
                if (this.Settings_1_2_ID == 8)
                {
                    this.DifID--;
                    if (this.DifID <= -1)
                    {
                        this.DifID = this.On_Off_Dif.Length - 1;
                    }
                    this.SelectDif();
                }
            }
            if (this.Settings_ID == 3 && this.Settings_2_ID != 0)
            {
                if (this.Settings_2_ID == 1)
                {
                    // MSensID clamps between −9, reached from −8 here, and 10, reached from 9 in
                    // Right. DronSensID uses the same limits below.
                    if (this.MSensID >= -8)
                    {
                        this.MSensID--;
                    }
                    this.SelectMSens();
                }
                if (this.Settings_2_ID == 2)
                {
                    // MSoftID, YInvertID, MNaklonID, MenuMusicID, CarGaz and CarGazReverse are all
                    // two-value toggles that wrap between 0 and 1.
                    this.MSoftID--;
                    if (this.MSoftID <= -1)
                    {
                        this.MSoftID = 1;
                    }
                    this.SelectMSoft();
                }
                if (this.Settings_2_ID == 3)
                {
                    this.YInvertID--;
                    if (this.YInvertID <= -1)
                    {
                        this.YInvertID = 1;
                    }
                    this.SelectYInvert();
                }
                if (this.Settings_2_ID == 4)
                {
                    // HeadBobID clamps to the range 0 to 2.
                    if (this.HeadBobID >= 1)
                    {
                        this.HeadBobID--;
                    }
                    this.SelectHeadBob();
                }
                if (this.Settings_2_ID == 5)
                {
                    this.MNaklonID--;
                    if (this.MNaklonID <= -1)
                    {
                        this.MNaklonID = 1;
                    }
                    this.SelectMNaklon();
                }
                if (this.Settings_2_ID == 6)
                {
                    if (this.DronSensID >= -8)
                    {
                        this.DronSensID--;
                    }
                    this.SelectDronSens();
                }
            }
            // Flips KeyCategory between 0 and 1 from any row in category 1, or from a middle row
            // in category 0, since row 0 and the last row are excluded. Settings_3_ID resets to 1
            // and Settings_3_2_ID to 0, so each category starts near its top. Right uses the
            // identical condition, so both directions toggle.
            if ((this.Settings_ID == 4 && this.Settings_3_ID != 0 && this.Settings_3_ID != this.Settings_3_List.Length - 1 && this.KeyCategory == 0) || (this.Settings_ID == 4 && this.KeyCategory == 1))
            {
                this.Settings_3_ID = 1;
                this.Settings_3_2_ID = 0;
                this.KeyCategory--;
                if (this.KeyCategory <= -1)
                {
                    this.KeyCategory = 1;
                }
                this.GlowTransformSettings();
            }
            if (this.Settings_ID == 5 && this.Settings_4_ID != 0)
            {
                if (this.Settings_4_ID == 1)
                {
                    // The four Vol indices clamp at 0 here. Right caps VolID, VolVoiceID and
                    // VolEffectID at 10, and VolMusicID at 13.
                    if (this.VolID >= 1)
                    {
                        this.VolID--;
                    }
                    this.SelectVol();
                }
                if (this.Settings_4_ID == 2)
                {
                    if (this.VolMusicID >= 1)
                    {
                        this.VolMusicID--;
                    }
                    this.SelectVolMusic();
                }
                if (this.Settings_4_ID == 3)
                {
                    if (this.VolVoiceID >= 1)
                    {
                        this.VolVoiceID--;
                    }
                    this.SelectVolVoice();
                }
                if (this.Settings_4_ID == 4)
                {
                    if (this.VolEffectID >= 1)
                    {
                        this.VolEffectID--;
                    }
                    this.SelectVolEffect();
                }
                if (this.Settings_4_ID == 5)
                {
                    this.MenuMusicID--;
                    if (this.MenuMusicID <= -1)
                    {
                        this.MenuMusicID = 1;
                    }
                    this.SelectMenuMusic();
                }
            }
            if (this.Settings_ID == 6 && this.Settings_5_ID != 0)
            {
                if (this.Settings_5_ID == 1)
                {
                    // GamepadID and CarTormoz wrap over three values, 0 to 2. The gas-related rows
                    // pass Settings_5_ID to their Select methods.
                    this.GamepadID--;
                    if (this.GamepadID <= -1)
                    {
                        this.GamepadID = 2;
                    }
                    this.SelectGamepad();
                }
                if (this.Settings_5_ID == 2)
                {
                    this.VibrID--;
                    if (this.VibrID <= -1)
                    {
                        this.VibrID = this.On_Off.Length - 1;
                    }
                    this.SelectVibr();
                }
                if (this.Settings_5_ID == 3)
                {
                    this.CarGaz--;
                    if (this.CarGaz <= -1)
                    {
                        this.CarGaz = 1;
                    }
                    this.SelectGaz(this.Settings_5_ID);
                }
                if (this.Settings_5_ID == 4)
                {
                    this.CarGazReverse--;
                    if (this.CarGazReverse <= -1)
                    {
                        this.CarGazReverse = 1;
                    }
                    this.SelectRev(this.Settings_5_ID);
                }
                if (this.Settings_5_ID == 5)
                {
                    this.CarTormoz--;
                    if (this.CarTormoz <= -1)
                    {
                        this.CarTormoz = 2;
                    }
                    this.SelectTormoz(this.Settings_5_ID);
                }
            }
        }
        // The save is keyed only on Settings_ID and Settings_1_ID, whatever Menu_ID is. It is
        // skipped only on group 1 row 0 and on group 1 row 1, where ResolSet saves instead after
        // an accepted resolution.
        if (this.Settings_ID != 1)
        {
            base.StartCoroutine(this.SaveGameSettingsCorute());
        }
        else if (this.Settings_1_ID != 0 && this.Settings_1_ID != 1)
        {
            base.StartCoroutine(this.SaveGameSettingsCorute());
        }
        if (this.Menu_ID == 4)
        {
            // The CreatorsBlock column toggles between 0 and 1. The row resets to 0 because the
            // two lists can differ in length and the old row may not exist in the other list.
            this.CreatorsBlock_ID_X--;
            if (this.CreatorsBlock_ID_X <= -1)
            {
                this.CreatorsBlock_ID_X = 1;
            }
            this.CreatorsBlock_ID_Y = 0;
            this.CreatorsBlockGlow_Set();
        }
        this.MenuShaderUpdate.Select_Sound();
    }
    /// <summary>
    /// Mirror of Left. It moves the column right, steps the selected value up, or moves to the next
    /// settings group from row 0 of groups 1 to 5, then saves and plays the select sound.
    /// </summary>
    public void Right()
    {
        if (this.Menu_ID == 1)
        {
            this.Levels_Horizontal_ID++;
            if (this.DemoMenuGO.gameObject.activeSelf && this.DemoMenuGO.Levels_Off)
            {
                // DemoMenuGO/Levels_Off layout, row 4: past the last reachable column it parks at
                // column 4, but the later checks can still reset it to 1. Example: row 4 is
                // Glava_ID and Level_ID is 2; column 2 becomes 3, is parked at 4, and the Glava_ID
                // check below then sets it to 1.
                if (this.Levels_Vertical_ID == 4)
                {
                    if (this.Levels_Vertical_ID == this.Glava_ID)
                    {
                        if (this.Levels_Horizontal_ID >= this.Level_ID + 1)
                        {
                            this.Levels_Horizontal_ID = 4;
                        }
                    }
                    else if (this.Levels_Horizontal_ID >= this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length)
                    {
                        this.Levels_Horizontal_ID = 4;
                    }
                }
                // Row 5 wraps from column 4 to 1, matching Left's cap of 3 for this row.
                if (this.Levels_Vertical_ID == 5 && this.Levels_Horizontal_ID >= 4)
                {
                    this.Levels_Horizontal_ID = 1;
                }
                if (this.Levels_Vertical_ID == this.Glava_ID && this.Levels_Horizontal_ID >= this.Level_ID + 1)
                {
                    this.Levels_Horizontal_ID = 1;
                }
                if (this.Levels_Horizontal_ID >= this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length)
                {
                    this.Levels_Horizontal_ID = 1;
                }
            }
            else
            {
                // Ordinary wrap to column 1: past Level_ID on the Glava_ID row, or past the row's
                // LevelButton count on any row.
                if (this.Levels_Vertical_ID == this.Glava_ID && this.Levels_Horizontal_ID >= this.Level_ID + 1)
                {
                    this.Levels_Horizontal_ID = 1;
                }
                if (this.Levels_Horizontal_ID >= this.Levels_List[this.Levels_Vertical_ID].LevelButton.Length)
                {
                    this.Levels_Horizontal_ID = 1;
                }
            }
            this.GlowTransformLoadLevel();
        }
        if (this.Menu_ID == 7)
        {
            this.DLC_Horizontal_ID++;
            // DLC columns wrap to 1 after Level_ID_DLC for the current row.
            if (this.DLC_Horizontal_ID >= this.Level_ID_DLC[this.DLC_Vertical_ID] + 1)
            {
                this.DLC_Horizontal_ID = 1;
            }
            this.GlowTransformLoadDLC();
        }
        if (this.Menu_ID == 2)
        {
            if (this.DeleteGame_ID <= 0)
            {
                this.DeleteGame_ID++;
            }
            this.GlowTransformDeleteGame();
        }
        if (this.Menu_ID == 3)
        {
            // Row 0 of groups 1 to 5 moves to the next group. The checks run in descending group
            // order, so the group just switched to is not tested again in this call, and group 6
            // has no next group. Group 4 only advances while KeyCategory is 0.
            if (this.Settings_ID == 5 && this.Settings_4_ID == 0 && this.Settings_ID <= 5)
            {
                this.Settings_ID++;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 4 && this.Settings_3_ID == 0 && this.KeyCategory == 0 && this.Settings_ID <= 5)
            {
                this.Settings_ID++;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 3 && this.Settings_2_ID == 0 && this.Settings_ID <= 5)
            {
                this.Settings_ID++;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 2 && this.Settings_1_2_ID == 0 && this.Settings_ID <= 5)
            {
                this.Settings_ID++;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 1 && this.Settings_1_ID == 0 && this.Settings_ID <= 5)
            {
                this.Settings_ID++;
                this.SettingsGroupSet();
            }
            if (this.Settings_ID == 1 && this.Settings_1_ID != 0)
            {
                if (this.Settings_1_ID == 1)
                {
                    // ResID wraps to 0 past Res_X_List. As in Left, this only previews until
                    // ResolSet.
                    this.ResID++;
                    if (this.ResID >= this.Res_X_List.Length)
                    {
                        this.ResID = 0;
                    }
                    this.SelectResol();
                }
                if (this.Settings_1_ID == 2)
                {
                    this.QualID--;
                    if (this.QualID <= -1)
                    {
                        this.QualID = this.Qual_Name.Length - 1;
                    }
                    this.SelectQual();
                }
                if (this.Settings_1_ID == 3)
                {
                    this.MB_ID++;
                    if (this.MB_ID >= this.On_Off.Length)
                    {
                        this.MB_ID = 0;
                    }
                    this.SelectMB();
                }
                if (this.Settings_1_ID == 4)
                {
                    this.VsincID++;
                    if (this.VsincID >= this.Vsinc_Name.Length)
                    {
                        this.VsincID = 0;
                    }
                    this.SelectVsinc();
                }
                if (this.Settings_1_ID == 5)
                {
                    // BrighID stops at 5.
                    if (this.BrighID <= 4)
                    {
                        this.BrighID++;
                    }
                    this.SelectBrigh();
                }
                if (this.Settings_1_ID == 6)
                {
                    this.SSAOID++;
                    if (this.SSAOID >= this.On_Off.Length)
                    {
                        this.SSAOID = 0;
                    }
                    this.SelectSSAO();
                }
                if (this.Settings_1_ID == 7)
                {
                    this.SSRID++;
                    if (this.SSRID >= this.On_Off_SSR.Length)
                    {
                        this.SSRID = 0;
                    }
                    this.SelectSSR();
                }
                if (this.Settings_1_ID == 8)
                {
                    this.AntialID++;
                    if (this.AntialID >= this.On_Off_SSR.Length)
                    {
                        this.AntialID = 0;
                    }
                    this.SelectAntial();
                }
                if (this.Settings_1_ID == 9)
                {
                    this.AbberID++;
                    if (this.AbberID >= this.On_Off.Length)
                    {
                        this.AbberID = 0;
                    }
                    this.SelectAbber();
                }
                if (this.Settings_1_ID == 10)
                {
                    this.VHSID++;
                    if (this.VHSID >= this.On_Off.Length)
                    {
                        this.VHSID = 0;
                    }
                    this.SelectVHS();
                }
                if (this.Settings_1_ID == 11)
                {
                    // FovID stops at 2.
                    if (this.FovID <= 1)
                    {
                        this.FovID++;
                    }
                    this.SelectFOV();
                }
                if (this.Settings_1_ID == 12)
                {
                    this.ColorCorID++;
                    if (this.ColorCorID >= this.ColorCor_Name.Length)
                    {
                        this.ColorCorID = 0;
                    }
                    this.SelectColorCor();
                }
            }
            if (this.Settings_ID == 2 && this.Settings_1_2_ID != 0)
            {
                if (this.Settings_1_2_ID == 1)
                {
                    this.LangID++;
                    if (this.LangID >= this.Lang_Name.Length)
                    {
                        this.LangID = 0;
                    }
                    this.SelectLang();
                }
                if (this.Settings_1_2_ID == 2)
                {
                    this.LangVoiceID++;
                    if (this.LangVoiceID >= 2)
                    {
                        this.LangVoiceID = 0;
                    }
                    this.SelectLangVoice();
                }
                if (this.Settings_1_2_ID == 3)
                {
                    this.VibrID++;
                    if (this.VibrID >= this.On_Off.Length)
                    {
                        this.VibrID = 0;
                    }
                    this.SelectVibr();
                }
                if (this.Settings_1_2_ID == 4)
                {
                    this.SubID++;
                    if (this.SubID >= this.On_Off_Sub.Length)
                    {
                        this.SubID = 0;
                    }
                    this.SelectSub();
                }
                if (this.Settings_1_2_ID == 5)
                {
                    this.CPointID++;
                    if (this.CPointID >= this.On_Off.Length)
                    {
                        this.CPointID = 0;
                    }
                    this.SelectCentralPoint();
                }
                if (this.Settings_1_2_ID == 6)
                {
                    this.HudID++;
                    if (this.HudID >= this.On_Off.Length)
                    {
                        this.HudID = 0;
                    }
                    this.SelectHUD();
                }
                if (this.Settings_1_2_ID == 7)
                {
                    this.SignTransID++;
                    if (this.SignTransID >= this.On_Off.Length)
                    {
                        this.SignTransID = 0;
                    }
                    this.SelectSignTrans();
                }
                if (this.Settings_1_2_ID == 8)
                {
                    this.DifID++;
                    if (this.DifID >= this.On_Off_Dif.Length)
                    {
                        this.DifID = 0;
                    }
                    this.SelectDif();
                }
            }
            if (this.Settings_ID == 3 && this.Settings_2_ID != 0)
            {
                if (this.Settings_2_ID == 1)
                {
                    // MSensID stops at 10.
                    if (this.MSensID <= 9)
                    {
                        this.MSensID++;
                    }
                    this.SelectMSens();
                }
                if (this.Settings_2_ID == 2)
                {
                    this.MSoftID++;
                    if (this.MSoftID >= 2)
                    {
                        this.MSoftID = 0;
                    }
                    this.SelectMSoft();
                }
                if (this.Settings_2_ID == 3)
                {
                    this.YInvertID++;
                    if (this.YInvertID >= 2)
                    {
                        this.YInvertID = 0;
                    }
                    this.SelectYInvert();
                }
                if (this.Settings_2_ID == 4)
                {
                    // HeadBobID stops at 2.
                    if (this.HeadBobID <= 1)
                    {
                        this.HeadBobID++;
                    }
                    this.SelectHeadBob();
                }
                if (this.Settings_2_ID == 5)
                {
                    this.MNaklonID++;
                    if (this.MNaklonID >= 2)
                    {
                        this.MNaklonID = 0;
                    }
                    this.SelectMNaklon();
                }
                if (this.Settings_2_ID == 6)
                {
                    if (this.DronSensID <= 9)
                    {
                        this.DronSensID++;
                    }
                    this.SelectDronSens();
                }
            }
            if ((this.Settings_ID == 4 && this.Settings_3_ID != 0 && this.Settings_3_ID != this.Settings_3_List.Length - 1 && this.KeyCategory == 0) || (this.Settings_ID == 4 && this.KeyCategory == 1))
            {
                this.Settings_3_ID = 1;
                this.Settings_3_2_ID = 0;
                this.KeyCategory++;
                if (this.KeyCategory >= 2)
                {
                    this.KeyCategory = 0;
                }
                this.GlowTransformSettings();
            }
            if (this.Settings_ID == 5 && this.Settings_4_ID != 0)
            {
                if (this.Settings_4_ID == 1)
                {
                    // VolID, VolVoiceID and VolEffectID stop at 10, and VolMusicID stops at 13.
                    if (this.VolID <= 9)
                    {
                        this.VolID++;
                    }
                    this.SelectVol();
                }
                if (this.Settings_4_ID == 2)
                {
                    if (this.VolMusicID <= 12)
                    {
                        this.VolMusicID++;
                    }
                    this.SelectVolMusic();
                }
                if (this.Settings_4_ID == 3)
                {
                    if (this.VolVoiceID <= 9)
                    {
                        this.VolVoiceID++;
                    }
                    this.SelectVolVoice();
                }
                if (this.Settings_4_ID == 4)
                {
                    if (this.VolEffectID <= 9)
                    {
                        this.VolEffectID++;
                    }
                    this.SelectVolEffect();
                }
                if (this.Settings_4_ID == 5)
                {
                    this.MenuMusicID++;
                    if (this.MenuMusicID >= 2)
                    {
                        this.MenuMusicID = 0;
                    }
                    this.SelectMenuMusic();
                }
            }
            if (this.Settings_ID == 6 && this.Settings_5_ID != 0)
            {
                if (this.Settings_5_ID == 1)
                {
                    this.GamepadID++;
                    // GamepadID cycles 0, 1, 2, 0.
                    if (this.GamepadID >= 3)
                    {
                        this.GamepadID = 0;
                    }
                    this.SelectGamepad();
                }
                if (this.Settings_5_ID == 2)
                {
                    this.VibrID++;
                    if (this.VibrID >= this.On_Off.Length)
                    {
                        this.VibrID = 0;
                    }
                    this.SelectVibr();
                }
                if (this.Settings_5_ID == 3)
                {
                    this.CarGaz++;
                    if (this.CarGaz >= 2)
                    {
                        this.CarGaz = 0;
                    }
                    this.SelectGaz(this.Settings_5_ID);
                }
                if (this.Settings_5_ID == 4)
                {
                    this.CarGazReverse++;
                    if (this.CarGazReverse >= 2)
                    {
                        this.CarGazReverse = 0;
                    }
                    this.SelectRev(this.Settings_5_ID);
                }
                if (this.Settings_5_ID == 5)
                {
                    this.CarTormoz++;
                    // CarTormoz cycles 0, 1, 2, 0.
                    if (this.CarTormoz >= 3)
                    {
                        this.CarTormoz = 0;
                    }
                    this.SelectTormoz(this.Settings_5_ID);
                }
            }
        }
        // Same save rule as in Left: every press saves except on group 1 rows 0 and 1.
        if (this.Settings_ID != 1)
        {
            base.StartCoroutine(this.SaveGameSettingsCorute());
        }
        else if (this.Settings_1_ID != 0 && this.Settings_1_ID != 1)
        {
            base.StartCoroutine(this.SaveGameSettingsCorute());
        }
        if (this.Menu_ID == 4)
        {
            // Toggles the CreatorsBlock column and resets the row to 0, as Left does.
            this.CreatorsBlock_ID_X++;
            if (this.CreatorsBlock_ID_X >= 2)
            {
                this.CreatorsBlock_ID_X = 0;
            }
            this.CreatorsBlock_ID_Y = 0;
            this.CreatorsBlockGlow_Set();
        }
        this.MenuShaderUpdate.Select_Sound();
    }

    /// <summary>
    /// Previews ResID on the selected settings row. It writes "width X height" into the row's first
    /// child TextMesh, dims it to ColorText_Off and shows Resol_Accept. ResolReset later reads that
    /// dimmed colour as the sign of a pending preview. Res_Y_List is indexed with the same ResID,
    /// so it needs at least as many entries as Res_X_List.
    /// </summary>
    public void SelectResol()
    {
        this.ListChild = this.Settings_1_List[this.Settings_1_ID].gameObject.transform.GetChild(0);
        // Only the upper bound is clamped here. The wrapping in Left and Right keeps ResID at 0 or
        // above.
        if (this.ResID >= this.Res_X_List.Length)
        {
            this.ResID = this.Res_X_List.Length - 1;
        }
        this.ListChild.gameObject.GetComponent<TextMesh>().text = this.Res_X_List[this.ResID] + " X " + this.Res_Y_List[this.ResID];
        this.ListChild.gameObject.GetComponent<TextMesh>().color = this.ColorText_Off;
        this.Resol_Accept.gameObject.SetActive(true);
    }

    /// <summary>
    /// Commits the previewed ResID. It restores ColorText_On, which ResolReset treats as "nothing
    /// pending", hides Resol_Accept, copies the size into Res_Fact and applies it full screen. It
    /// then runs CheckResolution and saves.
    /// </summary>
    public void ResolSet()
    {
        this.ListChild = this.Settings_1_List[this.Settings_1_ID].gameObject.transform.GetChild(0);
        this.ListChild.gameObject.GetComponent<TextMesh>().color = this.ColorText_On;
        this.Resol_Accept.gameObject.SetActive(false);
        this.Res_Fact[0] = this.Res_X_List[this.ResID];
        this.Res_Fact[1] = this.Res_Y_List[this.ResID];
        // A width/height ratio of 1.2 or less falls back to 1920×1080 full screen. Example:
        // 1080×1920 gives 0.5625 and falls back; 1280×1024 gives 1.25 and is applied as is.
        // Res_Fact keeps the chosen values even when the fallback is used. The float casts stop
        // integer division from turning 1280/1024 into 1.
        if ((float)this.Res_Fact[0] / (float)this.Res_Fact[1] <= 1.2f)
        {
            Debug.Log("PORTRAIT  DETECTED  !!!!!!!!!!!! " + ((float)this.Res_Fact[0] / (float)this.Res_Fact[1]));
            Screen.SetResolution(1920, 1080, true);
        }
        else
        {
            Screen.SetResolution(this.Res_Fact[0], this.Res_Fact[1], true);
            Debug.Log("PORTRAIT NOT!!!!   DETECTED  !!!!!!!!!!!! " + ((float)this.Res_Fact[0] / (float)this.Res_Fact[1]));
        }
        // One-shot override: while ConfigResolRead is set, a nonzero _resolutionX from
        // ConfigComponentNew replaces the size and full-screen flag just applied. The flag is then
        // cleared, so later commits use the menu choice.
        if (this.ConfigResolRead)
        {
            if (this.ConfigComponentNew._resolutionX != 0)
            {
                Screen.SetResolution(this.ConfigComponentNew._resolutionX, this.ConfigComponentNew._resolutionY, this.ConfigComponentNew.FullScreen);
                Debug.Log("SET CONFIG RESOL  !!!!!!!!!!!! " + this.ConfigComponentNew._resolutionX + "  х  " + this.ConfigComponentNew._resolutionY);
            }
            this.ConfigResolRead = false;
        }
        // Logs the menu choice even when the override above applied a different size.
        Debug.Log("Resolution Set - " + this.Res_X_List[this.ResID] + " X " + this.Res_Y_List[this.ResID]);
        this.CheckResolution();
        base.StartCoroutine(this.SaveGameSettingsCorute());
    }

    public void ResolSetFromConfig_New()
    {
    }

    /// <summary>
    /// Applies Res_Fact full screen and shows it in ResolutionText, without the 1.2 ratio check
    /// that ResolSet makes.
    /// </summary>
    public void ResolSetFromConfig()
    {
        this.ResolutionText.text = this.Res_Fact[0] + " X " + this.Res_Fact[1];
        Screen.SetResolution(this.Res_Fact[0], this.Res_Fact[1], true);
        this.CheckResolution();
    }

    /// <summary>
    /// Undoes an unaccepted preview on settings row 1, using the TextMesh colour as the marker:
    /// SelectResol leaves ColorText_Off and ResolSet leaves ColorText_On. While a preview is
    /// pending, the text goes back to Res_Fact and ResID goes back to ResID_Cash. Res_String is
    /// refreshed from Res_Fact in either case.
    /// </summary>
    public void ResolReset()
    {
        this.Res_String = this.Res_Fact[0] + " X " + this.Res_Fact[1];
        this.ListChild = this.Settings_1_List[1].gameObject.transform.GetChild(0);
        if (this.ListChild.gameObject.GetComponent<TextMesh>().color != this.ColorText_On)
        {
            this.ListChild.gameObject.GetComponent<TextMesh>().text = this.Res_Fact[0] + " X " + this.Res_Fact[1];
            this.ResID = this.ResID_Cash;
            this.ListChild.gameObject.GetComponent<TextMesh>().color = this.ColorText_On;
            Debug.Log("Reset Resolution!!!!");
        }
    }

    /// <summary>
    /// Sets QualitySettings.lodBias to the _LOD_Bias entry for QualID, multiplied by a factor
    /// chosen by FovID. FovID −1 and 0 give 1, 1 gives 1.2, and 2 gives 1.3; other FovID values
    /// keep the starting 1. Example: QualID 2, FovID 2 and _LOD_Bias[2] of 2 give 2.6. A QualID
    /// outside 0 to 4 leaves lodBias unchanged.
    /// </summary>
    public void Set_LOD_Bias()
    {
        float fovFactor = 1f;
        if (this.FovID == -1)
        {
            fovFactor = 1f;
        }
        if (this.FovID == 0)
        {
            fovFactor = 1f;
        }
        if (this.FovID == 1)
        {
            fovFactor = 1.2f;
        }
        if (this.FovID == 2)
        {
            fovFactor = 1.3f;
        }
        if (this.QualID == 0)
        {
            QualitySettings.lodBias = this._LOD_Bias[0] * fovFactor;
        }
        if (this.QualID == 1)
        {
            QualitySettings.lodBias = this._LOD_Bias[1] * fovFactor;
        }
        if (this.QualID == 2)
        {
            QualitySettings.lodBias = this._LOD_Bias[2] * fovFactor;
        }
        if (this.QualID == 3)
        {
            QualitySettings.lodBias = this._LOD_Bias[3] * fovFactor;
        }
        if (this.QualID == 4)
        {
            QualitySettings.lodBias = this._LOD_Bias[4] * fovFactor;
        }
    }

    public void SSAO_Tonk_Set()
    {
    }

    /// <summary>
    /// Passes QualID to a method named SSAO_Quality on PostProcessController through Unity's
    /// SendMessage. That call is resolved by name at run time, and with the default options Unity
    /// logs an error when no component there has such a method.
    /// </summary>
    public void SSAO_Quality()
    {
        this.PostProcessController.SendMessage("SSAO_Quality", this.QualID);
    }
}
