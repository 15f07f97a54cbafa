/*
 * Holds text data as plain strings with no behaviour. UserData, an ordinary class rather than a
 * component, carries three DemoData values, one for configuration and two subtitle sets, and
 * DemoData is a struct whose fields are all public strings. Because the three members are fields,
 * code holding a UserData can assign a single string in place, such as _Config._Books1; through a
 * property it would change only a copy of the struct. Every string stays null until something
 * assigns it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserData
{

    /// <summary>
    /// Because DemoData is a struct, assigning _Config to another variable copies all its fields,
    /// and edits to that copy don't reach this one.
    /// </summary>
    public DemoData _Config;

    /// <summary>
    /// Both subtitle sets reuse the full DemoData layout, so each has every field _Config has,
    /// whether or not it fills them.
    /// </summary>
    public DemoData _Subtitles_Rus;
    public DemoData _Subtitles_Eng;



    /// <summary>
    /// Only strings, so the struct is a flat record; a new field appears in all three UserData
    /// members at once.
    /// </summary>
    public struct DemoData
    {
        public string _InventItem;

        public string _InventItemQuest;

        public string _InventParam;

        public string _PlayerInterface;

        public string _FinalTitles;

        public string _MenuInterfaceLeft;

        public string _MenuBaseSettings;

        public string _MenuAddSettings;

        public string _MenuKeys;

        public string _MenuAnyKeys;

        public string _GamepadMap;

        public string _GlavaName;

        public string _DLCName;

        public string _UI_Comment;

        public string _Tasks_Main;

        public string _Tasks_Add;

        public string _EWM;

        /// <summary>
        /// Books, posters, partner, Dorveno and subtitle groups are numbered 1 to 14 in parallel, so
        /// a new entry needs a field added to every group to keep the indices matching.
        /// </summary>
        public string _Books1;

        public string _Books2;

        public string _Books3;

        public string _Books4;

        public string _Books5;

        public string _Books6;

        public string _Books7;

        public string _Books8;

        public string _Books9;

        public string _Books10;

        public string _Books11;

        public string _Books12;

        public string _Books13;

        public string _Books14;

        /// <summary>
        /// Paired with the _Books group by number: _Books3_mes goes with _Books3.
        /// </summary>
        public string _Books1_mes;

        public string _Books2_mes;

        public string _Books3_mes;

        public string _Books4_mes;

        public string _Books5_mes;

        public string _Books6_mes;

        public string _Books7_mes;

        public string _Books8_mes;

        public string _Books9_mes;

        public string _Books10_mes;

        public string _Books11_mes;

        public string _Books12_mes;

        public string _Books13_mes;

        public string _Books14_mes;

        public string _Posters1;

        public string _Posters2;

        public string _Posters3;

        public string _Posters4;

        public string _Posters5;

        public string _Posters6;

        public string _Posters7;

        public string _Posters8;

        public string _Posters9;

        public string _Posters10;

        public string _Posters11;

        public string _Posters12;

        public string _Posters13;

        public string _Posters14;

        public string _Partner1;

        public string _Partner2;

        public string _Partner3;

        public string _Partner4;

        public string _Partner5;

        public string _Partner6;

        public string _Partner7;

        public string _Partner8;

        public string _Partner9;

        public string _Partner10;

        public string _Partner11;

        public string _Partner12;

        public string _Partner13;

        public string _Partner14;

        /// <summary>
        /// The one unnumbered member of the Dorveno group, kept apart from the fourteen numbered
        /// fields.
        /// </summary>
        public string _DorvenoMind_uni;

        public string _Dorveno1;

        public string _Dorveno2;

        public string _Dorveno3;

        public string _Dorveno4;

        public string _Dorveno5;

        public string _Dorveno6;

        public string _Dorveno7;

        public string _Dorveno8;

        public string _Dorveno9;

        public string _Dorveno10;

        public string _Dorveno11;

        public string _Dorveno12;

        public string _Dorveno13;

        public string _Dorveno14;

        public string _Subtitles_uni_1;

        public string _Subtitles_uni_2;

        public string _Subtitles_uni_3;

        public string _Subtitles_uni_4;

        public string _Subtitles_uni_5;

        public string _Subtitles_uni_6;

        public string _Subtitles_uni_7;

        public string _Subtitles_uni_8;

        public string _Subtitles_uni_9;

        public string _Subtitles_uni_10;

        public string _Subtitles_uni_11;

        public string _Subtitles_uni_12;

        public string _Subtitles_uni_13;

        public string _Subtitles_uni_14;

        public string _Control;

        /// <summary>
        /// Resolution values are held as text, so any numeric use must parse them; null, the
        /// default, or non-digit text makes int.Parse throw.
        /// </summary>
        public string _ResolX;

        public string _ResolY;

        /// <summary>
        /// Terminal text comes in triples, Text1 to Text3, for an unnumbered terminal and then for
        /// terminals 7 and 10 to 14.
        /// </summary>
        public string _Terminal_Text1;

        public string _Terminal_Text2;

        public string _Terminal_Text3;

        public string _Terminal7_Text1;

        public string _Terminal7_Text2;

        public string _Terminal7_Text3;

        public string _Terminal10_Text1;

        public string _Terminal10_Text2;

        public string _Terminal10_Text3;

        public string _Terminal11_Text1;

        public string _Terminal11_Text2;

        public string _Terminal11_Text3;

        public string _Terminal12_Text1;

        public string _Terminal12_Text2;

        public string _Terminal12_Text3;

        public string _Terminal13_Text1;

        public string _Terminal13_Text2;

        public string _Terminal13_Text3;

        public string _Terminal14_Text1;

        public string _Terminal14_Text2;

        public string _Terminal14_Text3;

        /// <summary>
        /// Each DLC has one field per category of the numbered groups rather than fourteen; DLC2
        /// repeats DLC1's six fields in the same order.
        /// </summary>
        public string _DLC1_Books;

        public string _DLC1_Books_mes;

        public string _DLC1_Posters;

        public string _DLC1_Partner;

        public string _DLC1_Dorveno;

        public string _DLC1_Subtitles_uni;

        public string _DLC2_Books;

        public string _DLC2_Books_mes;

        public string _DLC2_Posters;

        public string _DLC2_Partner;

        public string _DLC2_Dorveno;

        public string _DLC2_Subtitles_uni;

    }

}
