/*
 * Fades a light by the player camera's distance, checked every updateRate seconds. The light is at
 * full maxIntensity within minDistance, zero beyond maxDistance, and falls linearly in between.
 */
using UnityEngine;

public class LightDistanceControl : MonoBehaviour
{
    public Light targetLight;

    public Transform player;

    public CutScene_Controller CutScene_ContComp;

    public float minDistance = 40f;

    public float maxDistance = 60f;

    public float maxIntensity = 0.2f;

    public float updateRate = 0.1f;

    private float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= updateRate)
        {
            UpdateLight();
            timer = 0f;
        }
    }

    void UpdateLight()
    {
        // The player camera is looked up through the loaded scene chain. Until that lookup
        // succeeds, the light keeps its current intensity.
        if (player == null)
            if (CutScene_ContComp.Scene_Loaded)
                if (CutScene_ContComp.Scene_Loaded.Menu_Script)
                    player = CutScene_ContComp.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller
                        .PlayerCamera_TR;


        if (targetLight == null || player == null)
        {
            return;
        }

        float distance = Vector3.Distance(player.position, transform.position);

        if (distance <= minDistance)
        {
            targetLight.intensity = maxIntensity;
        }
        else if (distance >= maxDistance)
        {
            targetLight.intensity = 0f;
        }
        else
        {
            // With the defaults, a distance of 50 gives t = 0.5 and an intensity of 0.1.
            float t = (distance - minDistance) / (maxDistance - minDistance);
            targetLight.intensity = Mathf.Lerp(maxIntensity, 0f, t);
        }
    }
}
