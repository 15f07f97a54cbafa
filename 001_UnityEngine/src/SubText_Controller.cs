/*
 * Shows and times the on-screen subtitles: partner lines, base subtitles, the player's line and
 * answer variants, inner-thought text, a chapter title card and a shrinking choice bar. Each timer
 * method sets a countdown from text length, a language factor and TextTime. Update decrements the
 * countdowns every frame and clears each text when its countdown ends. SubtitlesFXFunc picks
 * target sizes for the blur backdrop and the text block from which texts are non-empty, and these
 * are applied at once or eased in by Update. A dialog runs in order: Dorveno_TimerUpdate_Dialog,
 * Dialog_Start_Func, Up/Down to select, then Update applies the answer through Dorveno_Answer when
 * Dorveno_Timer ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SubText_Controller : MonoBehaviour
{
    /// <summary>
    /// When true, SubtitlesFXFunc only stores target sizes and Update eases BackBlurTr and
    /// SubtitlesBlock toward them; when false the sizes are set immediately.
    /// </summary>
    public bool SubTransform_Soft;
    public PlayerController Player_Controller;
    private bool UpMov = false;
    private bool DownMov = false;
    public Canvas TextCanvas;

    public bool Partner_Text_AutoOFF;
    public bool Dorveno_Text_AutoOFF;
    public Text Partner_Text; //Партнер
    public Text Sub_Text_Baze; //Основные субтитры (не связанные с выбором и ожиданием)
    public RectTransform Partner_TextPos; // Трансформ позиции текста сторонних персонажей
    /// <summary>
    /// Position picked from Partner_Pos: index 0 while the player's line is showing, index 1 when
    /// only the partner speaks.
    /// </summary>
    public Vector3 Partner_TextPos_Cash; // Трансформ позиции текста сторонних персонажей
    public RectTransform[] Partner_Pos; // Позиция субтитров в зависимости от ситуации
    public RectTransform BackBlurTr;
    /// <summary>
    /// Target size for the blur backdrop: height 480 with a player line, 230 with only a partner
    /// line. It is built from a Vector2, so z stays 0.
    /// </summary>
    private Vector3 BackBlurTr_Cash;
    public RectTransform SubtitlesBlock;//Трансформы блоков с текстом
    /// <summary>
    /// Only x and y are used. Index 0 is the size for three answer variants and for dialog start;
    /// index 1 is the size when the third variant is empty.
    /// </summary>
    public Vector3[] SubtitlesBlock_Pos;//Позиции трансофрмов блоков с текстом
    public Vector3 SubtitlesBlock_Cash;
    /// <summary>
    /// Stays false until one second after Start, and SubtitlesFXFunc and the eased resizing do
    /// nothing before then.
    /// </summary>
    public bool SubtitlesUpdatePose;// Заблокированы ли передвижения, на некоторое время 
    /// <summary>
    /// Index 0 is the player's own line or the first answer variant, and indexes 1 and 2 are
    /// further variants. AnswerID indexes this array, so it needs at least three entries.
    /// </summary>
    public Text[] Dorveno_Text; // PlayerText Игнат
    public Text Dorveno_Mind_Text; // PlayerText Игнат
    public Image Dorveno_Mind_Button;
    public Text Dorveno_Mind_Button_Text; // PlayerText Игнат

    public float Partner_Timer; // Таймер партнера и игнатовского тоже
    public float BazeSub_Timer;
    public float Dorveno_Timer; // Таймер текста игната и прочих диалогов 
    public float Dorveno_Mind_Timer; // Таймер текста игната и прочих диалогов 
    /// <summary>
    /// Interval countdown between redraws of the TimerText dot row, reset to 0.07 s after each
    /// redraw.
    /// </summary>
    public float Timer_Timer;
    /// <summary>
    /// Dot slots at dialog start: Partner_Timer truncated to whole seconds, times 3.
    /// </summary>
    public int TimerCash;
    [Header("Режим диалога  ")]
    public bool Dialog_Start;
    public Text TimerText; // Тайнер диалога  
    /// <summary>
    /// Selected variant index, kept in 0..1 when the third variant is empty and 0..2 otherwise.
    /// </summary>
    public int AnswerID; //Ответы в диалоге  Реплики Игнана
    /// <summary>
    /// Variant index that counts as the winning answer; a matching AnswerID sets
    /// InventarController.Dialog[Dialog_ID] to 1 in Dorveno_Answer.
    /// </summary>
    public int AnswerWinID; //Ответы в диалоге  Реплики Игнана
    public int Dialog_ID; //Ответы в диалоге  Реплики Игнана
    public Image AnswerSelectImage;
    public RectTransform AnswerSelect; // Transform Позиции в диалоге
    public RectTransform[] DorvenoVariants; // Transform Позиции в диалоге
    /// <summary>
    /// Holds the partner's question during a dialog, because Update clears Partner_Text when
    /// Partner_Timer ends; Dorveno_Answer puts it back.
    /// </summary>
    public string Partner_TextCash;
    public string Dorveno_AnswerCash;
    public Color Text_Color_Dorveno;
    public Color Text_Color_DorvenoVariant;
    public Color Text_Color_UniSubtitles;
    private float PartnerYPose1 = 86f; //Позиции за границами Канваса
    private float PartnerYPose2 = 4f; //Позиции за границами Канваса
    /// <summary>
    /// Cached wait objects, reused by the coroutines instead of creating a new one on each yield.
    /// </summary>
    private WaitForSeconds wfs_1 = new WaitForSeconds(1f);
    private WaitForSeconds wfs_01 = new WaitForSeconds(0.1f);
    private WaitForSeconds wfs_02 = new WaitForSeconds(0.2f);
    private WaitForSeconds wfs_012 = new WaitForSeconds(0.12f);
    private WaitForSeconds wfs_41 = new WaitForSeconds(4.1f);
    /// <summary>
    /// Global reading-speed multiplier applied in every timer formula.
    /// </summary>
    public float TextTime = 1f;//визуальное время прочтения
    /// <summary>
    /// Each timer method resets this to 1 before CheckLanguageTime, so a factor from an earlier
    /// call never carries over.
    /// </summary>
    public float TextTime_Lang = 1f;//Времия прочтения на разных языках
    [Header(" Субтитры Глава ")]
    public Text Glava_Name; // Название главы на экране
    public Material Glava_Name_Mat; // Название главы на экране

    /// <summary>
    /// Countdown until the next SubtitlesFXFunc call from Update, which happens every 0.1 s while
    /// text is visible.
    /// </summary>
    private float FXUpdate = 1f;

    [Header("Шкала выбора")]
    public Image Shkala_Choise_Button;
    public GameObject Shkala_Choise_GO;
    public RectTransform Shkala_Choise_TR;
    private Vector3 Shkala_Choise_Cash;
    /// <summary>
    /// Mirrors the bar's x scale after each Choise_Shkala_Minus call.
    /// </summary>
    public float Shkala_Choise_Level = 1f;//выдаваемая величина
    [Header("Заблюренный фон ")]
    public Color Color_On;
    public Color Color_Off;
    public Image BlurBack;
    [Header("Источники звука ")]
    public AudioSource Partner_Sound;
    public AudioSource Dorveno_Sound;
    private void Start()
    {
        FXUpdate = 0.1f;
        Partner_TextPos_Cash = Partner_Pos[0].position;
        // Height 480 is the taller backdrop that SubtitlesFXFunc also uses when a player line is
        // present.
        BackBlurTr_Cash = new Vector2(BackBlurTr.sizeDelta.x, 480f);
        StartCoroutine(SubtitlesUpdatePose_On());
        Shkala_Choise_GO.SetActive(false);
    }
    /// <summary>
    /// Unlocks layout changes one second after Start.
    /// </summary>
    IEnumerator SubtitlesUpdatePose_On()
    {
        yield return wfs_1;
        SubtitlesUpdatePose = true;
    }
    /// <summary>
    /// Only LangID 3 and 4 change the factor: 3 uses _Level and 4 uses _Level × 1.3. Every other ID
    /// leaves the 1 the caller set. For example, 1.6 with LangID 4 gives 2.08.
    /// </summary>
    public void CheckLanguageTime(float _Level)
    {
        if (Player_Controller.Menu_Script.LangID == 3 || Player_Controller.Menu_Script.LangID == 4)
        {
            if (Player_Controller.Menu_Script.LangID == 3)
            {
                TextTime_Lang = _Level;
            }
            if (Player_Controller.Menu_Script.LangID == 4)
            {
                TextTime_Lang = _Level * 1.3f;
            }
        }
    }
    public void Partner_TimerUpdate()
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.6f);
        // Example: 50 characters with TextTime 1 and LangID 3 give 50 × 0.08 = 4, then × 1.6 =
        // 6.4, then + 2 = 8.4 seconds.
        Partner_Timer = ((Partner_Text.text.Length * 0.08f) * TextTime_Lang * TextTime) + 2f;
        SubtitlesFXFunc();
    }
    /// <summary>
    /// Times a given string rather than the current Partner_Text, so a line can be timed before it
    /// is assigned. The base is 2.5 s.
    /// </summary>
    public void Partner_TimerUpdate_New(string _TextFact)
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.6f);
        Partner_Timer = ((_TextFact.Length * 0.08f) * TextTime_Lang * TextTime) + 2.5f;
        SubtitlesFXFunc();
    }
    public void BazeSub_TimerUpdate()
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.6f);
        // Applies the subtitles on/off setting before the line is timed.
        Check_Subtitles_On_Off();
        BazeSub_Timer = ((Sub_Text_Baze.text.Length * 0.08f) * TextTime_Lang * TextTime) + 1f;
    }
    public void Dorveno_Mind_TimerUpdate()
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.4f);
        Dorveno_Mind_Timer = ((Dorveno_Mind_Text.text.Length * 0.08f) * TextTime_Lang * TextTime) + 2.5f;
        // Looks at the second-to-last character and adds 2 s when it is "-". The text needs at
        // least two characters.
        if ((Dorveno_Mind_Text.text[Dorveno_Mind_Text.text.Length - 2].ToString()) == "-")
        {
            Dorveno_Mind_Timer += 2f;
        }
    }
    /// <summary>
    /// Same formula as Dorveno_Mind_TimerUpdate, but it uses the given string, has a 3 s base and
    /// has no dash check.
    /// </summary>
    public void Dorveno_Mind_TimerUpdate_New(string _TextFact)
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.4f);
        Dorveno_Mind_Timer = ((_TextFact.Length * 0.08f) * TextTime_Lang * TextTime) + 3f;
    }
    /// <summary>
    /// Zeroing the timer as well as the text lets Update's expiry branch treat the base subtitle as
    /// finished.
    /// </summary>
    public void BazeSub_Off()
    {
        Sub_Text_Baze.text = "";
        BazeSub_Timer = 0f;
    }
    public void Dorveno_TimerUpdate()
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.4f);
        // The player's line uses 0.1 s per character and a language factor of 1.4. Example: 30
        // characters with LangID 4 give 3 × 1.82 = 5.46, then + 1 = 6.46 seconds.
        Dorveno_Timer = ((Dorveno_Text[0].text.Length * 0.1f) * TextTime_Lang * TextTime) + 1f;


        // The first line takes the player's colour and the two variants take the variant colour.
        Dorveno_Text[0].color = Text_Color_Dorveno;
        Dorveno_Text[1].color = Text_Color_DorvenoVariant;
        Dorveno_Text[2].color = Text_Color_DorvenoVariant;
        SubtitlesFXFunc();
    }
    public void Dorveno_TimerUpdate_New(string _TextFact)
    {
        TextTime_Lang = 1f;
        CheckLanguageTime(1.4f);
        Dorveno_Timer = ((_TextFact.Length * 0.1f) * TextTime_Lang * TextTime) + 2f;
        Dorveno_Text[0].color = Text_Color_Dorveno;
        SubtitlesFXFunc();
    }
    /// <summary>
    /// Copies Partner_Timer, so the variants vanish together with the partner's question;
    /// Partner_Timer must already be set. All three lines get the variant colour because no answer
    /// is chosen yet.
    /// </summary>
    public void Dorveno_TimerUpdate_Dialog(int DialogID, int WinID)
    {
        Dorveno_Timer = Partner_Timer;
        Dorveno_Text[0].color = Text_Color_DorvenoVariant;
        Dorveno_Text[1].color = Text_Color_DorvenoVariant;
        Dorveno_Text[2].color = Text_Color_DorvenoVariant;
        AnswerWinID = WinID;
        Dialog_ID = DialogID;
        SubtitlesFXFunc();
    }
    public void Dialog_Start_Func()
    {
        Partner_TextCash = Partner_Text.text;
        AnswerSelectImage.enabled = true;
        Partner_Timer += 5f;
        TimerCash = (int)Partner_Timer * 3;
        TimerText.text = "";
        for (int a = 1; a < TimerCash; a++)
        {
            TimerText.text += ".";
        }
        Dialog_ParametersSet_Fast();
    }
    /// <summary>
    /// Sets the three-variant block size directly, without easing, and points the partner position
    /// at Partner_Pos[0].
    /// </summary>
    public void Dialog_ParametersSet_Fast()
    {
        SubtitlesBlock_Cash = new Vector2(SubtitlesBlock_Pos[0].x, SubtitlesBlock_Pos[0].y);
        SubtitlesBlock.sizeDelta = SubtitlesBlock_Cash;
        Partner_TextPos_Cash = Partner_Pos[0].position;
    }
    public void Partner_ParametersSet_Fast()
    {
        Partner_TextPos_Cash = Partner_Pos[1].position;
    }
    public void AnswerSelect_Func()
    {
        // Moves the selector only vertically, to the chosen variant's y, and keeps its x and z.
        AnswerSelect.position = new Vector3(AnswerSelect.position.x, DorvenoVariants[AnswerID].position.y, AnswerSelect.position.z);
    }
    /// <summary>
    /// Steps the selection forward and wraps: 0→1→0 when the third variant is empty, otherwise
    /// 0→1→2→0.
    /// </summary>
    public void Down()
    {
        AnswerID += 1;
        if (Dorveno_Text[2].text == "")
        {
            if (AnswerID >= 2)
            {
                AnswerID = 0;
            }
        }
        else
        {
            if (AnswerID >= 3)
            {
                AnswerID = 0;
            }
        }
        AnswerSelect_Func();
    }
    /// <summary>
    /// Steps backward with the same wrap, so from 0 it goes to 1 or to 2 depending on whether the
    /// third variant is empty.
    /// </summary>
    public void Up()
    {
        AnswerID -= 1;
        if (Dorveno_Text[2].text == "")
        {
            if (AnswerID <= -1)
            {
                AnswerID = 1;
            }
        }
        else
        {
            if (AnswerID <= -1)
            {
                AnswerID = 2;
            }
        }
        AnswerSelect_Func();
    }
    /// <summary>
    /// Called by Update once Dorveno_Timer ends while the selector is shown. The cached choice
    /// becomes the player's line, prefixed with SubtitlesName_Text[1] when the interface exists.
    /// </summary>
    public void Dorveno_Answer()
    {
        Partner_Text.text = Partner_TextCash;
        Dorveno_Text[0].text = Dorveno_AnswerCash;
        if (Player_Controller.Menu_Script.SubtitlesInterface)
        {
            Dorveno_Text[0].text = Player_Controller.Menu_Script.SubtitlesInterface.SubtitlesName_Text[1] + Dorveno_AnswerCash;
        }
        // Retimes the chosen line and gives the partner text the same time, so both end together.
        Dorveno_TimerUpdate();
        Partner_Timer = Dorveno_Timer;
        if (AnswerID == AnswerWinID)
        {
            Player_Controller.InventarController.Dialog[Dialog_ID] = 1;
        }
    }
    /// <summary>
    /// SubID 1 shows the base subtitles and 0 hides them. Any other value, or a missing controller
    /// or menu, leaves them unchanged.
    /// </summary>
    public void Check_Subtitles_On_Off()
    {
        if (Player_Controller)
        {
            if (Player_Controller.Menu_Script)
            {
                if (Player_Controller.Menu_Script.SubID == 1)
                {
                    Sub_Text_Baze.enabled = true;
                }
                if (Player_Controller.Menu_Script.SubID == 0)
                {
                    Sub_Text_Baze.enabled = false;
                }
            }
        }

    }
    /// <summary>
    /// The first two checks exclude each other through Dorveno_Text[0]. When both texts are empty,
    /// neither runs and the previous targets stay. The block size depends only on whether the third
    /// variant is empty.
    /// </summary>
    public void SubtitlesFXFunc()
    {

        if (SubtitlesUpdatePose)
        {
            if (Dorveno_Text[0].text != "")
            {
                Partner_TextPos_Cash = Partner_Pos[0].position;
                BackBlurTr_Cash = new Vector2(BackBlurTr.sizeDelta.x, 480f);
                if (!SubTransform_Soft)
                {
                    BackBlurTr.sizeDelta = new Vector2(BackBlurTr.sizeDelta.x, 480f);
                }
            }
            if (Partner_Text.text != "" && Dorveno_Text[0].text == "")
            {
                Partner_TextPos_Cash = Partner_Pos[1].position;
                BackBlurTr_Cash = new Vector2(BackBlurTr.sizeDelta.x, 230f);
                if (!SubTransform_Soft)
                {
                    BackBlurTr.sizeDelta = new Vector2(BackBlurTr.sizeDelta.x, 230f);
                }
            }
            if (Dorveno_Text[2].text == "")
            {
                SubtitlesBlock_Cash = new Vector2(SubtitlesBlock_Pos[1].x, SubtitlesBlock_Pos[1].y);
                if (!SubTransform_Soft)
                {
                    SubtitlesBlock.sizeDelta = SubtitlesBlock_Cash;
                }
            }
            else
            {
                SubtitlesBlock_Cash = new Vector2(SubtitlesBlock_Pos[0].x, SubtitlesBlock_Pos[0].y);
                if (!SubTransform_Soft)
                {
                    SubtitlesBlock.sizeDelta = SubtitlesBlock_Cash;
                }
            }
        }
    }
    void Update()
    {
        // Reapplies the subtitle setting every frame while base text shows, so a menu change takes
        // effect at once.
        if (Sub_Text_Baze.text != "")
        {
            Check_Subtitles_On_Off();
        }
        if (SubtitlesUpdatePose && SubTransform_Soft)
        {
            // Easing at rate deltaTime × 5 runs only while some text shows, so sizes stay where
            // they are once everything is cleared.
            if ((Partner_Text.text != "" || Dorveno_Text[0].text != ""))
            {
                BackBlurTr.sizeDelta = Vector3.Lerp(BackBlurTr.sizeDelta, BackBlurTr_Cash, Time.deltaTime * 5f);
                SubtitlesBlock.sizeDelta = Vector3.Lerp(SubtitlesBlock.sizeDelta, SubtitlesBlock_Cash, Time.deltaTime * 5f);
            }
        }

        if (TimerText.text != "" || Partner_Text.text != "" || Dorveno_Text[0].text != "")
        {
            FXUpdate -= Time.deltaTime;
            if (FXUpdate <= 0f)
            {
                SubtitlesFXFunc();
                FXUpdate = 0.1f;
            }
        }
        if (TimerText.text != "")
        {
            Timer_Timer -= Time.deltaTime;
            if (Timer_Timer <= 0f)
            {
                TimerText.text = "";
                // The row is rebuilt from the current Partner_Timer, so it loses about three dots
                // per second. Below one second the loop adds nothing, the text becomes empty and
                // this branch stops.
                for (int a = 1; a < (int)Partner_Timer * 3; a++)
                {
                    TimerText.text += ".";
                }
                Timer_Timer = 0.07f;
            }
        }
        // The gap between the 0.1 enable threshold and the 0.05 disable threshold keeps the
        // backdrop's enabled state steady while its alpha is in between.
        if (Partner_Timer >= 0.05f || Dorveno_Timer >= 0.05f)
        {
            BlurBack.color = Color.Lerp(BlurBack.color, Color_On, Time.deltaTime * 3f);
            if (BlurBack.color.a >= 0.1f)
            {
                BlurBack.enabled = true;
            }
        }
        else
        {
            BlurBack.color = Color.Lerp(BlurBack.color, Color_Off, Time.deltaTime * 3f);
            if (BlurBack.color.a <= 0.05f)
            {
                BlurBack.enabled = false;
            }
        }

        // Timers count down only while at least 0, so each stops just below zero instead of
        // falling further.
        if (Partner_Timer >= 0f)
        {
            Partner_Timer -= Time.deltaTime;
        }
        if (BazeSub_Timer >= 0f)
        {
            BazeSub_Timer -= Time.deltaTime;
        }
        if (Dorveno_Timer >= 0f)
        {
            Dorveno_Timer -= Time.deltaTime;
        }
        if (Dorveno_Mind_Timer >= 0f)
        {
            Dorveno_Mind_Timer -= Time.deltaTime;
        }
        if (Partner_Timer <= 0f)
        {
            Partner_Text.text = "";
        }
        if (BazeSub_Timer <= 0f)
        {
            Sub_Text_Baze.text = "";
        }
        if (Dorveno_Timer <= 0f)
        {
            if (Dorveno_Text[0].text != "")
            {
                // The chosen variant's text is cached before the lines are cleared, because
                // Dorveno_Answer reads it back.
                Dorveno_AnswerCash = Dorveno_Text[AnswerID].text;
                Dorveno_Text[0].text = "";
            }
            Dorveno_Text[0].text = "";
            Dorveno_Text[1].text = "";
            Dorveno_Text[2].text = "";
            // The enabled selector marks a dialog in progress. Dorveno_Answer runs once, starts a
            // fresh Dorveno_Timer for the chosen line, and then the selector is hidden.
            if (AnswerSelectImage.enabled)
            {
                Dorveno_Answer();
                AnswerSelectImage.enabled = false;
            }
        }
        // When the thought text ends, its button and label are hidden too.
        if (Dorveno_Mind_Timer <= 0f)
        {
            Dorveno_Mind_Text.text = "";
            if (Dorveno_Mind_Button.enabled)
            {
                Dorveno_Mind_Button.enabled = false;
            }
            if (Dorveno_Mind_Button_Text.enabled)
            {
                Dorveno_Mind_Button_Text.enabled = false;
            }
        }

    }
    public void GlavaPlay(float _time, int _glava, int glavaNumber) { StartCoroutine(GlavaPlay_Corut(_time, _glava, glavaNumber)); }
    /// <summary>
    /// After _time, music plays and the title reads MenuAnyKeys[12], glavaNumber, then
    /// GlavaName[_glava]. It stays about 4.1 s, steps _Pixelat to 0.8 and 0.3, then hides.
    /// </summary>
    IEnumerator GlavaPlay_Corut(float _time, int _glava, int glavaNumber)
    {
        yield return new WaitForSeconds(_time);

        // The intro pixelation runs alongside the rest of this coroutine.
        StartCoroutine(GlavaPlay_AnimMat());
        Player_Controller.Menu_Script.Music_Glava.Play();
        Glava_Name.text = Player_Controller.Menu_Script.SubtitlesInterface.MenuAnyKeys[12] + " " + glavaNumber + ". " + Player_Controller.Menu_Script.SubtitlesInterface.GlavaName[_glava];
        Glava_Name.gameObject.SetActive(true);
        yield return wfs_41;
        Glava_Name_Mat.SetFloat("_Pixelat", 0.8f);
        yield return wfs_02;
        Glava_Name_Mat.SetFloat("_Pixelat", 0.3f);
        yield return wfs_02;
        Glava_Name.gameObject.SetActive(false);
    }
    /// <summary>
    /// Steps _Pixelat through 0.1, 0.3 and 0.8 over about 0.44 s, then sets it to -20.
    /// </summary>
    IEnumerator GlavaPlay_AnimMat()
    {
        Glava_Name_Mat.SetFloat("_Pixelat", 0.1f);
        yield return wfs_02;
        Glava_Name_Mat.SetFloat("_Pixelat", 0.3f);
        yield return wfs_012;
        Glava_Name_Mat.SetFloat("_Pixelat", 0.8f);
        yield return wfs_012;

        Glava_Name_Mat.SetFloat("_Pixelat", -20f);
    }
    /// <summary>
    /// Shrinks the bar's x scale by deltaTime × 0.02 × _Speed while it is at least 0.002, so it can
    /// end slightly below that. At _Speed 1 this removes 0.02 per second, so a full bar takes 50 s.
    /// </summary>
    public void Choise_Shkala_Minus(float _Speed)
    {
        Shkala_Choise_Cash = Shkala_Choise_TR.localScale;
        if (Shkala_Choise_Cash.x >= 0.002f)
        {
            Shkala_Choise_Cash.x -= Time.deltaTime * 0.02f * _Speed;
        }

        Shkala_Choise_TR.localScale = Shkala_Choise_Cash;
        Shkala_Choise_Level = Shkala_Choise_Cash.x;
    }
}
