/*
 * Plays TexturesList as a flipbook. Update counts _Timer down by scaled or unscaled frame time
 * times _Speed, then at zero advances _ID, wrapping to 0 past the end, and shows that sprite on
 * the SpriteRenderer, the UI Image, or both.
 */
using UnityEngine;

using UnityEngine.UI;

[ExecuteInEditMode]
public class VHS_Glitch : MonoBehaviour
{
    public bool UnsceleTime = false;
    public bool StandartSprite = true;
    public bool UI_Sprite = false;
    public Sprite[] TexturesList;
    public SpriteRenderer SpriteGO;
    public int _ID = 0;
    public float _Timer = 1f;
    public float _Speed = 1f;
    public Image UI_SpriteGO;
    void Start()
    {
    }

    public void SetTexture()
    {
        if (StandartSprite == true)
        {
            SpriteGO.sprite = TexturesList[_ID];
        }

        if (UI_Sprite == true)
        {
            UI_SpriteGO.sprite = TexturesList[_ID];
        }

    }
    void Update()
    {
        if (UnsceleTime == false)
        {
            _Timer -= Time.deltaTime * _Speed;
        }
        if (UnsceleTime == true)
        {
            _Timer -= Time.unscaledDeltaTime * _Speed;
        }
        if (_Timer <= 0)
        {
            _ID++;
            if (_ID >= TexturesList.Length)
            {
                _ID = 0;
            }
            SetTexture();
            // Resetting to 1 means each sprite lasts 1/_Speed seconds; for example, a _Speed of 4
            // gives 0.25 s.
            _Timer = 1f;
        }
    }
}
