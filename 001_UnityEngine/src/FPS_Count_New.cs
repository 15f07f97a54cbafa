/*
 * Takes an instantaneous fps sample from unscaled frame time once every _hudRefreshRate seconds,
 * truncated to an integer. _fpsLerp starts at 0 and eases toward that sample every frame.
 */
using UnityEngine;

public class FPS_Count_New : MonoBehaviour{
    [SerializeField]
    private float _hudRefreshRate = 1f;

    public float _fps;
    public float _fpsLerp;

    private float _timer;
    public string Descript;

    void Update(){
        if (Time.unscaledTime > _timer)
        {
            int fps = (int)(1f / Time.unscaledDeltaTime);
            _fps = fps;
            _timer = Time.unscaledTime + _hudRefreshRate;
        }
        _fpsLerp = Mathf.Lerp(_fpsLerp,_fps,Time.deltaTime);
    }


}
