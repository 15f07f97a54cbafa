/*
 * While the menu is open, swaps the cursor between the first two textures every 0.6 s, so
 * cursorTexture needs at least two entries. Unscaled time keeps the animation running when the
 * time scale is zero.
 */
using UnityEngine;

public class CursorAnimation : MonoBehaviour
{
    public Texture2D[] cursorTexture;
    public Vector2 hotSpot = Vector2.zero;
    public MenuScriptMain Menu_Script;
    public float Timer;
    public float Timer2;
    public int ID;
    public CursorMode cursorMode;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        if (Menu_Script.Menu_On)
        {
            Timer -= Time.unscaledDeltaTime;
            Timer2 -= Time.unscaledDeltaTime;

            if (Timer <= 0)
            {
                ID += 1;

                if (ID >= 2)
                {
                    ID = 0;
                }

                Cursor.SetCursor(cursorTexture[ID], hotSpot, cursorMode);

                Timer = .6f;
            }
        }
    }
}
