/*
 * Animates the menu backdrop and plays menu sounds while MenuScriptMain.Menu_On is true. Update
 * uses unscaled time, so it keeps running when the game is paused. Every 0.08 s it advances a
 * global shader value by 0.0005, wrapping at 20, and pushes a garland time that grows at half real
 * speed and wraps at 50. Start caches each music clip's length in MusicClip_Time, and MenuFX_On
 * and MenuFX_Off toggle the menu lights and camera animator together.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuShader_Update : MonoBehaviour
{
    public MenuScriptMain Menu_Script;
    
    public float _Timer;
    public Material MenuGirland;
    public float MenuGirland_Time;

    public float UpdateShaderParam;

    [Header(" Menu Light Control________________________________________________________")]
    public GameObject[] MenuLights;
    public Animator CameraAnim;

    [Header(" Menu Sounds________________________________________________________")]

    public AudioSource[] MenuSounds;
    public AudioSource MenuMusic;
    public AudioClip[] MusicClip;
    public float[] MusicClip_Time;


    void Start()
    {
        MusicClip_Time = new float[MusicClip.Length];
        for (int i = 0; i < MusicClip.Length; i++)
        {
            MusicClip_Time[i] = MusicClip[i].length;
        }
    }


    public void MenuFX_Off()
    {
        foreach (var obj in MenuLights)
        {
            obj.SetActive(false);
        }
        CameraAnim.enabled = false;
    }

    public void MenuFX_On()
    {
        foreach (var obj in MenuLights)
        {
            obj.SetActive(true);
        }
        CameraAnim.enabled = true;
    }


    public void MenuMusic_Pause()
    {
        MenuMusic.Pause();
    }

    public void MenuMusic_PauseOff()
    {
        MenuMusic.Play();
    }



    void Update()
    {
      if(Menu_Script.Menu_On)
      {
          _Timer -= Time.unscaledDeltaTime;


          MenuGirland_Time += Time.unscaledDeltaTime * 0.5f;
          if(_Timer <= 0)
          {
              // At 0.0005 per 0.08 s tick, the global value reaches 20 after 40000 ticks, about
              // 3200 s.
              UpdateShaderParam += 0.0005f;
              Shader.SetGlobalFloat("_GlobalTimeForMenuShader", UpdateShaderParam);
              if(UpdateShaderParam >= 20)
              {
                 UpdateShaderParam = 0;
              }

              _Timer = 0.08f;
              MenuGirland.SetFloat("_TimeForScriptUpdate", MenuGirland_Time);
              if(MenuGirland_Time >= 50)
              {
                  MenuGirland_Time = 0;
              }
          }
      }
    }

    public void Select_Sound()
    {
        if(Menu_Script.Menu_On)
        {
           // The select sound is not restarted while it is playing, unlike the enter and back
           // sounds.
           if(!MenuSounds[0].isPlaying)  MenuSounds[0].Play();
        }
    }
    public void Enter_Sound()
    {
        if(Menu_Script.Menu_On)
        {
            MenuSounds[1].Play();
        }
    }
    public void Back_Sound()
    {
        if(Menu_Script.Menu_On)
        {
            MenuSounds[2].Play();
        }
    }

}
