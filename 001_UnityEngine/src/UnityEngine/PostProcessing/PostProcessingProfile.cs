using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The asset that holds the settings of every effect. The game keeps one for the menu and one
    /// for play, and cameras sharing a profile see the same changes. Only the models the game reads
    /// are here.
    /// </summary>
    public class PostProcessingProfile : ScriptableObject
    {
        public FogModel fog = new FogModel();
        public AntialiasingModel antialiasing = new AntialiasingModel();
        public AmbientOcclusionModel ambientOcclusion = new AmbientOcclusionModel();
        public ScreenSpaceReflectionModel screenSpaceReflection = new ScreenSpaceReflectionModel();
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
        public BloomModel bloom = new BloomModel();
        public ChromaticAberrationModel chromaticAberration = new ChromaticAberrationModel();
        public GrainModel grain = new GrainModel();
        public VignetteModel vignette = new VignetteModel();
    }
}
