/*
 * Copies fog settings from the GlobalFogExtended in GlobalFog_Ref onto the one in GlobalFog_Target
 * whenever CopyParam is called. Both references must be assigned first, because CopyParam reads
 * and writes them without null checks. Start is empty, so nothing is copied automatically.
 */
using UnityEngine;

public class Copy_Component : MonoBehaviour {
	
	/// <summary>
	/// Source of the settings. It is only read.
	/// </summary>
	public GlobalFogExtended GlobalFog_Ref;
	/// <summary>
	/// Receives the settings. It is only written.
	/// </summary>
	public GlobalFogExtended GlobalFog_Target;

	void Start () {
		
	}

	/// <summary>
	/// Copies by explicit assignment, one setting at a time. Any GlobalFogExtended setting not
	/// listed here keeps the target's own value. A setting added later must also get a line here.
	/// </summary>
	public void CopyParam(){
		GlobalFog_Target.distanceFog = GlobalFog_Ref.distanceFog;
		GlobalFog_Target.excludeFarPixels = GlobalFog_Ref.excludeFarPixels;
		GlobalFog_Target.useRadialDistance = GlobalFog_Ref.useRadialDistance;
		GlobalFog_Target.heightFog = GlobalFog_Ref.heightFog;
		GlobalFog_Target.height = GlobalFog_Ref.height;
		GlobalFog_Target.heightDensity = GlobalFog_Ref.heightDensity;
		GlobalFog_Target.startDistance = GlobalFog_Ref.startDistance;
		GlobalFog_Target.GrayScale = GlobalFog_Ref.GrayScale;
		GlobalFog_Target.ColorFog = GlobalFog_Ref.ColorFog;
		GlobalFog_Target.ColorSun = GlobalFog_Ref.ColorSun;
		GlobalFog_Target.NoiseTex = GlobalFog_Ref.NoiseTex;
		GlobalFog_Target.BlueNoise = GlobalFog_Ref.BlueNoise;
		GlobalFog_Target.NoiseLevel = GlobalFog_Ref.NoiseLevel;
		GlobalFog_Target.NoiseTile = GlobalFog_Ref.NoiseTile;
		GlobalFog_Target.NoiseDistort = GlobalFog_Ref.NoiseDistort;
		GlobalFog_Target.Gradient = GlobalFog_Ref.Gradient;
		GlobalFog_Target.Gradient_Col_1 = GlobalFog_Ref.Gradient_Col_1;
		GlobalFog_Target.Gradient_Col_2 = GlobalFog_Ref.Gradient_Col_2;
		GlobalFog_Target.GradientContrast = GlobalFog_Ref.GradientContrast;
		GlobalFog_Target.SmallParticles = GlobalFog_Ref.SmallParticles;
		GlobalFog_Target.Global_Start = GlobalFog_Ref.Global_Start;
		GlobalFog_Target.Global_End = GlobalFog_Ref.Global_End;
		GlobalFog_Target.Global_Dens = GlobalFog_Ref.Global_Dens;

		// The Advanced group is copied one member at a time. Members not listed here keep the
		// target's own values.
		GlobalFog_Target.Advanced.UseScattering = GlobalFog_Ref.Advanced.UseScattering;
		GlobalFog_Target.Advanced.sun = GlobalFog_Ref.Advanced.sun;
		GlobalFog_Target.Advanced.Turbidity = GlobalFog_Ref.Advanced.Turbidity;
		GlobalFog_Target.Advanced.WorldScale = GlobalFog_Ref.Advanced.WorldScale;
		GlobalFog_Target.Advanced.Rayleigh = GlobalFog_Ref.Advanced.Rayleigh;
		GlobalFog_Target.Advanced.ScatteringSize = GlobalFog_Ref.Advanced.ScatteringSize;
		GlobalFog_Target.Advanced.ScatteringIntensity = GlobalFog_Ref.Advanced.ScatteringIntensity;
		GlobalFog_Target.Advanced.Bias = GlobalFog_Ref.Advanced.Bias;
		GlobalFog_Target.Advanced.contrast = GlobalFog_Ref.Advanced.contrast;
		GlobalFog_Target.Advanced.luminance = GlobalFog_Ref.Advanced.luminance;
		GlobalFog_Target.Advanced.lumaAmount = GlobalFog_Ref.Advanced.lumaAmount;
		GlobalFog_Target.Advanced.Falloff = GlobalFog_Ref.Advanced.Falloff;
		GlobalFog_Target.Advanced.BoostColor = GlobalFog_Ref.Advanced.BoostColor;
		GlobalFog_Target.fogMaterial = GlobalFog_Ref.fogMaterial;

	}

}
