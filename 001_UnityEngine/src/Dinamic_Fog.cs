/*
 * Applies a fog image effect to its camera. Awake builds a grey 3D noise volume from a DDS-format
 * byte asset in Resources. Each rendered frame then pushes the public fog settings and the
 * camera's inverse view-projection matrix into mat, publishes the noise volume as a global shader
 * texture, and blits the frame through pass 0 of mat. mat must be assigned before rendering,
 * because it is used without a check.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Effects/DinamicFog")]
[ImageEffectAllowedInSceneView]
[RequireComponent(typeof(Camera))]

public class Dinamic_Fog : MonoBehaviour
{
    public Material mat;
    public float FogAnim = 0.1f;
    public float FogDist = 1;
    public float FogLevel = 1;
    public Texture2D FogNoise;
    public RenderTexture SkyBoxTex;
    public float FogTile;
    public float Speed;
    public Color Fog_Color = new Color();
    public float FogNormalize;
    private Texture3D _noiseTexture;

    private void Awake()
    {
        LoadNoise3dTexture();
    }

    private void LoadNoise3dTexture()
    {
        TextAsset noiseAsset = Resources.Load("NoiseVolume") as TextAsset;
        byte[] data = noiseAsset.bytes;

        // Going by the header layout listed below, offset 12 holds the height and offset 16 the
        // width, and h at offset 20 is the pitch field rather than a height.
        uint dimension = BitConverter.ToUInt32(noiseAsset.bytes, 12); // height
        uint w = BitConverter.ToUInt32(noiseAsset.bytes, 16);
        uint h = BitConverter.ToUInt32(noiseAsset.bytes, 20);
        uint d = BitConverter.ToUInt32(noiseAsset.bytes, 24);

        uint pixelFormatFlags = BitConverter.ToUInt32(noiseAsset.bytes, 80);
        uint bitCount = BitConverter.ToUInt32(noiseAsset.bytes, 88);
        // When the bit-count field is zero, bits per pixel come from pitch over width. For
        // example, a 128-byte pitch with a width of 32 gives (128/32)*8 = 32 bits.
        if (bitCount == 0)
            bitCount = ((h / w) * 8);

        _noiseTexture = new Texture3D((int)w, (int)dimension, (int)d, TextureFormat.RGBA32, false);
        _noiseTexture.name = "3D Noise2";
        Color[] colorArray = new Color[w * dimension * d];

        // skip to end of the DDS header
        // pretty hardcoded for now, would be better
        // to explicitly read header identifier values

        // u32 ddsheader
        // DDS_HEADER{
        //  u32 dwSize;DDSD_DEPTH 0x800000
        //  u32 dwFlags;DDPF_FOURCC 0x4 
        //  u32 dwHeight;
        //  u32 dwWidth;
        //  u32 dwPitchOrLinearSize;
        //  u32 dwDepth;
        //}
        //DDS_PIXELFORMAT
        //{
        //  u32 dwSize;
        //  u32 dwFlags;
        //  u32 dwFourCC;
        //  u32 dwRGBBitCount;
        //  u32 dwRBitMask;
        //  u32 dwGBitMask;
        //  u32 dwBBitMask;
        //  u32 dwABitMask;
        //}
        uint index = 128; // header size

        // The bytes at 84–87 are the FourCC; an extended header follows at offset 128 only when
        // the FourCC spells DX10 and the FourCC flag bit is set.
        if (noiseAsset.bytes[84] == 'D' && noiseAsset.bytes[85] == 'X' && noiseAsset.bytes[86] == '1' && noiseAsset.bytes[87] == '0' && (pixelFormatFlags & 0x00000004) > 0)
        {
            uint dwFourCC = BitConverter.ToUInt32(noiseAsset.bytes, (int)index);
            if (dwFourCC >= 60 && dwFourCC <= 65)
                bitCount = 8;
            else if (dwFourCC >= 48 && dwFourCC <= 52)
                bitCount = 16;
            else if (dwFourCC >= 27 && dwFourCC <= 32)
                bitCount = 32;

            index += 20; // DX10 extended header is 20 bytes
        }
        // With 32 bits and a width of 32, component is 4 bytes per texel and rowPitch is
        // (1024+7)/8 = 128 bytes. The +7 rounds bit counts up to whole bytes.
        uint component = (bitCount / 8);
        uint rowPitch = (w * bitCount + 7) / 8;

        for (int k = 0; k < d; ++k)
        {
            for (int j = 0; j < dimension; j++)
            {
                for (int i = 0; i < w; i++)
                {
                    // Only the first byte of each texel is read, and it is copied into all four
                    // channels. Voxels are stored with x fastest, then y, then z, the order
                    // SetPixels expects.
                    float c = (float)(data[index + i * component]) / 255.0f;
                    colorArray[i + j * w + k * w * dimension] = new Color(c, c, c, c);
                }
                index += rowPitch;
            }
        }

        _noiseTexture.SetPixels(colorArray);
        _noiseTexture.Apply();
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        Camera cam = GetComponent<Camera>();
        // Inverting projection times view gives a matrix that maps clip-space positions back to
        // world space.
        mat.SetMatrix("_ViewProjectInverse", (cam.projectionMatrix * cam.worldToCameraMatrix).inverse);
        mat.SetTexture("_FogNoise", FogNoise);
        mat.SetFloat("_FogTile", FogTile);
        mat.SetFloat("_Speed", Speed);
        mat.SetColor("_Fog_Color_new", Fog_Color);
        mat.SetFloat("_FogNormalize", FogNormalize);
        mat.SetTexture("_SkyBoxTex", SkyBoxTex);
        mat.SetFloat("_FogAnim", FogAnim);
        mat.SetFloat("_FogDist", FogDist);
        mat.SetFloat("_FogLevel", FogLevel);

        // Set globally rather than on mat, so any shader reading _FogNoise3D sees the volume built
        // in Awake.
        Shader.SetGlobalTexture("_FogNoise3D", _noiseTexture);
        Graphics.Blit(src, dest, mat, 0);
    }
}
