/*
 * Loads localized text from an XML file chosen by Menu_Script.LangID, read either from
 * Application.dataPath or from Resources. LoadText and LoadText_Level start coroutines that choose
 * the file name with a Set method, wait 0.1 s of real time, read the text with LoadXML and
 * deserialize it into UserData. Selected strings are copied into fields. TextToSubtitles or
 * TextToSubtitlesLevel then cuts each one at '#' into slots of Menu_Script's subtitle arrays,
 * turning '*' into a line break. The two coroutines share _FileName, _data and myData, so their
 * runs must not overlap.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Collections;

/// <summary>
/// The file choice, the raw XML text and every category string are kept as fields, not parameters.
/// The Set methods, LoadXML and the splitting passes pass data to each other only through this
/// shared state. The public category strings stay visible in the Inspector after a load.
/// </summary>
public class Localization : MonoBehaviour
{
    /// <summary>
    /// Supplies LangID and owns every target array written here. It must be assigned before
    /// LoadText or LoadText_Level runs, because the coroutines dereference it straight away.
    /// </summary>
    public MenuScriptMain Menu_Script;
    /// <summary>
    /// Folder for root-mode reads. Each Set method overwrites it with Application.dataPath, so a
    /// value typed in the Inspector is replaced on every load.
    /// </summary>
    public string _FileLocation;
    /// <summary>
    /// File name chosen by the last Set method. It carries the .xml extension in root mode and none
    /// in Resources mode, matching how LoadXML uses it in each branch.
    /// </summary>
    public string _FileName;
    /// <summary>
    /// Deserialized document. It is replaced by an empty UserData before loading, then by the
    /// result of DeserializeObject, which is reached only when _data is non-empty.
    /// </summary>
    private UserData myData;
    /// <summary>
    /// Raw XML from the last read that succeeded. A failed Resources lookup leaves the previous
    /// text here, so a later pass can parse an older file; before any load it is null.
    /// </summary>
    private string _data;
    /// <summary>
    /// Selects the read path: true opens a .xml file in the data folder with File.OpenText, false
    /// loads a TextAsset by name from Resources.
    /// </summary>
    public bool MetodRead_Root = true;

    [Header("Категории текстов интерфейса_____________________________")]
    public int ResolX;
    public int ResolY;
    /// <summary>
    /// Each category field here holds one undivided string from the file, with '#' between entries
    /// and '*' where a line break goes. TextToSubtitles splits them into the
    /// Menu_Script.SubtitlesInterface arrays.
    /// </summary>
    public string InventItem;
    public string InventItemQuest;
    public string InventParam;
    public string PlayerInterface;
    public string MenuInterfaceLeft;
    public string MenuBaseSettings;
    public string MenuAddSettings;
    public string MenuKeys;
    public string MenuAnyKeys;
    public string GamepadMap;
    public string GlavaName;
    public string DLCName;
    public string FinalTitles;
    public string UI_Comment;
    public string Tasks_Main;
    public string Tasks_Add;
    public string EWM;

    /// <summary>
    /// Scratch holder for an array's current length in TextToSubtitles. It is read just before that
    /// array is replaced by an empty one of the same size.
    /// </summary>
    private int ListCash;
    /// <summary>
    /// Current character as a one-character string, compared with "#" and "*". Every splitting loop
    /// shares it and resets it before it starts.
    /// </summary>
    private string Simbol;
    /// <summary>
    /// Index of the slot being filled. Each '#' moves it on by one, so an entry's slot equals the
    /// number of '#' characters before it in the string.
    /// </summary>
    private int Simbol_ID;
   
    [Header(" _____________________________")]
    public int Level_ID_ForText = 1;

    /// <summary>
    /// Per-level strings filled by LoadTextCorut_Level and split by TextToSubtitlesLevel into the
    /// Menu_Script.Subtitles_InGame arrays.
    /// </summary>
    public string Books;
    public string BooksMes;
    public string Posters;
    public string Partner;
    public string Dorveno;
    public string Subtitles_uni;

    /// <summary>
    /// The terminal strings are reassigned only for main levels 1, 7 and 10 to 14. For other levels
    /// they keep the text of an earlier load, and TextToSubtitlesLevel still splits them.
    /// </summary>
    public string Terminal_Text1;
    public string Terminal_Text2;
    public string Terminal_Text3;

    /// <summary>
    /// Filled during the interface pass in LoadTextCorut, not during the level pass, and split by
    /// TextToSubtitles into a 50-slot array.
    /// </summary>
    public string DorvenoMind_uni;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// _ID 0 selects the Russian main file and _ID 1 the DLC file; any other _ID leaves _FileName
    /// unchanged. The .xml extension is kept only in root mode, because Resources.Load expects a
    /// name without an extension.
    /// </summary>
    private void SetRus(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            if (_ID == 0)
            {
                _FileName = "Local_Rus.xml";
            }
            if (_ID == 1)
            {
                _FileName = "Local_Rus_DLC.xml";
            }
        }
        else
        {
            if (_ID == 0)
            {
                _FileName = "Local_Rus";
            }
            if (_ID == 1)
            {
                _FileName = "Local_Rus_DLC";
            }
        }
        
        // Placeholder only; the calling coroutine overwrites myData once the file has been parsed.
        myData = new UserData();
    }

    /// <summary>
    /// Same choice as SetRus for the English files: _ID 0 gives the main file, _ID 1 the DLC file,
    /// and any other value keeps the previous name.
    /// </summary>
    private void SetEng(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            if (_ID == 0)
            {
                _FileName = "Local_Eng.xml";
            }
            if (_ID == 1)
            {
                _FileName = "Local_Eng_DLC.xml";
            }
        }
        else
        {
            if (_ID == 0)
            {
                _FileName = "Local_Eng";
            }
            if (_ID == 1)
            {
                _FileName = "Local_Eng_DLC";
            }
        }
        
        myData = new UserData();
    }

    /// <summary>
    /// The German, Japanese, Chinese, Spanish, French, Hungarian and Korean setters ignore _ID. A
    /// DLC request in these languages therefore reads the same single file as a main-level request.
    /// </summary>
    private void SetGer(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Ger.xml";
        }
        else
        {
            _FileName = "Local_Ger";
        }
        
        myData = new UserData();
    }

    private void SetJap(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Jpn.xml";
        }
        else
        {
            _FileName = "Local_Jpn";
        }
        
        myData = new UserData();
    }

    private void SetChin(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Chin.xml";
        }
        else
        {
            _FileName = "Local_Chin";
        }
        
        myData = new UserData();
    }

    private void SetSpa(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Spa.xml";
        }
        else
        {
            _FileName = "Local_Spa";
        }
        
        myData = new UserData();
    }

    private void SetFr(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Fr.xml";
        }
        else
        {
            _FileName = "Local_Fr";
        }
        
        myData = new UserData();
    }

    private void SetHung(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Hung.xml";
        }
        else
        {
            _FileName = "Local_Hung";
        }
        
        myData = new UserData();
    }

    private void SetKor(int _ID)
    {
        _FileLocation = Application.dataPath;
        if (MetodRead_Root)
        {
            _FileName = "Local_Kor.xml";
        }
        else
        {
            _FileName = "Local_Kor";
        }
        
        myData = new UserData();
    }

    /// <summary>
    /// Entry point for the interface text. The work runs in LoadTextCorut, so the arrays on
    /// Menu_Script are ready only after the 0.1 s wait and the parse that follows it, not when this
    /// call returns.
    /// </summary>
    public void LoadText()
    {
        myData = new UserData();
        StartCoroutine(LoadTextCorut());
    }

    /// <summary>
    /// Entry point for per-level text: _ID 1 asks for the DLC file and DLC branches, any other
    /// value for the main file. The coroutine reads Level_ID_ForText only after its wait, so a
    /// change made during the wait still counts.
    /// </summary>
    public void LoadText_Level(int _ID)
    {
        myData = new UserData();
        StartCoroutine(LoadTextCorut_Level( _ID));
    }

    /// <summary>
    /// LangID 0 to 8 each pick a setter with _ID 0. Any other value runs no setter, so the file
    /// named by the previous load is read again.
    /// </summary>
    IEnumerator LoadTextCorut()
    {
        if (Menu_Script.LangID == 0)
        {
            SetRus(0);
        }

        if (Menu_Script.LangID == 1)
        {
            SetEng(0);
        }

        if (Menu_Script.LangID == 2)
        {
            SetGer(0);
        }

        if (Menu_Script.LangID == 3)
        {
            SetJap(0);
        }

        if (Menu_Script.LangID == 4)
        {
            SetChin(0);
        }

        if (Menu_Script.LangID == 5)
        {
            SetSpa(0);
        }

        if (Menu_Script.LangID == 6)
        {
            SetFr(0);
        }

        if (Menu_Script.LangID == 7)
        {
            SetHung(0);
        }

        if (Menu_Script.LangID == 8)
        {
            SetKor(0);
        }
     
        // Unscaled wait of 0.1 s before the read. Because it counts real time, it still ends when
        // Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.1f);
        // LoadXML throws for a missing root file, returns early with _data unchanged for a missing
        // Resources asset, or stores the new text. The null-or-empty test below only catches the
        // cases where nothing was ever loaded or the file is empty.
        LoadXML();
        if (!string.IsNullOrEmpty(_data))
        {
            // XmlSerializer throws on malformed XML or on a root element that does not match
            // UserData. That ends the coroutine before any field below is assigned.
            myData = (UserData)DeserializeObject(_data);
            
            //Subtitles setup_________________
            ResolX = int.Parse(myData._Config._ResolX); ;
            ResolY = int.Parse(myData._Config._ResolY); ;
            // int.Parse above throws on a missing or non-numeric value. Example: 1920 and 1080 go
            // to Res_Fact[0] and [1] and are applied by ResolSetFromConfig; 0 and 0 skip the
            // block, leaving Res_Fact untouched; 1920 and 0 still pass, so Res_Fact[1] becomes 0.
            if (ResolX >= 1 || ResolY >= 1)
            {
                Menu_Script.Res_Fact[0] = ResolX;
                Menu_Script.Res_Fact[1] = ResolY;
                Menu_Script.ResolSetFromConfig();
            }

            // Every language reads the same _Subtitles_Rus member of UserData; only the file
            // chosen above differs from one language to another.
            InventItem = myData._Subtitles_Rus._InventItem;
            InventItemQuest = myData._Subtitles_Rus._InventItemQuest;
            InventParam = myData._Subtitles_Rus._InventParam;
            PlayerInterface = myData._Subtitles_Rus._PlayerInterface;
            DorvenoMind_uni = myData._Subtitles_Rus._DorvenoMind_uni;
            FinalTitles = myData._Subtitles_Rus._FinalTitles;

            MenuInterfaceLeft = myData._Subtitles_Rus._MenuInterfaceLeft;
            MenuBaseSettings = myData._Subtitles_Rus._MenuBaseSettings;
            MenuAddSettings = myData._Subtitles_Rus._MenuAddSettings;
            MenuKeys = myData._Subtitles_Rus._MenuKeys;
            MenuAnyKeys = myData._Subtitles_Rus._MenuAnyKeys;
            GamepadMap = myData._Subtitles_Rus._GamepadMap;
            GlavaName = myData._Subtitles_Rus._GlavaName;
            DLCName = myData._Subtitles_Rus._DLCName;
            UI_Comment = myData._Subtitles_Rus._UI_Comment;
            Tasks_Main = myData._Subtitles_Rus._Tasks_Main;
            Tasks_Add = myData._Subtitles_Rus._Tasks_Add;
            EWM = myData._Subtitles_Rus._EWM;

            // Runs only after a successful parse. When _data is empty, none of the fields above
            // change and the interface arrays on Menu_Script are not rebuilt.
            TextToSubtitles();

        }
    }

    /// <summary>
    /// Only LangID 0 to 7 select a file here. For any other value no setter runs, and the previous
    /// _FileName is read again.
    /// </summary>
    IEnumerator LoadTextCorut_Level(int _ID)
    {
        // Reduces _ID to the two file variants: 1 picks the DLC file in Russian and English, every
        // other value the main file.
        int a = 0;
        if (_ID == 1)
        {
            a = 1;
        }
     
        if (Menu_Script.LangID == 0)
        {
            SetRus(a);
        }

        if (Menu_Script.LangID == 1)
        {
            SetEng(a);
        }

        if (Menu_Script.LangID == 2)
        {
            SetGer(a);
        }

        if (Menu_Script.LangID == 3)
        {
            SetJap(a);
        }

        if (Menu_Script.LangID == 4)
        {
            SetChin(a);
        }

        if (Menu_Script.LangID == 5)
        {
            SetSpa(a);
        }

        if (Menu_Script.LangID == 6)
        {
            SetFr(a);
        }

        if (Menu_Script.LangID == 7)
        {
            SetHung(a);
        }

        yield return new WaitForSecondsRealtime(0.1f);
        LoadXML();
        if (!string.IsNullOrEmpty(_data))
        {
            // Same parse as in LoadTextCorut, but the config section is not read here, so a level
            // load never changes the resolution fields.
            myData = (UserData)DeserializeObject(_data);
            // Main-file branches. Each level copies its own numbered fields; for example,
            // Level_ID_ForText 3 copies _Books3, _Books3_mes, _Posters3, _Partner3, _Dorveno3 and
            // _Subtitles_uni_3. Levels 1, 7 and 10 to 14 also copy three terminal strings; levels
            // 2 to 6, 8 and 9 do not.
            if (_ID == 0)
            {
                // Level 1 reads terminal fields that carry no level number in their names, unlike
                // levels 7 and 10 to 14.
                if (Level_ID_ForText == 1)
                {
                    Books = myData._Subtitles_Rus._Books1;
                    BooksMes = myData._Subtitles_Rus._Books1_mes;
                    Posters = myData._Subtitles_Rus._Posters1;
                    Partner = myData._Subtitles_Rus._Partner1;
                    Dorveno = myData._Subtitles_Rus._Dorveno1;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_1;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal_Text3;
                }

                if (Level_ID_ForText == 2)
                {
                    Books = myData._Subtitles_Rus._Books2;
                    BooksMes = myData._Subtitles_Rus._Books2_mes;
                    Posters = myData._Subtitles_Rus._Posters2;
                    Partner = myData._Subtitles_Rus._Partner2;
                    Dorveno = myData._Subtitles_Rus._Dorveno2;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_2;
                }

                if (Level_ID_ForText == 3)
                {
                    Books = myData._Subtitles_Rus._Books3;
                    BooksMes = myData._Subtitles_Rus._Books3_mes;
                    Posters = myData._Subtitles_Rus._Posters3;
                    Partner = myData._Subtitles_Rus._Partner3;
                    Dorveno = myData._Subtitles_Rus._Dorveno3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_3;
                }

                if (Level_ID_ForText == 4)
                {
                    Books = myData._Subtitles_Rus._Books4;
                    BooksMes = myData._Subtitles_Rus._Books4_mes;
                    Posters = myData._Subtitles_Rus._Posters4;
                    Partner = myData._Subtitles_Rus._Partner4;
                    Dorveno = myData._Subtitles_Rus._Dorveno4;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_4;
                }

                if (Level_ID_ForText == 5)
                {
                    Books = myData._Subtitles_Rus._Books5;
                    BooksMes = myData._Subtitles_Rus._Books5_mes;
                    Posters = myData._Subtitles_Rus._Posters5;
                    Partner = myData._Subtitles_Rus._Partner5;
                    Dorveno = myData._Subtitles_Rus._Dorveno5;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_5;
                }

                if (Level_ID_ForText == 6)
                {
                    Books = myData._Subtitles_Rus._Books6;
                    BooksMes = myData._Subtitles_Rus._Books6_mes;
                    Posters = myData._Subtitles_Rus._Posters6;
                    Partner = myData._Subtitles_Rus._Partner6;
                    Dorveno = myData._Subtitles_Rus._Dorveno6;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_6;
                }

                if (Level_ID_ForText == 7)
                {
                    Books = myData._Subtitles_Rus._Books7;
                    BooksMes = myData._Subtitles_Rus._Books7_mes;
                    Posters = myData._Subtitles_Rus._Posters7;
                    Partner = myData._Subtitles_Rus._Partner7;
                    Dorveno = myData._Subtitles_Rus._Dorveno7;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_7;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal7_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal7_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal7_Text3;
                }

                if (Level_ID_ForText == 8)
                {
                    Books = myData._Subtitles_Rus._Books8;
                    BooksMes = myData._Subtitles_Rus._Books8_mes;
                    Posters = myData._Subtitles_Rus._Posters8;
                    Partner = myData._Subtitles_Rus._Partner8;
                    Dorveno = myData._Subtitles_Rus._Dorveno8;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_8;
                }

                if (Level_ID_ForText == 9)
                {
                    Books = myData._Subtitles_Rus._Books9;
                    BooksMes = myData._Subtitles_Rus._Books9_mes;
                    Posters = myData._Subtitles_Rus._Posters9;
                    Partner = myData._Subtitles_Rus._Partner9;
                    Dorveno = myData._Subtitles_Rus._Dorveno9;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_9;
                }

                if (Level_ID_ForText == 10)
                {
                    Books = myData._Subtitles_Rus._Books10;
                    BooksMes = myData._Subtitles_Rus._Books10_mes;
                    Posters = myData._Subtitles_Rus._Posters10;
                    Partner = myData._Subtitles_Rus._Partner10;
                    Dorveno = myData._Subtitles_Rus._Dorveno10;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal10_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal10_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal10_Text3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_10;
                }

                if (Level_ID_ForText == 11)
                {
                    Books = myData._Subtitles_Rus._Books11;
                    BooksMes = myData._Subtitles_Rus._Books11_mes;
                    Posters = myData._Subtitles_Rus._Posters11;
                    Partner = myData._Subtitles_Rus._Partner11;
                    Dorveno = myData._Subtitles_Rus._Dorveno11;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal11_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal11_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal11_Text3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_11;
                }

                if (Level_ID_ForText == 12)
                {
                    Books = myData._Subtitles_Rus._Books12;
                    BooksMes = myData._Subtitles_Rus._Books12_mes;
                    Posters = myData._Subtitles_Rus._Posters12;
                    Partner = myData._Subtitles_Rus._Partner12;
                    Dorveno = myData._Subtitles_Rus._Dorveno12;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal12_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal12_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal12_Text3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_12;
                }

                if (Level_ID_ForText == 13)
                {
                    Books = myData._Subtitles_Rus._Books13;
                    BooksMes = myData._Subtitles_Rus._Books13_mes;
                    Posters = myData._Subtitles_Rus._Posters13;
                    Partner = myData._Subtitles_Rus._Partner13;
                    Dorveno = myData._Subtitles_Rus._Dorveno13;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal13_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal13_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal13_Text3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_13;
                }

                if (Level_ID_ForText == 14)
                {
                    Books = myData._Subtitles_Rus._Books14;
                    BooksMes = myData._Subtitles_Rus._Books14_mes;
                    Posters = myData._Subtitles_Rus._Posters14;
                    Partner = myData._Subtitles_Rus._Partner14;
                    Dorveno = myData._Subtitles_Rus._Dorveno14;
                    Terminal_Text1 = myData._Subtitles_Rus._Terminal14_Text1;
                    Terminal_Text2 = myData._Subtitles_Rus._Terminal14_Text2;
                    Terminal_Text3 = myData._Subtitles_Rus._Terminal14_Text3;
                    Subtitles_uni = myData._Subtitles_Rus._Subtitles_uni_14;
                }
            }

            // DLC branches exist only for Level_ID_ForText 1 and 2 and never touch the terminal
            // strings. The terminal text from the last main-level load is therefore split again
            // below.
            if (_ID == 1)
            {
                if (Level_ID_ForText == 1)
                {
                    Books = myData._Subtitles_Rus._DLC1_Books;
                    BooksMes = myData._Subtitles_Rus._DLC1_Books_mes;
                    Posters = myData._Subtitles_Rus._DLC1_Posters;
                    Partner = myData._Subtitles_Rus._DLC1_Partner;
                    Dorveno = myData._Subtitles_Rus._DLC1_Dorveno;
                    Subtitles_uni = myData._Subtitles_Rus._DLC1_Subtitles_uni;
                }

                if (Level_ID_ForText == 2)
                {
                    Books = myData._Subtitles_Rus._DLC2_Books;
                    BooksMes = myData._Subtitles_Rus._DLC2_Books_mes;
                    Posters = myData._Subtitles_Rus._DLC2_Posters;
                    Partner = myData._Subtitles_Rus._DLC2_Partner;
                    Dorveno = myData._Subtitles_Rus._DLC2_Dorveno;
                    Subtitles_uni = myData._Subtitles_Rus._DLC2_Subtitles_uni;
                }
            }
        }

        // Sits outside the success test, so the level arrays are rebuilt even when no file was
        // parsed, using whatever values the per-level fields already held.
        TextToSubtitlesLevel();
    }

    /// <summary>
    /// Splits the current level's strings into the subtitle object's arrays. It expects Books,
    /// BooksMes, Posters, Partner, Dorveno, Subtitles_uni and the three terminal strings all to be
    /// non-null.
    /// </summary>
    public void TextToSubtitlesLevel()
    {
        //Books
        Menu_Script.Subtitles_InGame.BookText = new string[20];
        // Both book arrays get 20 fresh null slots on every call, so text from a previous level
        // never survives. A string may hold at most 19 separators before its last entry; a 20th
        // '#' followed by more text indexes slot 20 and throws IndexOutOfRangeException.
        Menu_Script.Subtitles_InGame.BookMessage = new string[20];
        Simbol = "";
        Simbol_ID = 0;
        // Example: "Ab*c#D" gives BookText[0] = "Ab", a CR LF pair, then "c", and BookText[1] =
        // "D". The first += on a slot works on null because C# string concatenation treats null as
        // empty.
        for (int i = 0; i < Books.Length; i++)
        {
            Simbol = Books[i].ToString();
            if (Simbol == "#")
            {
                // Two '#' in a row skip a slot, which then stays null rather than becoming an
                // empty string; slots past the last entry also stay null.
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.BookText[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.BookText[Simbol_ID] += Books[i].ToString();
                }
            }
        }
        
        //Terminals
        Menu_Script.Subtitles_InGame.TerminalText_1 = new string[20];
        // The three terminal arrays are rebuilt for every level with 20 slots each. Each terminal
        // string is split separately, with the counter reset to slot 0 first.
        Menu_Script.Subtitles_InGame.TerminalText_2 = new string[20];
        Menu_Script.Subtitles_InGame.TerminalText_3 = new string[20];
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Terminal_Text1.Length; i++)
        {
            Simbol = Terminal_Text1[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.TerminalText_1[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.TerminalText_1[Simbol_ID] += Terminal_Text1[i].ToString();
                }
            }
        }

        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Terminal_Text2.Length; i++)
        {
            Simbol = Terminal_Text2[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.TerminalText_2[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.TerminalText_2[Simbol_ID] += Terminal_Text2[i].ToString();
                }
            }
        }

        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Terminal_Text3.Length; i++)
        {
            Simbol = Terminal_Text3[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.TerminalText_3[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.TerminalText_3[Simbol_ID] += Terminal_Text3[i].ToString();
                }
            }
        }

        Simbol = "";
        Simbol_ID = 0;
        // The book messages go into the array created at the top of this method and are filled
        // here, after the terminals, with the counter reset.
        for (int i = 0; i < BooksMes.Length; i++)
        {
            Simbol = BooksMes[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.BookMessage[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.BookMessage[Simbol_ID] += BooksMes[i].ToString();
                }
            }
        }

        //Posters
        Menu_Script.Subtitles_InGame.PostersText = new string[21];
        // Posters get 21 slots, one more than the books, so up to 20 separators are accepted.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Posters.Length; i++)
        {
            Simbol = Posters[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.PostersText[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.PostersText[Simbol_ID] += Posters[i].ToString();
                }
            }
        }
        // Called right after PostersText is filled and before the partner, Dorveno and universal
        // arrays are rebuilt. Anything it reads from those arrays still holds the earlier text.
        Menu_Script.Subtitles_InGame.Set_PosterText();

        //Partner
        Menu_Script.Subtitles_InGame.Partner_Text = new string[80];
        // Partner lines get 80 slots, so the string may contain up to 79 '#' before its last
        // entry.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Partner.Length; i++)
        {
            Simbol = Partner[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.Partner_Text[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.Partner_Text[Simbol_ID] += Partner[i].ToString();
                }
            }
        }

        //Dorveno
        Menu_Script.Subtitles_InGame.Dorveno_Text = new string[60];
        // Dorveno gets 60 slots, so its string may contain at most 59 '#' before the last entry.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Dorveno.Length; i++)
        {
            Simbol = Dorveno[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.Dorveno_Text[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.Dorveno_Text[Simbol_ID] += Dorveno[i].ToString();
                }
            }
        }

        //Universal
        Menu_Script.Subtitles_InGame.Subtitles_uni_Text = new string[80];
        // The universal subtitle array is the last one rebuilt. If this loop throws, every array
        // above has already been replaced.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Subtitles_uni.Length; i++)
        {
            Simbol = Subtitles_uni[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.Subtitles_InGame.Subtitles_uni_Text[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.Subtitles_InGame.Subtitles_uni_Text[Simbol_ID] += Subtitles_uni[i].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds every interface array on Menu_Script.SubtitlesInterface, then copies a few entries
    /// into fixed places. The first thirteen arrays keep the length they had before the call, so
    /// they must be non-null beforehand; the others get fixed sizes further down.
    /// </summary>
    public void TextToSubtitles()
    {
        // Reading the length and then allocating drops the old contents but keeps the size.
        // Example: an array of 30 becomes 30 nulls and is then filled from index 0, so slots the
        // new file leaves unused cannot keep the previous language's text.
        ListCash = Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item.Length;
        Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.Subtitles_Inventar_ItemQuest.Length;
        Menu_Script.SubtitlesInterface.Subtitles_Inventar_ItemQuest = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item_Settings.Length;
        Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item_Settings = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.InGame_Inteface.Length;
        Menu_Script.SubtitlesInterface.InGame_Inteface = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.MenuInterfaceLeft.Length;
        Menu_Script.SubtitlesInterface.MenuInterfaceLeft = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.MenuBaseSettings.Length;
        Menu_Script.SubtitlesInterface.MenuBaseSettings = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.MenuAddSettings.Length;
        Menu_Script.SubtitlesInterface.MenuAddSettings = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.MenuKeys.Length;
        Menu_Script.SubtitlesInterface.MenuKeys = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.MenuAnyKeys.Length;
        Menu_Script.SubtitlesInterface.MenuAnyKeys = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.GamepadMap.Length;
        Menu_Script.SubtitlesInterface.GamepadMap = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.GlavaName.Length;
        Menu_Script.SubtitlesInterface.GlavaName = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.DLCName.Length;
        Menu_Script.SubtitlesInterface.DLCName = new string[ListCash];
        ListCash = Menu_Script.SubtitlesInterface.UI_Comment.Length;
        Menu_Script.SubtitlesInterface.UI_Comment = new string[ListCash];

        //Чтение в зависимости от местоположения '*'
        Simbol = "";
        // From here each category string is split as in TextToSubtitlesLevel: '#' moves to the
        // next slot, '*' becomes CR LF, and any other character is appended. Each string may
        // contain at most its array's length minus one separators before its last entry.
        Simbol_ID = 0;
        for (int i = 0; i < InventItem.Length; i++)
        {

            Simbol = InventItem[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item[Simbol_ID] += InventItem[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < InventItemQuest.Length; i++)
        {

            Simbol = InventItemQuest[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_ItemQuest[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_ItemQuest[Simbol_ID] += InventItemQuest[i].ToString();
                }
            }


        }
        // DorvenoMind does not reuse an earlier length; it always gets 50 slots.
        Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni = new string[50];
        Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni = new string[50];
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < DorvenoMind_uni.Length; i++)
        {

            Simbol = DorvenoMind_uni[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.Subtitles_DorvenoMind_uni[Simbol_ID] += DorvenoMind_uni[i].ToString();
                }
            }


        }
        // InventParam fills Subtitles_Inventar_Item_Settings, and PlayerInterface below fills
        // InGame_Inteface; the field and array names do not match one to one.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < InventParam.Length; i++)
        {

            Simbol = InventParam[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item_Settings[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.Subtitles_Inventar_Item_Settings[Simbol_ID] += InventParam[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < PlayerInterface.Length; i++)
        {

            Simbol = PlayerInterface[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.InGame_Inteface[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.InGame_Inteface[Simbol_ID] += PlayerInterface[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < MenuInterfaceLeft.Length; i++)
        {

            Simbol = MenuInterfaceLeft[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.MenuInterfaceLeft[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.MenuInterfaceLeft[Simbol_ID] += MenuInterfaceLeft[i].ToString();
                }
            }
        }

        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < MenuBaseSettings.Length; i++)
        {

            Simbol = MenuBaseSettings[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.MenuBaseSettings[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.MenuBaseSettings[Simbol_ID] += MenuBaseSettings[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < MenuAddSettings.Length; i++)
        {

            Simbol = MenuAddSettings[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;

            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.MenuAddSettings[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.MenuAddSettings[Simbol_ID] += MenuAddSettings[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < MenuKeys.Length; i++)
        {

            Simbol = MenuKeys[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.MenuKeys[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.MenuKeys[Simbol_ID] += MenuKeys[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        // MenuAnyKeys is filled here; slots 20 to 27 are copied into Lang_Name at the end of this
        // method, so this split must come first.
        for (int i = 0; i < MenuAnyKeys.Length; i++)
        {

            Simbol = MenuAnyKeys[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.MenuAnyKeys[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.MenuAnyKeys[Simbol_ID] += MenuAnyKeys[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < GamepadMap.Length; i++)
        {

            Simbol = GamepadMap[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.GamepadMap[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.GamepadMap[Simbol_ID] += GamepadMap[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < GlavaName.Length; i++)
        {

            Simbol = GlavaName[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.GlavaName[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.GlavaName[Simbol_ID] += GlavaName[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < DLCName.Length; i++)
        {

            Simbol = DLCName[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.DLCName[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.DLCName[Simbol_ID] += DLCName[i].ToString();
                }
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        // UI_Comment must be split before its slots 24 and 25 are copied at the end of this
        // method.
        for (int i = 0; i < UI_Comment.Length; i++)
        {

            Simbol = UI_Comment[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.UI_Comment[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.UI_Comment[Simbol_ID] += UI_Comment[i].ToString();
                }
            }
        }
        // Each task list gets 40 fresh slots. Unlike every other category, these loops have no '*'
        // case, so a '*' stays in the task text as a literal character.
        Menu_Script.SubtitlesInterface.Tasks_Main = new string[40];
        Menu_Script.SubtitlesInterface.Tasks_Add = new string[40];
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Tasks_Main.Length; i++)
        {

            Simbol = Tasks_Main[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;

            }
            else
            {
                Menu_Script.SubtitlesInterface.Tasks_Main[Simbol_ID] += Tasks_Main[i].ToString();
            }
        }
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < Tasks_Add.Length; i++)
        {

            Simbol = Tasks_Add[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                Menu_Script.SubtitlesInterface.Tasks_Add[Simbol_ID] += Tasks_Add[i].ToString();
            }
        }
        //EWM
        Menu_Script.SubtitlesInterface.Subtitles_EWM = new string[79];
        // EWM gets 79 slots, so its string accepts up to 78 separators before the last entry.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < EWM.Length; i++)
        {
            Simbol = EWM[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.Subtitles_EWM[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.Subtitles_EWM[Simbol_ID] += EWM[i].ToString();
                }
            }
        }

        //FinalTitles
        Menu_Script.SubtitlesInterface.FinalTitles = new string[29];
        // Final titles get 29 slots, so at most 28 '#' may come before the last entry.
        Simbol = "";
        Simbol_ID = 0;
        for (int i = 0; i < FinalTitles.Length; i++)
        {

            Simbol = FinalTitles[i].ToString();
            if (Simbol == "#")
            {
                Simbol_ID++;
            }
            else
            {
                if (Simbol == "*")
                {
                    Menu_Script.SubtitlesInterface.FinalTitles[Simbol_ID] += "\r\n";
                }
                else
                {
                    Menu_Script.SubtitlesInterface.FinalTitles[Simbol_ID] += FinalTitles[i].ToString();
                }
            }
        }


        // UI_Comment needs at least 26 slots and SubtitlesName_Text at least 2, or these lines
        // throw. A slot the file left unfilled copies null.
        Menu_Script.SubtitlesInterface.SubtitlesName_Text[0] = Menu_Script.SubtitlesInterface.UI_Comment[24];
        Menu_Script.SubtitlesInterface.SubtitlesName_Text[1] = Menu_Script.SubtitlesInterface.UI_Comment[25];

        // Slots 20 to 25 of MenuAnyKeys map onto Lang_Name 0 to 5; for example, MenuAnyKeys[22]
        // becomes Lang_Name[2]. Lang_Name needs at least six entries. Entries 6 and 7 are written
        // only when the array is long enough, reading MenuAnyKeys[26] and [27].
        Menu_Script.Lang_Name[0] = Menu_Script.SubtitlesInterface.MenuAnyKeys[20];
        Menu_Script.Lang_Name[1] = Menu_Script.SubtitlesInterface.MenuAnyKeys[21];
        Menu_Script.Lang_Name[2] = Menu_Script.SubtitlesInterface.MenuAnyKeys[22];
        Menu_Script.Lang_Name[3] = Menu_Script.SubtitlesInterface.MenuAnyKeys[23];
        Menu_Script.Lang_Name[4] = Menu_Script.SubtitlesInterface.MenuAnyKeys[24];
        Menu_Script.Lang_Name[5] = Menu_Script.SubtitlesInterface.MenuAnyKeys[25];
        if (Menu_Script.Lang_Name.Length > 6)
        {
            Menu_Script.Lang_Name[6] = Menu_Script.SubtitlesInterface.MenuAnyKeys[26];
        }
        if (Menu_Script.Lang_Name.Length > 7)
        {
            Menu_Script.Lang_Name[7] = Menu_Script.SubtitlesInterface.MenuAnyKeys[27];
        }

        // Called last, so everything it reads from SubtitlesInterface and Lang_Name has already
        // been rebuilt by this method.
        Menu_Script.SetMenuLocalization();
    }

    /// <summary>
    /// Decodes a byte array as UTF-8; SerializeObject uses it to turn the serialized stream back
    /// into text.
    /// </summary>
    private string UTF8ByteArrayToString(byte[] characters)
    {
        //преобразование символов
        //все обратно в строку
        UTF8Encoding encoding = new UTF8Encoding();
        string constructedString = encoding.GetString(characters);
        return (constructedString);
    }

    /// <summary>
    /// Encodes the XML text as UTF-8 bytes so that DeserializeObject can give XmlSerializer a
    /// stream instead of a string.
    /// </summary>
    private byte[] StringToUTF8ByteArray(string pXmlString)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        byte[] byteArray = encoding.GetBytes(pXmlString);
        return byteArray;
    }

    /// <summary>
    /// Serializes an object with an XmlSerializer built for UserData into a memory stream with
    /// UTF-8 encoding, then returns the bytes decoded back to a string. An object of another type
    /// makes Serialize throw.
    /// </summary>
    private string SerializeObject(object pObject)
    {
        //ссылка на поток в памяти
        MemoryStream memoryStream = new MemoryStream();
        //серилизатор
        XmlSerializer xs = new XmlSerializer(typeof(UserData));
        //это такая конструкция где все данные сохраняются в поток в памяти соответственно
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        xs.Serialize(xmlTextWriter, pObject);
        memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
        // ToArray copies the stream's bytes regardless of its current position.
        return UTF8ByteArrayToString(memoryStream.ToArray());
    }

    /// <summary>
    /// Parses XML text by re-encoding it as UTF-8 into a MemoryStream and passing that stream to
    /// XmlSerializer; the caller casts the result to UserData. A MemoryStream newly built over a
    /// byte array starts at position 0, so Deserialize reads the whole document.
    /// </summary>
    private object DeserializeObject(string pXmlizedString)
    {
        XmlSerializer xs = new XmlSerializer(typeof(UserData));
        MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
        XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
        //а это чтение
        return xs.Deserialize(memoryStream);
    }

    /// <summary>
    /// Fills _data from the file named by _FileName. The two branches are exclusive, since nothing
    /// changes MetodRead_Root between the two tests.
    /// </summary>
    private void LoadXML()
    {
        if (MetodRead_Root)
        {
            // In root mode the file is read from the data folder by name. A missing file throws
            // from File.OpenText, so no empty result is produced.
            StreamReader r = File.OpenText(Path.Combine(_FileLocation, _FileName));
            // Logs the combined path after the file has been opened, which shows the language file
            // that was actually read.
            Debug.Log(Path.Combine(_FileLocation, _FileName));
            // The whole document is read in one piece and kept in memory as a single string.
            string _info = r.ReadToEnd();
            r.Close();
            _data = _info;
            Debug.Log("File Read");
        }
        
        if (!MetodRead_Root)
        {
            // Resources.Load finds the asset by its path under a Resources folder, without an
            // extension. For this reason the Set methods drop .xml in this mode.
            TextAsset _info = Resources.Load<TextAsset>(_FileName);
            if (_info == null)
            {
                // On a missing asset the method returns with _data untouched. The calling
                // coroutine then parses the previous file's text or, on a first load, skips
                // parsing because _data is still null.
                Debug.LogError("Файл Local_Rus.xml не найден в Resources!");
                return;
            }
            _data = _info.text;
            Debug.Log("File Read from Resources !!!!");
        }
    }
}
