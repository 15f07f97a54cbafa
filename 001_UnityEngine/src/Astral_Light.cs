/*
 * Dims two pairs of lights as the player moves away from two reference points. Every 0.2 s Update
 * looks up the player camera from SceneLoaded until one is found, then every 0.1 s LightSet
 * recomputes the intensities.
 */
using UnityEngine;

public class Astral_Light : MonoBehaviour
{
    public Transform Point_A;
    public Transform Point_B;

    public Light LightProj_A;
    public Light LightProj_B;
    public Light LightPoint_A;
    public Light LightPoint_B;

    public Transform PlayerTR;
    public SceneLoaded Scene_Loaded;

    public float _Timer = 0.2f;
    public float _Timer2 = 0.1f;

    void LightSet()
    {
        // Dividing by 45 maps 0 units to full intensity and 45 units or more to 0.01, because
        // Mathf.Lerp clamps t to 0..1; at 22.5 units LightProj_A gets 0.355.
        float ReDist_A = Vector3.Distance(PlayerTR.position, Point_A.position);
        ReDist_A = ReDist_A / 45f;

        float ReDist_B = Vector3.Distance(PlayerTR.position, Point_B.position);
        ReDist_B = ReDist_B / 45f;

        LightProj_A.intensity = Mathf.Lerp(0.7f, 0.01f, ReDist_A);
        LightPoint_A.intensity = Mathf.Lerp(0.6f, 0.01f, ReDist_A);

        LightProj_B.intensity = Mathf.Lerp(0.53f, 0.01f, ReDist_B);
        LightPoint_B.intensity = Mathf.Lerp(0.6f, 0.01f, ReDist_B);
    }

    void Update()
    {
        _Timer -= Time.deltaTime;
        if (_Timer <= 0f)
        {
            // The lookup runs only while no transform is set; once found, the transform is kept.
            if (!PlayerTR)
            {
                if (Scene_Loaded.PlayerCamera_TR)
                {
                    PlayerTR = Scene_Loaded.PlayerCamera_TR;
                }
            }

            _Timer = 0.2f;
        }


        if (PlayerTR)
        {
            _Timer2 -= Time.deltaTime;
            if (_Timer2 <= 0f)
            {
                LightSet();
                _Timer2 = 0.1f;
            }
        }
    }
}
