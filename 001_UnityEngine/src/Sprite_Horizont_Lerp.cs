/*
 * Every 0.2 s fades a sprite's colour by the player camera's distance from Target, reaching full
 * ColorRef at 50 units or more.
 */
using UnityEngine;

public class Sprite_Horizont_Lerp : MonoBehaviour
{
    public Transform PlayerTR, Target;
    public Color ColorRef;
    public SpriteRenderer SpeiteHorizont;
    public float _Timer = 0.2f, _Color = 1;

    public SceneLoaded Scene_Loaded;
    public void CheckDist()
    {
        float Distance = Vector3.Distance(PlayerTR.position, Target.position);
        // Distance is scaled to 0..1 and clamped; 25 units gives 0.5, which also halves alpha
        // since the whole colour is multiplied.
        Distance /= 50;
        if ((Distance >= 1)) { Distance = 1; }
        _Color = Mathf.Lerp(0f, 1f, Distance);
        SpeiteHorizont.color = ColorRef * _Color ;
    }

    void Update()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0)
        {
            if (!PlayerTR && Scene_Loaded.PlayerCamera_TR) { PlayerTR = Scene_Loaded.PlayerCamera_TR; }

            if (PlayerTR) { CheckDist(); }

            _Timer = 0.2f;
        }
    }
}
