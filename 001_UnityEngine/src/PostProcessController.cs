using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
/// <summary>
/// The profile asset is written every frame, in edit mode too. Every volume sharing this profile
/// sees the new focus.
/// </summary>
[ExecuteInEditMode]
public class PostProcessController : MonoBehaviour
{
    public PostProcessProfile m_Profile;
    public PostProcessVolume PostProcessig;
    public float FovDist = 1.25f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The profile must contain a Depth of Field override.
        m_Profile.GetSetting<DepthOfField>().focusDistance.value = FovDist;
    }
}
