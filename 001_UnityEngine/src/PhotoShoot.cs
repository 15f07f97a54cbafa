/*
 * Takes in-game screenshots and opens the folder they are saved in. Update drives everything: it
 * decays the flash and text timers in unscaled time and reads input. A new press of the run button
 * or F9 calls PhotoAct, which picks a resolution and starts TakePhotoFromCamera; that coroutine
 * renders the player camera into an offscreen texture and writes a JPG under
 * persistentDataPath/Photos. Holding F8 or the left stick to the left fills a gauge that opens
 * that folder. ButtonSet, run on enable, picks keyboard or gamepad prompts and hides both features
 * when SteamDeck is 1.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;


public class PhotoShoot : MonoBehaviour
{
    public Camera photoCamera;

	 /// <summary>
	 /// Remembers whether the run button was down last frame, so holding it takes one photo rather
	 /// than one per frame.
	 /// </summary>
	 public bool RunButtonState = false;

	[HeaderAttribute("New_Input  ________________________________________________________")]
	private New_Input controlsNew;

	public MenuScriptMain Menu_Script;

	/// <summary>
	/// Set to 1 per shot and lowered by 1 per real second; input is only read once it is at or
	/// below 0.1, which gives about 0.9 s between shots.
	/// </summary>
	public float PhotoTimer = 0;

	/// <summary>
	/// Drops by 0.2 per real second, so the path text fades from PatchColorOn over about 4.75 s
	/// before it snaps to 0.
	/// </summary>
	public float PatchText = 0;

	public Text Button_Text;
	public Image Button_Image;

	public Text Path;
	public Image GlowImage;


	public Text MainControl;
	public Image MainControlImage;

	public Color PatchColorOn;
	public Color PatchColorOff;

	public GameObject Shoot_GO;
	public GameObject Folder_GO;


	public Image Folder_Shkala;
	public Text Folder_Button_Text;
	public Image Folder_Button_Image;

	/// <summary>
	/// Hold progress from 0 to 1 toward opening the folder, shown by Folder_Shkala.
	/// </summary>
	public float FolderShkala = 0;

	/// <summary>
	/// Set to 3 after the folder opens; the gauge cannot fill again until it has fallen to zero.
	/// </summary>
	public float FolderShkalaPause = 0;

	public AudioSource SoundShoot;

	/// <summary>
	/// FXAA is switched on only for the capture and off again at the end, or in OnDisable.
	/// </summary>
	public IEnumerator TakePhotoFromCamera(Camera cam, int width = 1920, int height = 1080, int quality = 90)
    {
		Menu_Script.Player_Controller.FXAA_Effect.enabled = true;

		// Real-time wait, so the coroutine still continues while Time.timeScale is zero.
		yield return new WaitForSecondsRealtime(0.1f);


		// создаём временный RenderTexture нужного размера

		RenderTexture rt = new RenderTexture(width, height, 24);
		cam.targetTexture = rt;


		// готовим текстуру для события

		Texture2D screenShot = new Texture2D(width, height, TextureFormat.RGB24, false);

		cam.Render();

		// ReadPixels copies from the active render texture, so rt has to be active before the
		// read.
		RenderTexture.active = rt;


		screenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		screenShot.Apply();


		// освобождаем

		cam.targetTexture = null;
		// Returns rendering to the screen before the temporary texture is destroyed.
		RenderTexture.active = null;
		Destroy(rt);


		// кодируем в нужный формат

		byte[] bytes = screenShot.EncodeToJPG(quality);
		Destroy(screenShot);


		// сохраняем в папку Photos

		string folder = System.IO.Path.Combine(Application.persistentDataPath, "Photos");
		// CreateDirectory is only called when the folder is absent, so the first photo also
		// creates it.
		if (!Directory.Exists(folder))
			Directory.CreateDirectory(folder);

		// Names go down to the millisecond, so shots in the same second get separate
		// files.
		string fileName = $"photo_{DateTime.Now:yyyy-MM-dd_HH-mm-ss-fff}.jpg";
		string fullPath = System.IO.Path.Combine(folder, fileName);
		File.WriteAllBytes(fullPath, bytes);


		Debug.Log($"Photo saved: {fullPath}");

		Menu_Script.Player_Controller.FXAA_Effect.enabled = false;
	}


	private void OnDisable()
   { 
		// Guards against a missing player controller before its FXAA effect is touched.
		if (Menu_Script.Player_Controller)
		{
			Menu_Script.Player_Controller.FXAA_Effect.enabled = false;

		}

	}


	/// <summary>
	/// Only GamepadID values 0, 1 and 2 change the prompts; any other value leaves them as they
	/// were. The gamepad branches use sprite index 3 for the folder and 12 for movement.
	/// </summary>
	private void ButtonSet()
	{
			if (Menu_Script.KeyManager.GamepadID == 0)//Клавиатура
			{
				Button_Text.text = "F9";
				Folder_Button_Text.text = "F8";

				Button_Text.enabled = true;
				Folder_Button_Text.enabled = true;

				Button_Image.enabled = false;
				Folder_Button_Image.enabled = false;

				MainControl.enabled = true;
				MainControl.text = Menu_Script.KeyManager.GetKeyName(Menu_Script.KeyManager.ForwMovKey.ToString(), 2)
									+ Menu_Script.KeyManager.GetKeyName(Menu_Script.KeyManager.LeftMovKey.ToString(), 2)
									+ Menu_Script.KeyManager.GetKeyName(Menu_Script.KeyManager.BackMovKey.ToString(), 2)
									+ Menu_Script.KeyManager.GetKeyName(Menu_Script.KeyManager.RightMovKey.ToString(), 2);

				MainControlImage.enabled = false;

			}


			if (Menu_Script.KeyManager.GamepadID == 1) //xbox
			{
				Button_Image.sprite = Menu_Script.Buttons_Controller.XBOX_Button_Photo;

				Folder_Button_Image.sprite = Menu_Script.Buttons_Controller.XBOX_ButtonImageFin[3];


				Button_Text.enabled = false;

				Folder_Button_Text.enabled = false;


				Button_Image.enabled = true;

				Folder_Button_Image.enabled = true;

				MainControl.enabled = false;
				MainControlImage.enabled = true;
				MainControlImage.sprite = Menu_Script.Buttons_Controller.XBOX_ButtonImageFin[12];
			}


			if (Menu_Script.KeyManager.GamepadID == 2)//ps
			{
				Button_Image.sprite = Menu_Script.Buttons_Controller.PS_Button_Photo;

				Folder_Button_Image.sprite = Menu_Script.Buttons_Controller.PS_ButtonImageFin[3];


				Button_Text.enabled = false;

				Folder_Button_Text.enabled = false;


				Button_Image.enabled = true;

				Folder_Button_Image.enabled = true;

				MainControl.enabled = false;
				MainControlImage.enabled = true;
				MainControlImage.sprite = Menu_Script.Buttons_Controller.PS_ButtonImageFin[12];
			}


		// With SteamDeck at 1 both objects are hidden, and Update's activeSelf checks then block
		// both shooting and the folder gauge.
		if (Menu_Script.SteamDeck != 1)
		{
			Folder_GO.SetActive(true);
			Shoot_GO.SetActive(true);
		}

		if (Menu_Script.SteamDeck == 1)
		{
			Folder_GO.SetActive(false);
			Shoot_GO.SetActive(false);
        }



	}

	void Start()
	{
		if (InputManager.Instance != null)
		{
			// controlsNew stays null when no InputManager exists, and every new-input check tests
			// for that.
			controlsNew = InputManager.Instance.controlsNew;
		}

	}


	public void OpenPhotoFolder()
	{
		string folder = System.IO.Path.Combine(Application.persistentDataPath, "Photos");

		if (!Directory.Exists(folder))
			Directory.CreateDirectory(folder);

		// Backslashes become forward slashes so a Windows path forms a valid file URL.
		Application.OpenURL("file:///" + folder.Replace("\\", "/"));
	}


	void OnEnable()
    {
		if (Menu_Script.Player_Controller)
		{ 
			ButtonSet();
		}
	}




	private void PhotoAct()
	{

		// если окно экрана до 1920, то разреш фотки в 2 раза больше окна
		// если до 3839, то в 1.5 раза больше, иначе разреш фотки определяется окном

		int shootWidth, shootHeight;
		// Example: 1280x720 gives 2560x1440, 2560x1440 gives 3840x2160, and 3840x2160 stays as it
		// is; height follows the factor chosen by width.
		if (Screen.width <= 1920)
		{
			shootWidth = Mathf.Clamp(Mathf.RoundToInt(Screen.width * 2f), 1, 8192);
			shootHeight = Mathf.Clamp(Mathf.RoundToInt(Screen.height * 2f), 1, 8192);
		}
		else if (Screen.width <= 3839)
		{
			shootWidth = Mathf.Clamp(Mathf.RoundToInt(Screen.width * 1.5f), 1, 8192);
			shootHeight = Mathf.Clamp(Mathf.RoundToInt(Screen.height * 1.5f), 1, 8192);
		}
		else
		{
			shootWidth = Mathf.Clamp(Mathf.RoundToInt(Screen.width), 1, 8192);
			shootHeight = Mathf.Clamp(Mathf.RoundToInt(Screen.height), 1, 8192);
		}


		Path.text = System.IO.Path.Combine(Application.persistentDataPath, "Photos") ?? "";




		photoCamera = Menu_Script.Player_Controller.PlayerCamera;

		PhotoTimer = 1;

		PatchText = 1;

		SoundShoot.Play();


		// Sets the glow at once instead of waiting for the next Update.
		GlowImage.color = Color.Lerp(PatchColorOff, PatchColorOn, (PhotoTimer) * 0.5f);

		// Quality 100 is passed to EncodeToJPG.
		StartCoroutine(TakePhotoFromCamera(photoCamera, shootWidth, shootHeight, 100));
	}



	// Update is called once per frame
	void Update()
	{

		// Any value at or below 0.05 snaps to zero, so the timers never go negative.
		if (PhotoTimer >= 0.05f)
		{
			PhotoTimer -= Time.unscaledDeltaTime;
		}

		if (PhotoTimer <= 0.05f)
		{
			PhotoTimer = 0;
		}



		if (PatchText >= 0.05f)
		{
			PatchText -= Time.unscaledDeltaTime * 0.2f;
		}

		if (PatchText <= 0.05f)
		{
			PatchText = 0;
		}


		Path.color = Color.Lerp(PatchColorOff, PatchColorOn, PatchText);

		GlowImage.color = Color.Lerp(PatchColorOff, PatchColorOn, (PhotoTimer) * 0.5f);



		if (FolderShkalaPause >= 0.05f)
		{
			FolderShkalaPause -= Time.unscaledDeltaTime;
		}

		if (FolderShkalaPause <= 0.05f)
		{
			FolderShkalaPause = 0;
		}



		// Shooting and the folder gauge are both read only inside this window; outside it the
		// gauge resets.
		if (PhotoTimer <= 0.1f)//Герой Снимает фото
		{
			// && binds tighter than ||, so this is the legacy LS button in legacy mode, or
			// PlayerRun in new-input mode.
			if (Menu_Script.KeyManager.New_Input_Mode == false && GamePad_Manager.GetButton(CButton.LS, PlayerIndex.Any) || Menu_Script.KeyManager.New_Input_Mode == true && controlsNew != null && controlsNew.PlayerActions.PlayerRun.IsPressed())
			{
                if (!RunButtonState)
                {
                        if (Shoot_GO.activeSelf)
                        {
                          PhotoAct();
                        }
                }

                RunButtonState = true;

            }
            else
            {
                RunButtonState = false;
            }



     
		if (Input.GetKeyDown(KeyCode.F9))
				{
					if(Shoot_GO.activeSelf)
						{
							PhotoAct();
						}
				}


        // This is read in both input modes; without an input manager the stick reads as centred.
        Vector2 Pos_SH = controlsNew != null ? controlsNew.LeftStick.LeftStick_Mov.ReadValue<Vector2>() : Vector2.zero;

				// Pos_SH is read as zero without controlsNew, so new-input mode then answers only
				// to F8.
				if (Input.GetKey(KeyCode.F8) || (!Menu_Script.KeyManager.New_Input_Mode && GamePad_Manager.GetAxis(CAxis.LX, PlayerIndex.Any) <= -0.4f || Menu_Script.KeyManager.New_Input_Mode && Pos_SH.x <= -0.4f))
				{
					// A gauge that is hidden or still paused resets to zero instead of keeping its
					// progress.
					if (Folder_GO.activeSelf && FolderShkalaPause <= 0.03f)
					{
							FolderShkala += Time.unscaledDeltaTime;

							// Holding for about one real second reaches 1, opens the folder and
							// starts the 3 s pause.
							if (FolderShkala >= 1)
							{
								FolderShkalaPause = 3;

								OpenPhotoFolder();


								FolderShkala = 0;
							}
					}
					else
						FolderShkala = 0;
				}

				else
					FolderShkala = 0;

			}

			else
				FolderShkala = 0;



		

		// Drawn every frame, so the bar empties as soon as the hold is released.
		Folder_Shkala.fillAmount = FolderShkala;


	}




}
