/*
 * Holds the localized text and voice clip arrays as public fields and fills some of them at
 * runtime. Set_PosterText copies PostersText into scene TextMesh posters, or hands a poster to its
 * Nadpisy_Translate component under one language setting. The two loaders rebuild the audio arrays
 * from Resources, choosing Sounds/Voices when Menu_Script.LangVoiceID is 0 and Sounds/Voices_Eng
 * otherwise. Each loader replaces its arrays outright, so clips loaded by an earlier call are
 * dropped from these fields. Array slot i always holds the clip whose file name ends in i.
 */
using UnityEngine;

public class Subtitles_Interface : MonoBehaviour
{
	public MenuScriptMain Menu_Script;

	[Header (" Описания предметов  в инвентаре _____________________________________________________________")]
	public string[] Subtitles_Inventar_Item;

	[Header (" Предметы квестовые _____________________________________________________________")]
	public string[] Subtitles_Inventar_ItemQuest;

	[Header (" Параметры предметов _____________________________________________________________")]
	public string[] Subtitles_Inventar_Item_Settings;

	[Header (" In Game Inteface - например кнопка выйти из пазла_____________________________________________________________")]
	public string[] InGame_Inteface;

	[Header (" Задачи_____________________________________________________________")]
	public string[] Tasks_Main;
	public string[] Tasks_Add;

	[Header (" Титры")]
	public string[] FinalTitles;

	[Header (" Кнопки в меню_____________________________________________________________")]
	public string[] MenuInterfaceLeft;
	public string[] MenuBaseSettings;
	public string[] MenuAddSettings;
	public string[] MenuKeys;

	[Header (" Названия глав_____________________________________________________________")]
	public string[] GlavaName;

	[Header (" Названия DLC____________________________________________________________")]
	public string[] DLCName;


	[Header (" Другие слова_____________________________________________________________")]
	public string[] MenuAnyKeys;
	public string[] GamepadMap;

	[Header (" Комментарии UI, Загрузка, Скипнуть_____________________________________________________________")]
	public string[] UI_Comment;





	[Header (" Books  Книги, для каждого уровня свой блок_____________________________________________________________")]
	public string[] BookText;
	public string[] BookMessage;



	[Header (" Terminal, для каждого уровня свой блок_____ Номера в списках это разные терминалы ____________________________________________________")]
	public string[] TerminalText_1;
	public string[] TerminalText_2;
	public string[] TerminalText_3;

	[Header (" Posters, плакаты, надписи  для каждого уровня свой блок_____________________________________________________________")]
	public string[] PostersText;
	public TextMesh[] TextMesh_Posters;

	/// <summary>
	/// PostersText is read with the same index as TextMesh_Posters, so it needs at least as many
	/// entries as there are posters, in the same order.
	/// </summary>
	public void Set_PosterText()
	{
		for (int i = 0; i < TextMesh_Posters.Length; i++)
		{
				// The translation component is used only when LangID is non-zero, SignTransID is
				// zero and the poster actually has that component. Every other poster simply gets
				// its PostersText entry.
				if (Menu_Script.LangID != 0 && Menu_Script.SignTransID == 0 && TextMesh_Posters[i].GetComponent<Nadpisy_Translate>())
				{
					TextMesh_Posters[i].GetComponent<Nadpisy_Translate>().Tex_Default_Rus();
				}
				else
				{
					TextMesh_Posters[i].text = PostersText[i];
				}
			
		}	
	}




	[Header (" Позывные в субтитрах___________________________________________________________")]
	public string[] SubtitlesName_Text;

	[Header (" Субтитры для EWM___________________________________________________________")]
	public string[] Subtitles_EWM;


	[Header (" Субтитры напарника___________________________________________________________")]
	public string[] Partner_Text;

	[Header (" Звукозаписи  напарника___________________________________________________________")]
	public AudioClip[] Partner_Audio;

	[Header (" Звукозаписи  Игната")]
	public AudioClip[] Dorveno_Audio;

	[Header (" Звукозаписи  Разных персов")]
	public AudioClip[] Uni_Audio;

	[Header (" Звукозаписи  Напарника универсальные")]
	public AudioClip[] Partner_Audio_Uni;

	[Header (" Мысли Игната универсальные___________________________________________________________")]
	public string[] Subtitles_DorvenoMind_uni;

	[Header (" Субтитры Игната___________________________________________________________")]
	public string[] Dorveno_Text;

	[Header (" Субтитры Разных персонажей___________________________________________________________")]
	public string[] Subtitles_uni_Text;

	void Start()
	{	
		
	}



  public void Load_PartnerUni_Voice() {
		 // The array size is fixed at 45, so slots run from Partner_0 to Partner_44. A missing
		 // file leaves its slot null, because Resources.Load returns null when nothing is found.
		 Partner_Audio_Uni = new AudioClip[45]; // количество реплик

		 for (int i = 0; i < Partner_Audio_Uni.Length; i++)
		 {
		   	if (Menu_Script.LangVoiceID == 0)
			{
			 Partner_Audio_Uni[i] = Resources.Load<AudioClip>("Sounds/Voices/Partner_Uni/Partner_" + i);
			} else
			{
			 Partner_Audio_Uni[i] = Resources.Load<AudioClip>("Sounds/Voices_Eng/Partner_Uni/Partner_" + i);
			}
		 }
  }



  /// <summary>
  /// Each count parameter sets the length of one array, and indexString is inserted between the
  /// speaker prefix and the slot number. Example: LevelID 2, indexString "_a", Russian voice, slot
  /// 3 loads Sounds/Voices/Partner_Voices/Level2/Partner_a3.
  /// </summary>
  public void LoadVoiceSounds_1(int LevelID, int SoundList, int SoundList_Dorveno, int SoundList_Uni, string indexString) {
		 Partner_Audio = new AudioClip[SoundList]; // количество реплик
		 Dorveno_Audio = new AudioClip[SoundList_Dorveno]; // количество реплик
		 Uni_Audio = new AudioClip[SoundList_Uni]; // количество реплик

		 for (int i = 0; i < Partner_Audio.Length; i++)
		 {
		   	if (Menu_Script.LangVoiceID == 0)
			{
				Partner_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices/Partner_Voices/Level" + LevelID + "/Partner" + indexString + i);
			} else
			{
				Partner_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices_Eng/Partner_Voices/Level" + LevelID + "/Partner" + indexString + i);
			}
		 }

		 // Same path scheme as above, under the Dorveno_Voices folder with a Dorveno prefix.
		 for (int i = 0; i < Dorveno_Audio.Length; i++)
		 {
		   	if (Menu_Script.LangVoiceID == 0)
			{
				Dorveno_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices/Dorveno_Voices/Level" + LevelID + "/Dorveno" + indexString + i);
			} else
			{
				Dorveno_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices_Eng/Dorveno_Voices/Level" + LevelID + "/Dorveno" + indexString + i);
			}
		 }

		 // Same path scheme again, under Uni_Voices with a UniVoice prefix.
		 for (int i = 0; i < Uni_Audio.Length; i++)
		 {
		   	if (Menu_Script.LangVoiceID == 0)
			{
				Uni_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices/Uni_Voices/Level" + LevelID + "/UniVoice" + indexString  + i);
			} else
			{
				Uni_Audio[i] = Resources.Load<AudioClip>("Sounds/Voices_Eng/Uni_Voices/Level" + LevelID + "/UniVoice" + indexString  + i);
			}
		 }
  }






}
