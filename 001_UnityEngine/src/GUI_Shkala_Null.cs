/*
 * Each time it is enabled, this collapses the button rect to zero height, keeps its width and x,
 * and moves it to local y -15.
 */
using UnityEngine;

public class GUI_Shkala_Null : MonoBehaviour
{
	public RectTransform E_Button_Shkala;

	Vector2 ShkalaRectCash;
	Vector3 ShkalaCash;

	private void OnEnable()
	{
		ShkalaCash = E_Button_Shkala.localPosition;
		ShkalaCash.y = -15;
		ShkalaRectCash.x = E_Button_Shkala.rect.width;
		ShkalaRectCash.y = 0;
		E_Button_Shkala.sizeDelta = ShkalaRectCash;
		E_Button_Shkala.localPosition = ShkalaCash;

	}
}
