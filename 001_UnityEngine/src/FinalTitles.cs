/*
 * Scrolls end-credit text upward from y = -400 at Speed units per second and triggers a
 * black-screen fade once it passes y = 550. It also hides the titles camera while the menu is
 * open. Text is refilled from localized strings each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalTitles : MonoBehaviour
{
	public SceneLoaded Scene_Loaded;

	public Transform TitleMov;

	private Vector3 TitleMov_Cash;

	public Camera CameraTitles;

	public Animator BlackScreen;

	public bool BlackScreen_On;

	public Text[] TextList;

	public float Speed = 0.1f;

	public void BlackBack()
	{
		CameraTitles.clearFlags = CameraClearFlags.Skybox;
	}

	public void Localization_Set()
	{
		// Skips localization when there is no scene loader or menu. Entry i of the localized list
		// goes to TextList[i], so that list needs at least as many entries.
		if ((bool)Scene_Loaded && (bool)Scene_Loaded.Menu_Script)
		{
			for (int i = 0; i < TextList.Length; i++)
			{
				TextList[i].text = Scene_Loaded.Menu_Script.SubtitlesInterface.FinalTitles[i];
			}
		}
	}

	private void Awake()
	{
		TitleMov_Cash = TitleMov.localPosition;
		TitleMov_Cash.y = -400f;
		TitleMov.localPosition = TitleMov_Cash;
	}

	private void OnEnable()
	{
		Localization_Set();
		TitleMov_Cash = TitleMov.localPosition;
		TitleMov_Cash.y = -400f;
		TitleMov.localPosition = TitleMov_Cash;
	}

	private void Update()
	{
		TitleMov_Cash = TitleMov.localPosition;
		TitleMov_Cash.y += Speed * Time.deltaTime;
		TitleMov.localPosition = TitleMov_Cash;
		// BlackScreen_On stops the fade trigger from firing again on later frames.
		if (!BlackScreen_On && TitleMov.localPosition.y >= 550f)
		{
			BlackScreen.SetTrigger("Black");
			BlackScreen_On = true;
		}
		if (!(Scene_Loaded != null) || !(Scene_Loaded.Menu_Script != null))
		{
			return;
		}
		if (Scene_Loaded.Menu_Script.Menu_On)
		{
			CameraTitles.enabled = false;
		}
		if (!Scene_Loaded.Menu_Script.Menu_On)
		{
			CameraTitles.enabled = true;
		}
	}
}
