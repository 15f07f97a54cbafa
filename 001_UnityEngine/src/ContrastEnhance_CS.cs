/*
 * Applies a contrast and colour adjustment as a camera image effect: each frame the source is
 * downsampled to quarter size and blurred with two separable passes. That result is composited
 * back with the source through contrastCompositeMaterial, together with a grey lookup texture
 * built from redChannel. When TranslateCashTexture is on, a sixteenth-size copy is blurred too,
 * and both blurred textures outlive the frame as global shader textures for other materials. The
 * other temporary render textures are taken and returned within OnRenderImage; those two are
 * released by the next publish or by OnDestroy.
 */
using UnityEngine;

    [ExecuteInEditMode]
    [ImageEffectAllowedInSceneView]
    [RequireComponent(typeof(Camera))]
    [AddComponentMenu("Image Effects/Color Adjustments/Contrast Enhance CS")]
    public class ContrastEnhance_CS : MonoBehaviour
    {



        public RenderTexture cashTexture;

        //block screen//
        public bool TranslateCashTexture = true;



        public float intensity = 0.5f;
        public float AddLevels = 1;
        public float threshhold;

        public float blurSpread = 1;
        public float blurSpread_Global16 = 1.5f;
        public float _noise =1;
     

        public Material separableBlurMaterial = null;
        public Material contrastCompositeMaterial = null;
        public Shader separableBlurShader = null;
        public Shader contrastCompositeShader = null;

        /// <summary>
        /// Maps input brightness to output, but is sampled into the lookup texture only when
        /// UpdateParam runs, so curve edits show after updateTexturesOnStartup is set again.
        /// </summary>
        public AnimationCurve redChannel = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));

        public float OcclusionLight;
        public float OcclusionLight_Base = 1;


        private Texture2D rgbChannelTex;

        /// <summary>
        /// The blurred quarter and sixteenth currently bound as global textures, or null before the
        /// first publish.
        /// </summary>
        private RenderTexture globalScreen;
        private RenderTexture globalScreen16;

        /// <summary>
        /// Set true to rebuild the lookup texture on the next rendered frame; cleared once it has
        /// been rebuilt.
        /// </summary>
        public bool updateTexturesOnStartup;

        [Header(" Размытие тумана на расстоянии_______________________________________________________")]
        public bool blur_Fog;

        public float StartBlack;

        float Timer = 0.1f;

        public Color ColorCor = Color.white;

        /// <summary>
        /// The colour is applied from the next rendered frame on as _ColorCor.
        /// </summary>
        public void SetColor(Color _Col)
        {

            ColorCor = _Col;

        }


        void Awake()
        {


            
        }

        /// <summary>
        /// Returns the published textures when the component goes away; the global shader bindings
        /// themselves are not cleared here.
        /// </summary>
        void OnDestroy()
        {
            if (globalScreen != null) RenderTexture.ReleaseTemporary(globalScreen);
            if (globalScreen16 != null) RenderTexture.ReleaseTemporary(globalScreen16);
            globalScreen = null;
            globalScreen16 = null;
        }
        // Use this for initialization
        void Start()
        {
            UpdateParam();

            // Forces a second rebuild on the first rendered frame.
            updateTexturesOnStartup = true;
        }




        /// <summary>
        /// Fills row 0 of a 256 by 4 linear lookup texture with redChannel clamped to 0..1, written
        /// as grey; for example i = 0.5 lands at column 127. Rows 1 to 3 are not written here.
        /// </summary>
        void UpdateParam()
        {

            if (!rgbChannelTex)
            {
                rgbChannelTex = new Texture2D(256, 4, TextureFormat.ARGB32, false, true);
            }

            rgbChannelTex.hideFlags = HideFlags.DontSave;
            rgbChannelTex.wrapMode = TextureWrapMode.Clamp;



            for (float i = 0.0f; i <= 1.0f; i += 1.0f / 255.0f)
            {
                float rCh = Mathf.Clamp(redChannel.Evaluate(i), 0.0f, 1.0f);



                rgbChannelTex.SetPixel((int)Mathf.Floor(i * 255.0f), 0, new Color(rCh, rCh, rCh));


            }

            rgbChannelTex.Apply();

        }


        void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            if (updateTexturesOnStartup)
            {
                UpdateParam();
                updateTexturesOnStartup = false;
            }



            int width = source.width;
            int height = source.height;

            // For a 1920 by 1080 source the chain is 960 by 540, 480 by 270 and 120 by 67 after
            // integer division.
            RenderTexture firstPassRenderTexture = RenderTexture.GetTemporary(width / 2, height / 2, 0);

            Graphics.Blit(source, firstPassRenderTexture);

            RenderTexture secondPassRenderTexture = RenderTexture.GetTemporary(width / 4, height / 4, 0);

            Graphics.Blit(firstPassRenderTexture, secondPassRenderTexture);


            RenderTexture thirdPassRenderTextur = RenderTexture.GetTemporary(width / 16, height / 16, 0);

            // The sixteenth is made from the half-size texture, not the quarter.
            Graphics.Blit(firstPassRenderTexture, thirdPassRenderTextur);

            RenderTexture.ReleaseTemporary(firstPassRenderTexture);

            ////// Дополнительное размытие 16 раз ///////

            if (TranslateCashTexture)
            {
                // Vertical pass: the offset is blurSpread_Global16 texels in UV units, so 1.5 / 67
                // at the example size.
                separableBlurMaterial.SetVector("offsets", new Vector4(0.0f, blurSpread_Global16 * 1.0f / (float)thirdPassRenderTextur.height, 0.0f, 0.0f));
                 RenderTexture firstPassRenderTexture_1 = RenderTexture.GetTemporary(width / 16, height / 16, 0);

                Graphics.Blit(thirdPassRenderTextur, firstPassRenderTexture_1, separableBlurMaterial);

               RenderTexture.ReleaseTemporary(thirdPassRenderTextur);

                ///// Второй проход ////



                separableBlurMaterial.SetVector("offsets", new Vector4(blurSpread_Global16 * 1.0f / (float)thirdPassRenderTextur.width, 0.0f, 0.0f, 0.0f));

                // Holds the twice-blurred sixteenth and is published at the end of the method.
                thirdPassRenderTextur = RenderTexture.GetTemporary(width / 16, height / 16, 0);

                Graphics.Blit(firstPassRenderTexture_1, thirdPassRenderTextur, separableBlurMaterial);


                RenderTexture.ReleaseTemporary(firstPassRenderTexture_1);






             

            }





            // Same vertical-then-horizontal blur on the quarter, with blurSpread; at 1 and 270
            // rows the vertical offset is 1 / 270.
            separableBlurMaterial.SetVector("offsets", new Vector4(0.0f, blurSpread * 1.0f / (float)secondPassRenderTexture.height, 0.0f, 0.0f));

            RenderTexture firstPassRenderTexture_ = RenderTexture.GetTemporary(width / 4, height / 4, 0);

            Graphics.Blit(secondPassRenderTexture, firstPassRenderTexture_, separableBlurMaterial);

            RenderTexture.ReleaseTemporary(secondPassRenderTexture);

            ///// Второй проход ////



            separableBlurMaterial.SetVector("offsets", new Vector4(blurSpread * 1.0f / (float)secondPassRenderTexture.width, 0.0f, 0.0f, 0.0f));

            secondPassRenderTexture = RenderTexture.GetTemporary(width / 4, height / 4, 0);

            Graphics.Blit(firstPassRenderTexture_, secondPassRenderTexture, separableBlurMaterial);


            RenderTexture.ReleaseTemporary(firstPassRenderTexture_);





            // Uniforms are pushed every frame, so inspector changes apply at once apart from the
            // lookup curve.
            contrastCompositeMaterial.SetTexture("_MainTexBlurred", secondPassRenderTexture);
            contrastCompositeMaterial.SetFloat("intensity", intensity);
            contrastCompositeMaterial.SetFloat("threshhold", threshhold);
            contrastCompositeMaterial.SetFloat("_Occlusion_Light", OcclusionLight * OcclusionLight_Base);
            contrastCompositeMaterial.SetTexture("_RgbTex", rgbChannelTex);

            contrastCompositeMaterial.SetColor("_ColorCor", ColorCor);


            contrastCompositeMaterial.SetFloat("_AddLevels", AddLevels);


            float Phase = Time.realtimeSinceStartup;
             // Real time since startup, divided by 20, keeps changing when Time.timeScale is 0.
             contrastCompositeMaterial.SetFloat("_Phase", Phase/20f);

            contrastCompositeMaterial.SetFloat("_StartBlack", StartBlack);
            contrastCompositeMaterial.SetFloat("_NoiseAdd", _noise);

            if (blur_Fog)
            {
                // The keyword is changed only when its state differs from blur_Fog.
                if (!contrastCompositeMaterial.IsKeywordEnabled("_Blur_ON"))
                {
                    contrastCompositeMaterial.EnableKeyword("_Blur_ON");
                }

            }
            else
            {
                if (contrastCompositeMaterial.IsKeywordEnabled("_Blur_ON"))
                {
                    contrastCompositeMaterial.DisableKeyword("_Blur_ON");
                }
            }


         
                // The composite reads the full-resolution source with the blurred quarter bound as
                // _MainTexBlurred.
                Graphics.Blit(source, destination, contrastCompositeMaterial);
            


            if (TranslateCashTexture)
            {
                // Shaders read these globally, and they are only updated while
                // TranslateCashTexture is on. They are kept until the next frame replaces them.
                if (globalScreen != null) RenderTexture.ReleaseTemporary(globalScreen);
                if (globalScreen16 != null) RenderTexture.ReleaseTemporary(globalScreen16);
                // Ownership of both temporaries moves to the fields here.
                globalScreen = secondPassRenderTexture;
                globalScreen16 = thirdPassRenderTextur;
                Shader.SetGlobalTexture("_GlobalScreen_Texture", globalScreen);
                Shader.SetGlobalTexture("_GlobalScreen_Texture_16Down", globalScreen16);
            }
            else
            {
                RenderTexture.ReleaseTemporary(secondPassRenderTexture);
                // The sixteenth was allocated whether or not TranslateCashTexture is on, so it is
                // released here when not published.
                RenderTexture.ReleaseTemporary(thirdPassRenderTextur);
            }
        }



    }
