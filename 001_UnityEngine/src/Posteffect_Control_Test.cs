/*
 * Reads the startup enabled states of the profile's ambient occlusion and screen-space reflection,
 * the contrast component and, if assigned, the PostProcessingBehaviour into bool fields. When
 * SetGlobalPostSet is on, it also switches off the DOF, universal, FXAA and optional Amplify
 * occlusion components. OnGUI shows the stored flags as labels, which the shown code sets only in
 * Start.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class Posteffect_Control_Test : MonoBehaviour {
    void Start () {
        SSAO = PostProcess.ambientOcclusion.enabled;
        ContrastEffect = ContrastEffect_Comp.enabled;
        SSR = PostProcess.screenSpaceReflection.enabled;
        
        // Unassigned behaviour fails Unity's object test, so PostProc_Beh keeps its inspector
        // value.
        if(PostProcessing_Behaviour) {
            PostProc_Beh = PostProcessing_Behaviour.enabled;
        }
        
        if(SetGlobalPostSet) {
            // These three are not null-checked, so they must be assigned whenever SetGlobalPostSet
            // is true.
            Fast_DOF.enabled = false;
            MyUniversal_Post.enabled = false;
            FXAA_Effect.enabled = false;
            if(SSAONew) {
                SSAONew.enabled = false;
            }
        }
    }
    void Update () {
        
    }
    public Camera CameraGO;

    public bool SSAO;
    public bool ContrastEffect;

    public bool SSR;

    public PostProcessingProfile PostProcess;

    public ContrastEnhance_CS ContrastEffect_Comp;

    public bool SetGlobalPostSet;
    public PostProcessingBehaviour PostProcessing_Behaviour;
    public bool PostProc_Beh;
    public FastDOF Fast_DOF;
    public MyUniversalPosteffect MyUniversal_Post;
    public FXAAEffect FXAA_Effect;
    
    public bool MyPost;
    public bool SSAO_New;
    public AmplifyOcclusionEffect SSAONew;
    
    private void OnGUI() {
        // Nothing is drawn while this camera component is disabled.
        if(CameraGO.enabled) {
            
            if(IndivEffects) {
                GUI.Label(new Rect(10, 10, 100, 20), "SSAO " + SSAO.ToString());
                GUI.Label(new Rect(130, 10, 130, 20), "ContrastEffect " + ContrastEffect.ToString());
                GUI.Label(new Rect(290, 10, 100, 20), "SSR " + SSR.ToString());
            }
            if(SetGlobalPostSet) {
                GUI.Label(new Rect(450, 10, 120, 20), "PostProc_Beh " + PostProc_Beh.ToString());
                
                GUI.Label(new Rect(590, 10, 100, 20), "MyPost " + MyPost.ToString());
                GUI.Label(new Rect(700, 10, 100, 20), "SSAO_New " + SSAO_New.ToString());
            }
        }
    }
    
    /// <summary>
    /// Defaults to true, so the first label row shows unless cleared.
    /// </summary>
    public bool IndivEffects = true;
}
